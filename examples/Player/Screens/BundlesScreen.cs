using UnityEngine;

/// <summary>
/// The shop with its shields and bundles: the plates shop's MarketBundleManager ("shop", whose start loads the
/// plates) with the item prefabs (Resources Shop/ShieldItem and Shop/BundleItem), its page buttons and the drag
/// camera's UIGridSelected; the "BundlesTab" button sends it "Load", as the shop's tab does.
/// </summary>
[Screen("bundles")]
public static class BundlesScreen
{
	public static void Build()
	{
		PlatesShopScreen.Build();
		MarketBundleManager shop = Player.Find("shop").GetComponent<MarketBundleManager>();
		shop.ShieldItemPrefab = (GameObject)Resources.Load("Shop/ShieldItem");
		shop.BundleItemPrefab = (GameObject)Resources.Load("Shop/BundleItem");
		shop.DragCamera.gameObject.AddComponent<UIGridSelected>();
		Scene.Make<PageButtons>("PageButtons", shop.gameObject);
		UIButtonMessage tab = Scene.Make<UIButtonMessage>("BundlesTab", shop.gameObject);
		tab.target = shop.gameObject;
		tab.functionName = "Load";
	}
}
