namespace TelvabexProfile
{
	/// <summary>
	/// Holds the kinds of car items whose delivery can be rushed.
	/// </summary>
	public static class V0_Delivery
	{
		public enum ItemType { BodyColor, NeonColor, TireColor, SmokeColor }
	}
}
