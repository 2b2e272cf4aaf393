using System.Collections.Generic;

namespace TelvabexProfile.Wizard
{
	/// <summary>
	/// The server's reply to /Api/SuggestANumbers: free plates close to the one asked for.
	/// </summary>
	public class SuggestedReply
	{
		public List<NumberPlate> numbers = new List<NumberPlate>();
	}
}
