namespace TelvabexProfile
{
	/// <summary>
	/// A summary of a player as the server sends it (protobuf fields 1 to 33), plus the last played
	/// garage and game and their performances.
	/// </summary>
	public class SnapshotV0
	{
		public string Name;
		public string NickName;
		public double XP;
		public double Trophy;
		public double Money;
		public double Gems;
		public double Fuel;
		public double MaxFuel;
		public CarV0[] Cars;
		public int PrimaryCar;
		public DriverItemV0[] Drivers;
		public int PrimaryDriver;
		public string[] NumberPlates;
		public string CountryCode;
		public string Description;
		public string Photo;
		public int NumOfWins;
		public int NumOfLoses;
		public int[] PlayingCars;
		public int[] PlayingDrivers;
		public int LastHood;
		public double Nitro;
		public double SpecialFuel;
		public string Gender;
		public string FBId;
		public int LastUnlockedHood;
		public int NumOfAttackWin;
		public int NumOfDefenceWin;
		public int NumOfAttackLose;
		public int NumOfDefenceLose;
		public int League;
		public int LastGarage;
		public int LastGame;
		public double LastHoodPerformance;
		public double LastGaragePerformance;
		public double LastGamePerformance;
	}
}
