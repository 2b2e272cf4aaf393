/// <summary>
/// The game's settings; the host may change them before the game starts.
/// </summary>
public static class Config
{
	public static string ProfileServerUrl = "http://127.0.0.1:5080";
	public static string AppName = "TelvabexGarage";
	/// <summary>The device's id; a profile with this name has not logged in.</summary>
	public static string InstanceID = "local-device";
	/// <summary>Minutes of delivery that one gold rushes.</summary>
	public static int GoldForDeliveryInMin = 2;
	public static string UnityAdsAndroid = "1000000";
}
