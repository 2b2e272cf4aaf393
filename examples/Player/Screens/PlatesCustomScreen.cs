using UnityEngine;

/// <summary>
/// The custom plates dialog ("ManageNumberPlates", NumberJobCustom) beside the scene's Manager with its loading
/// sign and the main GUI's shop button, which the "No Money!" dialog's Shop presses.
/// </summary>
[Screen("plates-custom")]
public static class PlatesCustomScreen
{
	public static void Build()
	{
		GameObject loading = Scene.Make("Loading", Scene.Make<Manager>("Manager").gameObject);
		Scene.Make<UILabel>("Label", loading).text = "Loading...";
		loading.SetActive(false);
		TelvabexGUI.MainGui.shopButton = Scene.Make<Action>("shopButton", Scene.Make("MainGui"));
		TelvabexGUI.MainGui.shopButton.OnClicked += TelvabexGUI.MainGui.onMarketClicked;
		Object.Instantiate(Resources.Load("ManageNumberPlates")).name = "custom";
	}
}
