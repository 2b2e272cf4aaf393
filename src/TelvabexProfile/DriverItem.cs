namespace TelvabexProfile
{
	/// <summary>
	/// A driver of any profile version; DriverItemV0 is the only version.
	/// </summary>
	public class DriverItem
	{
		public string Key = "";
	}
}
