using UnityEngine;

/// <summary>
/// The custom plates dialog ("ManageNumberPlates", NumberJobCustom) beside the scene's Manager and its loading sign.
/// </summary>
[Screen("plates-custom")]
public static class PlatesCustomScreen
{
	public static void Build()
	{
		GameObject loading = Scene.Make("Loading", Scene.Make<Manager>("Manager").gameObject);
		Scene.Make<UILabel>("Label", loading).text = "Loading...";
		loading.SetActive(false);
		Object.Instantiate(Resources.Load("ManageNumberPlates")).name = "custom";
	}
}
