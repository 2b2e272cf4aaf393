// Stand-in for the Facebook SDK for Unity: the HTTP method of a Graph API call.
namespace Facebook
{
	/// <summary>
	/// The HTTP method of a Graph API request.
	/// </summary>
	public enum HttpMethod
	{
		GET,
	}
}
