using System.Collections.Generic;

namespace TelvabexProfile
{
	/// <summary>
	/// The player's achievements.
	/// </summary>
	public class Achievements
	{
		public List<Achievement> achievements = new List<Achievement>();
	}
}
