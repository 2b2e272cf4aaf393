namespace TelvabexProfile
{
	/// <summary>
	/// An achievement: done when Count reaches CountToDo; Gold is paid when it is claimed.
	/// </summary>
	public class Achievement
	{
		public string Key = "";
		public string Name = "";
		public int Gold;
		public int Count;
		public int CountToDo = 1;
		public bool Claimed;
	}
}
