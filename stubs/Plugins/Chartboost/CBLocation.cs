// Stand-in for the Chartboost ad SDK: CBLocation, a named place in the game where an ad shows.
namespace ChartboostSDK
{
	/// <summary>
	/// A named ad location; Default is the only one the game uses.
	/// </summary>
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		public readonly string name;

		public CBLocation(string name)
		{
			this.name = name;
		}
	}
}
