using System.Collections.Generic;

namespace PelriVio
{
	/// <summary>
	/// A race in progress: its players and their cars, the game speed and the achievements scored.
	/// </summary>
	public class GameSession
	{
		/// <summary>A player of the race, with the index of its main car and its cars.</summary>
		public class PlayerData
		{
			public int Index;
			public CarData MainCar = new CarData();
			public List<CarData> CarsData = new List<CarData>();
		}

		/// <summary>A car in the race and the CarOwner on its object.</summary>
		public class CarData
		{
			public int Index;
			public CarOwner owner;
		}

		public PlayerData MainPlayer = new PlayerData();
		public List<PlayerData> Players = new List<PlayerData>();
		public float GameTimeSpeed = 1f;

		/// <summary>How many times the cone camera was asked to refocus.</summary>
		public int ConeFocusUpdates;

		/// <summary>The main player's achievements go to the profile.</summary>
		public void AchievementCompleted(int user, int car, string key, int n)
		{
			if (user == MainPlayer.Index)
				WizardManager.Current.AchievementCompleted(key, n);
		}

		public void UpdateConeFocus()
		{
			ConeFocusUpdates++;
		}
	}
}
