using UnityEngine;

/// <summary>
/// The garage around a colour shop: the garage cameras and car, the main GUI's buttons, the
/// CustomizationManager with its bar and its upgrade and deliver buttons (wired to the shop's Upgrade and
/// Deliver), and the shop object with its list, list camera and row prefab (Resources/Shops/*Row).
/// Make builds it with the shop object inactive; the screen adds the manager, wires it, then calls Open.
/// </summary>
public class GarageShop
{
	public GameObject Shop;
	public UITable List;
	public UIDraggableCamera ListCamera;
	public GameObject Row;
	public CustomizationManager Customization;

	public static GarageShop Make(string shop, string row)
	{
		foreach (string name in new[] { "Main Camera", "PaintCamera", "NeonCamera", "RimCamera", "SmokeCamera" })
		{
			Scene.Make<Camera>(name).enabled = name == "Main Camera";
		}
		GameObject car = Scene.Make("GarageCar");
		car.SetActive(false);
		GarageCar look = car.AddComponent<GarageCar>();
		look.paint = Scene.Make<UISprite>("paint", car);
		look.neon = Scene.Make<UISprite>("neon", car);
		look.rims = Scene.Make<UISprite>("rims", car);
		look.smoke = Scene.Make<UISprite>("smoke", car);
		car.SetActive(true);

		GameObject gui = Scene.Make("MainGui");
		TelvabexGUI.MainGui.mechanicButton = Scene.Make("mechanicButton", gui);
		TelvabexGUI.MainGui.driverButton = Scene.Make("driverButton", gui);
		TelvabexGUI.MainGui.shopButton = Scene.Make<Action>("shopButton", gui);
		TelvabexGUI.MainGui.shopButton.OnClicked += TelvabexGUI.MainGui.onMarketClicked;

		GarageShop s = new GarageShop { Shop = Scene.Make(shop) };
		s.Shop.SetActive(false);
		s.List = Scene.Make<UITable>("list", s.Shop);
		s.ListCamera = Scene.Make<UIDraggableCamera>("listCamera", s.Shop);
		s.ListCamera.gameObject.AddComponent<Camera>();
		s.Row = Resources.Load("Shops/" + row) as GameObject;

		CustomizationManager cm = s.Customization = Scene.Make<CustomizationManager>("Customization");
		cm.gcm = Scene.Make<GarageCameraManager>("GarageCameraManager");
		GameObject progress = Scene.Make("progress", cm.gameObject);
		cm.progressBar = Scene.Make<UISlider>("progressBar", progress);
		cm.timeLeftLabel = Scene.Make<UILabelDynamic>("timeLeftLabel", progress);
		cm.upgradeButton = Button("upgradeButton", s.Shop, "Upgrade");
		Scene.Make<UILabelDynamic>("moneyLabel", cm.upgradeButton);
		GameObject icon = Scene.Make("moneyIcon", cm.upgradeButton);
		icon.AddComponent<UITexture>();
		icon.AddComponent<UISpritDynamic>();
		icon.AddComponent<UITextureDynamic>().File = "Generic/money_icon";
		cm.deliverButton = Button("deliverButton", s.Shop, "Deliver");
		Scene.Make<UILabelDynamic>("priceLabel", cm.deliverButton);
		return s;
	}

	static GameObject Button(string name, GameObject target, string function)
	{
		UIButtonMessage b = Scene.Make<UIButtonMessage>(name, GameObject.Find("Customization"));
		b.target = target;
		b.functionName = function;
		return b.gameObject;
	}

	public void Open()
	{
		Shop.SetActive(true);
	}
}

/// <summary>The paint shop (PaintJobManager).</summary>
[Screen("paint")]
public static class PaintScreen
{
	public static void Build()
	{
		GarageShop s = GarageShop.Make("PaintShop", "PaintRow");
		PaintJobManager m = s.Shop.AddComponent<PaintJobManager>();
		m.ItemList = s.List;
		m.DraggableCamera = s.ListCamera;
		m.PaintJobButton = s.Row;
		m.customisationManager = s.Customization;
		s.Open();
	}
}

/// <summary>The neon shop (CarNeonJobManager).</summary>
[Screen("neon")]
public static class NeonScreen
{
	public static void Build()
	{
		GarageShop s = GarageShop.Make("NeonShop", "NeonRow");
		CarNeonJobManager m = s.Shop.AddComponent<CarNeonJobManager>();
		m.ItemList = s.List;
		m.DraggableCamera = s.ListCamera;
		m.NeonJobButton = s.Row;
		m.customisationManager = s.Customization;
		s.Open();
	}
}

/// <summary>The tire smoke shop (CarSmokeJobManager) with the car's "SkidSmoke" particles.</summary>
[Screen("smoke")]
public static class SmokeScreen
{
	public static void Build()
	{
		GarageShop s = GarageShop.Make("SmokeShop", "SmokeRow");
		GameObject skid = Scene.Make("SkidSmoke", GameObject.Find("GarageCar"));
		skid.AddComponent<ParticleEmitter>().emit = false;
		skid.AddComponent<ParticleAnimator>().doesAnimateColor = true;
		skid.AddComponent<ParticleRenderer>();
		CarSmokeJobManager m = s.Shop.AddComponent<CarSmokeJobManager>();
		m.ItemList = s.List;
		m.DraggableCamera = s.ListCamera;
		m.SmokeJobButton = s.Row;
		m.customisationManager = s.Customization;
		s.Open();
	}
}

/// <summary>The rim colour shop (TireJobManager).</summary>
[Screen("tire")]
public static class TireScreen
{
	public static void Build()
	{
		GarageShop s = GarageShop.Make("TireShop", "PaintRow");
		TireJobManager m = s.Shop.AddComponent<TireJobManager>();
		m.ItemList = s.List;
		m.DraggableCamera = s.ListCamera;
		m.PaintJobButton = s.Row;
		m.customisationManager = s.Customization;
		s.Open();
	}
}
