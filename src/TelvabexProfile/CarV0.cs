using System.Collections.Generic;

namespace TelvabexProfile
{
	/// <summary>
	/// A car: its stats (0 to 100), its fitted number plate ("" = none), and the paints, neons, tire
	/// colours, smokes and suspensions it owns, each list with the index of the equipped entry.
	/// The catalogue's car data has the same shape and holds the car's default items.
	/// </summary>
	public class CarV0 : Car
	{
		public string Model = "";
		public string NumberPlate = "";
		public bool BuyFromInApp;
		public int TopSpeed;
		public int Acceleration;
		public List<ColorItem> BodyColors = new List<ColorItem>();
		public int PrimaryColor;
		public List<NeonColorItem> NeonColorItems = new List<NeonColorItem>();
		public int PrimaryNeonColor;
		public List<TireColorItem> TireColors = new List<TireColorItem>();
		public int PrimaryTireColor;
		public List<SmokeItem> SmokeItems = new List<SmokeItem>();
		public int PrimarySmoke;
		/// <summary>Keys of the owned suspension items of this car's model.</summary>
		public List<string> Wheels = new List<string>();
		/// <summary>Index of the equipped suspension in the market's list for this model.</summary>
		public int PrimaryWheel;
	}
}
