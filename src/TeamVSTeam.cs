using UnityEngine;

/// <summary>
/// A team match about to start; overrideGame, when set, replaces the game properties of the chosen garage.
/// </summary>
public class TeamVSTeam : MonoBehaviour
{
	public TelvabexProfile.GamePropertyV0 overrideGame;

	/// <summary>Makes a new match on its own object "TeamVSTeam".</summary>
	public static TeamVSTeam Create()
	{
		return new GameObject("TeamVSTeam").AddComponent<TeamVSTeam>();
	}
}
