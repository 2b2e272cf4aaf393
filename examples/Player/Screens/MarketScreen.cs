using UnityEngine;

/// <summary>
/// The car market: a MarketCarManager with its six tier tabs (each with a "lock"), two pre-built pages of
/// six car cells under its table, their page buttons, and the season-unlock popup with its Buy button.
/// A cell's click sends "Buy" to it, as the scene's button message does.
/// </summary>
[Screen("market")]
public static class MarketScreen
{
	public static void Build()
	{
		GameObject root = Scene.Make("market");
		root.SetActive(false);
		MarketCarManager m = root.AddComponent<MarketCarManager>();
		m.Tiers = new Action[6];
		for (int i = 0; i < 6; i++)
		{
			m.Tiers[i] = Scene.Make<Action>("Tier" + (i + 1), root);
			Scene.Make<UITextureDynamic>("lock", m.Tiers[i].gameObject).File = "Generic/lock";
		}
		m.Table = Scene.Make<UITable>("Table", root);
		GameObject buttons = Scene.Make<PageButtons>("PageButtons", root).gameObject;
		m.Pages = new GameObject[2];
		for (int p = 0; p < 2; p++)
		{
			m.Pages[p] = Scene.Make("Page" + (p + 1), m.Table.gameObject);
			m.Pages[p].SetActive(false);
			Scene.Make<Action>("Page" + (p + 1), buttons);
			for (int c = 1; c <= 6; c++)
			{
				Cell("Car" + c, m.Pages[p]);
			}
		}
		m.UnlockHoodPopup = Scene.Make("UnlockHoodPopup", root);
		Scene.Make<UILabel>("label", m.UnlockHoodPopup);
		m.BuyUnlockHood = Scene.Make<Action>("BuyUnlockHood", m.UnlockHoodPopup);
		Scene.Make<UILabel>("label", m.BuyUnlockHood.gameObject);
		root.SetActive(true);
	}

	static void Cell(string name, GameObject page)
	{
		MarketCarItem cell = Scene.Make<MarketCarItem>(name, page);
		GameObject go = cell.gameObject;
		go.AddComponent<UIButtonMessage>().functionName = "Buy";
		cell.Icon = Scene.Make<UITextureDynamic>("Icon", go);
		cell.Name = Scene.Make<UILabel>("Name", go);
		cell.CPI = Scene.Make<UILabel>("CPI", go);
		cell.TopSpeed = Slider("TopSpeed", go);
		cell.Acceleration = Slider("Acceleration", go);
		cell.Price = Scene.Make<UILabel>("Price", go);
		Scene.Make<UITextureDynamic>("priceIcon", go);
		cell.Frequency = Scene.Make("Frequency", go);
		Scene.Make<UILabelDynamic>("count", cell.Frequency);
		cell.DiscountObject = Scene.Make("DiscountObject", go);
		cell.OldPrice = Scene.Make<UILabel>("OldPrice", cell.DiscountObject);
		cell.Discount = Scene.Make<UILabel>("Discount", cell.DiscountObject);
	}

	static UISlider Slider(string name, GameObject parent)
	{
		UISlider slider = Scene.Make<UISlider>(name, parent);
		slider.gameObject.AddComponent<BoxCollider>();
		return slider;
	}
}
