namespace TelvabexProfile.Wizard
{
	/// <summary>
	/// The server's reply to /Api/BuyNumber: error null = bought, and the diff to apply (a JSON array
	/// of DiffRecords).
	/// </summary>
	public class BuyNumberPlateReply
	{
		public string error;
		public string diff;
	}
}
