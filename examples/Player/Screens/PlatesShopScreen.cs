using UnityEngine;

/// <summary>
/// The shop's unique number plates: a MarketBundleManager with its table, drag camera and AlertSellPopup, and the
/// scene's NumbersPlatesPrefabs with every plate style.
/// </summary>
[Screen("plates-shop")]
public static class PlatesShopScreen
{
	public static void Build()
	{
		NumbersPlatesPrefabs prefabs = Scene.Make<NumbersPlatesPrefabs>("NumbersPlatesPrefabs");
		foreach (GameRules.NumberPlate style in GameRules.NUMBERPLATES)
		{
			prefabs.NumbersPlates.Add(new NumbersPlatesPrefabs.NPPrefab { Code = style.Code, UIPrefab = (GameObject)Resources.Load(style.MenuPrefab) });
		}

		MarketBundleManager shop = Scene.Make<MarketBundleManager>("shop");
		shop.Table = Scene.Make<UITable>("Table", shop.gameObject);
		shop.DragCamera = Scene.Make<UIDraggableCamera>("DragCamera", shop.gameObject);
		shop.NumberPlateItem = (GameObject)Resources.Load("NumberPlate/ShopItem");
		Scene.Make<AlertSellPopup>("AlertSellPopup", shop.gameObject);
	}
}
