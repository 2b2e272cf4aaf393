using UnityEngine;

/// <summary>
/// The shop's shields and bundles: a MarketBundleManager with its table, page buttons, item prefabs
/// (Resources Shop/ShieldItem and Shop/BundleItem) and drag camera; the "BundlesTab" button sends it
/// "Load", as the shop's tab does.
/// </summary>
[Screen("bundles")]
public static class BundlesScreen
{
	public static void Build()
	{
		GameObject root = Scene.Make("bundles");
		root.SetActive(false);
		MarketBundleManager m = root.AddComponent<MarketBundleManager>();
		m.Table = Scene.Make<UITable>("Table", root);
		m.ShieldItemPrefab = (GameObject)Resources.Load("Shop/ShieldItem");
		m.BundleItemPrefab = (GameObject)Resources.Load("Shop/BundleItem");
		Scene.Make<PageButtons>("PageButtons", root);
		m.DragCamera = Scene.Make<UIDraggableCamera>("DragCamera");
		m.DragCamera.gameObject.AddComponent<UIGridSelected>();
		UIButtonMessage tab = Scene.Make<UIButtonMessage>("BundlesTab", root);
		tab.target = root;
		tab.functionName = "Load";
		root.SetActive(true);
	}
}
