// Stand-in for the Facebook SDK for Unity: the callback types that FB's methods take.
namespace Facebook
{
	/// <summary>
	/// Called when FB.Init has finished.
	/// </summary>
	public delegate void InitDelegate();

	/// <summary>
	/// Called when the SDK hides or shows the game behind its own screens.
	/// </summary>
	public delegate void HideUnityDelegate(bool isUnityShown);

	/// <summary>
	/// Called with the result of a login or Graph API request.
	/// </summary>
	public delegate void FacebookDelegate(FBResult result);
}
