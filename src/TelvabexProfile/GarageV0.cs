using System.Collections.Generic;

namespace TelvabexProfile
{
	/// <summary>
	/// The player's garage: cars, owned number plates ("CC_TEXT") and drivers, each with the index
	/// of the primary one (-1 = none).
	/// </summary>
	public class GarageV0
	{
		public List<CarV0> Cars = new List<CarV0>();
		public int PrimaryCar = -1;
		public List<string> NumberPlates = new List<string>();
		public List<DriverItemV0> Drivers = new List<DriverItemV0>();
		public int PrimaryDriver = -1;

		public int GetCarIndex(string key)
		{
			return Cars.FindIndex(c => c.Key == key);
		}

		/// <summary>Index of the last car with that key (-1 if none).</summary>
		public int GetCarIndexInReverse(string carKey)
		{
			return Cars.FindLastIndex(c => c.Key == carKey);
		}

		public int GetIndexOfDriver(DriverItemV0 driver)
		{
			return Drivers.IndexOf(driver);
		}
	}
}
