using System.Collections.Generic;
using TelvabexProfile;
using UnityEngine;

/// <summary>
/// The car shown in the garage: its paint, neon, rims and smoke sprites show the primary car's look (named
/// after the item key, tinted its colour). SetTemporary* previews a look not bought yet; the car's change
/// events, which the shops fire with FirstTimeExecution on opening and closing, put the equipped look back.
/// </summary>
public class GarageCar : MonoBehaviour
{
	public UISprite paint, neon, rims, smoke;
	ProfileV0 profile;

	void OnEnable()
	{
		profile = WizardManager.Current.Profile;
		profile.OnCarColorChanged += Redraw;
		profile.OnCarNeonColorChanged += Redraw;
		profile.OnCarTireColorChanged += Redraw;
		profile.OnCarSmokeChanged += Redraw;
		Redraw(profile.Garage.PrimaryCar);
	}

	void OnDisable()
	{
		profile.OnCarColorChanged -= Redraw;
		profile.OnCarNeonColorChanged -= Redraw;
		profile.OnCarTireColorChanged -= Redraw;
		profile.OnCarSmokeChanged -= Redraw;
	}

	void Redraw(int car)
	{
		if (car != profile.Garage.PrimaryCar || car < 0 || car >= profile.Garage.Cars.Count)
			return;
		CarV0 c = profile.Garage.Cars[car];
		string key = Equipped(c.BodyColors, c.PrimaryColor);
		Draw(paint, key, CarColors.getCarColorStock(key)?.primaryColor);
		key = Equipped(c.NeonColorItems, c.PrimaryNeonColor);
		Draw(neon, key, CarColors.getNeonColorStocks(key)?.primaryColor);
		key = Equipped(c.TireColors, c.PrimaryTireColor);
		Draw(rims, key, CarColors.getCarColorStock2(key)?.primaryColor);
		key = Equipped(c.SmokeItems, c.PrimarySmoke);
		Draw(smoke, key, CarColors.getSmokeColorStocks(key)?.primaryColor);
	}

	static string Equipped<T>(List<T> items, int index) where T : MarketItem
	{
		return items != null && index >= 0 && index < items.Count ? items[index].Key : null;
	}

	static void Draw(UISprite sprite, string key, Color? color)
	{
		if (!sprite)
			return;
		sprite.spriteName = key ?? "";
		sprite.color = color ?? Color.white;
	}

	static GarageCar Shown
	{
		get { return FindObjectOfType(typeof(GarageCar)) as GarageCar; }
	}

	public static void SetTemporaryCarColor(CarV0 car, ColorItem item)
	{
		if (Shown)
			Draw(Shown.paint, item.Key, CarColors.getCarColorStock(item.Key)?.primaryColor);
	}

	public static void SetTemporaryNeonColor(CarV0 car, NeonColorItem item)
	{
		if (Shown)
			Draw(Shown.neon, item.Key, CarColors.getNeonColorStocks(item.Key)?.primaryColor);
	}

	public static void SetTemporaryRimColor(CarV0 car, TireColorItem item)
	{
		if (Shown)
			Draw(Shown.rims, item.Key, CarColors.getCarColorStock2(item.Key)?.primaryColor);
	}

	public static void SetTemporaryCarSmoke(CarV0 car, SmokeItem item)
	{
		if (Shown)
			Draw(Shown.smoke, item.Key, CarColors.getSmokeColorStocks(item.Key)?.primaryColor);
	}
}
