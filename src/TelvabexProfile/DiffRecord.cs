namespace TelvabexProfile
{
	/// <summary>
	/// One change of the profile, as sent to and received from the server (a diff is the JSON array
	/// of these). Amount is a delta for Money, Gems, Fuel and Nos, else an index or count.
	/// </summary>
	public class DiffRecord
	{
		public string Op = "";
		public string Key = "";
		public double Amount;
	}
}
