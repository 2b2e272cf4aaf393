// Stand-in for the Facebook SDK for Unity: FBResult, the reply to a login or Graph API request.

/// <summary>
/// A reply: Error is null on success, Text holds the reply's JSON.
/// </summary>
public class FBResult
{
	public string Text { get; private set; }
	public string Error { get; private set; }

	public FBResult(string text, string error)
	{
		Text = text;
		Error = error;
	}
}
