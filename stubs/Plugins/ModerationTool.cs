// Stand-in for the ModerationTool plug-in: the game imports its namespace and uses nothing from it.
namespace ModerationTool
{
	/// <summary>
	/// Placeholder so that the namespace exists.
	/// </summary>
	internal class ModerationToolPlaceholder
	{
	}
}
