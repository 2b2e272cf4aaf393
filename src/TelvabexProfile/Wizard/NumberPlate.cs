namespace TelvabexProfile.Wizard
{
	/// <summary>
	/// A number plate for sale: "CC_TEXT" and its price in money.
	/// </summary>
	public class NumberPlate
	{
		public string number;
		public int money;
	}
}
