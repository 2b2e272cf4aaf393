using System.Collections.Generic;

namespace TelvabexProfile.Wizard
{
	/// <summary>
	/// The server's reply to /Api/UniqueNumbers: the unique plates for sale.
	/// </summary>
	public class UniqueNumbersReply
	{
		public List<NumberPlate> numbers = new List<NumberPlate>();
	}
}
