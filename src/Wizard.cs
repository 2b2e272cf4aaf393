using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;
using TelvabexProfile;
using static TelvabexProfile.ProfileV0.Market;

/// <summary>
/// The player's profile and the operations that change it. Each change is recorded as a
/// DiffRecord for the server (LastDiff), saved at once to SavePath, and announced through the
/// profile's events. ApplyDiff applies the server's records.
/// </summary>
public class Wizard
{
	public ProfileV0 Profile;
	/// <summary>Where Save writes the profile as JSON.</summary>
	public string SavePath;
	public event System.Action OnApplyDiff;
	/// <summary>The revision of the diff a request is out with; -1 = free.</summary>
	public int LastDiffRevisionLock = -1;
	public bool CurrentGameIsEvent;

	List<DiffRecord> unsent = new List<DiffRecord>();
	int revision;
	static readonly string[] deliveryCategories = { Category.Color, Category.NeonColor, Category.TireColor, Category.Smoke };

	static Wizard()
	{
		// A Facebook picture is kept as PNG bytes (Photo); its texture is not saved.
		JsonMapper.RegisterExporter<UnityEngine.Texture2D>((texture, writer) => writer.Write((string)null));
	}

	/// <summary>The records not sent yet, as a JSON array; they count as sent and the lock is taken.</summary>
	public string LastDiff()
	{
		LastDiffRevisionLock = ++revision;
		string diff = JsonMapper.ToJson(unsent);
		unsent.Clear();
		return diff;
	}

	/// <summary>Applies the server's diff (money and plates) locally, saves, then fires OnApplyDiff and the plate event.</summary>
	public void ApplyDiff(string diff, bool fire)
	{
		ProfileV0 p = Profile;
		foreach (DiffRecord d in JsonMapper.ToObject<List<DiffRecord>>(string.IsNullOrEmpty(diff) ? "[]" : diff))
		{
			if (d.Op == "Money")
			{
				p.Money += d.Amount;
			}
			else if (d.Op == "AddNumberPlate" && !p.Garage.NumberPlates.Contains(d.Key))
			{
				p.Garage.NumberPlates.Add(d.Key);
			}
		}
		Save();
		if (fire)
		{
			OnApplyDiff?.Invoke();
			p.OnNumberPlateChangedFire();
		}
	}

	/// <summary>
	/// Pays Gold from Gems (withGold) or Price from Money and gives the item: a colour, neon, tire
	/// colour or smoke is appended to the primary car's list, delivered WaitingTime minutes from
	/// now; a suspension becomes owned by the primary car; a car joins the garage. False (LastError)
	/// when short.
	/// </summary>
	public bool BuyItem(ProfileV0.Market.Item item, bool withGold)
	{
		ProfileV0 p = Profile;
		int car = p.Garage.PrimaryCar;
		if (item == null)
		{
			return false;
		}
		if (GetCar(car) == null && item.Category != Category.Car)
		{
			p.LastError = "No car";
			return false;
		}
		if (!Pay(withGold ? item.Gold : item.Price, withGold))
		{
			return false;
		}
		Grant(item, car, DateTime.UtcNow);
		Record("AddItem", item.Key, car);
		Save();
		if (withGold)
		{
			p.OnGemsChangedFire();
		}
		FireCar(item.Category, car);
		return true;
	}

	/// <summary>Takes cost from Gems (withGold) or Money; false (LastError) when short.</summary>
	internal bool Pay(double cost, bool withGold)
	{
		ProfileV0 p = Profile;
		if ((withGold ? p.Gems : p.Money) < cost)
		{
			p.LastError = withGold ? "Not enough gems" : "Not enough money";
			return false;
		}
		if (cost != 0)
		{
			if (withGold)
			{
				p.Gems -= cost;
			}
			else
			{
				p.Money -= cost;
			}
			Record(withGold ? "Gems" : "Money", "", -cost);
		}
		return true;
	}

	void Grant(ProfileV0.Market.Item item, int car, DateTime now)
	{
		GarageV0 g = Profile.Garage;
		DateTime at = now.AddMinutes(item.WaitingTime);
		IList list = OwnedList(GetCar(car), item.Category);
		if (list != null)
		{
			MarketItem owned = (MarketItem)Activator.CreateInstance(item.Data.GetType());
			owned.Key = item.Key;
			owned.DeliverAt = at;
			list.Add(owned);
		}
		else if (item.Category == Category.Suspension && !GetCar(car).Wheels.Contains(item.Key))
		{
			GetCar(car).Wheels.Add(item.Key);
		}
		else if (item.Category == Category.Car)
		{
			CarV0 c = JsonMapper.ToObject<CarV0>(JsonMapper.ToJson(item.Data));
			c.Key = item.Key;
			c.DeliverAt = at;
			g.Cars.Add(c);
			if (GetCar(g.PrimaryCar) == null)
			{
				g.PrimaryCar = g.Cars.Count - 1;
			}
		}
	}

	public bool ChangeCarColor(int car, int index)
	{
		return Equip(Category.Color, car, index);
	}

	public bool ChangeCarNeonColor(int car, int index)
	{
		return Equip(Category.NeonColor, car, index);
	}

	public bool ChangeCarTireColor(int car, int index)
	{
		return Equip(Category.TireColor, car, index);
	}

	public bool ChangeCarSmoke(int car, int index)
	{
		return Equip(Category.Smoke, car, index);
	}

	/// <summary>Equips the car's owned entry at index; false when there is none or it is not delivered yet.</summary>
	bool Equip(string category, int car, int index)
	{
		MarketItem item = Owned(car, category, index);
		if (item == null || item.DeliverAt > DateTime.UtcNow)
		{
			return false;
		}
		CarV0 c = GetCar(car);
		switch (category)
		{
		case Category.Color: c.PrimaryColor = index; break;
		case Category.NeonColor: c.PrimaryNeonColor = index; break;
		case Category.TireColor: c.PrimaryTireColor = index; break;
		case Category.Smoke: c.PrimarySmoke = index; break;
		}
		Record("Equip" + category, car.ToString(), index);
		Save();
		FireCar(category, car);
		return true;
	}

	/// <summary>Equips suspension number wheel of the car model's market list, if the car owns it.</summary>
	public bool ChangeCarWheel(int car, int wheel, DateTime now)
	{
		CarV0 c = GetCar(car);
		List<ProfileV0.Market.Item> items = c == null ? new List<ProfileV0.Market.Item>() : Profile.MarketPlace.GetAllItemsByCar(c.Model, Category.Suspension);
		if (wheel < 0 || wheel >= items.Count || !c.Wheels.Contains(items[wheel].Key))
		{
			return false;
		}
		c.PrimaryWheel = wheel;
		Record("EquipSuspension", car.ToString(), wheel);
		Save();
		return true;
	}

	/// <summary>Fits Garage.NumberPlates[plateIndex] to the car and takes it off any other car; -1 clears the car's plate.</summary>
	public void SetCarNumberPlate(int carIndex, int plateIndex)
	{
		GarageV0 g = Profile.Garage;
		if (GetCar(carIndex) == null || plateIndex >= g.NumberPlates.Count)
		{
			return;
		}
		string plate = plateIndex < 0 ? "" : g.NumberPlates[plateIndex];
		foreach (CarV0 c in g.Cars)
		{
			if (plate != "" && c.NumberPlate == plate)
			{
				c.NumberPlate = "";
			}
		}
		g.Cars[carIndex].NumberPlate = plate;
		Record("SetCarNumberPlate", carIndex.ToString(), plateIndex);
		Save();
		Profile.OnNumberPlateChangedFire();
	}

	/// <summary>Adds n to the achievement's count, creating the achievement if it is unknown.</summary>
	public void AchievementCompleted(string key, int n)
	{
		List<Achievement> all = Profile.Achievements.achievements;
		Achievement a = all.Find(x => x.Key == key);
		if (a == null)
		{
			a = new Achievement { Key = key, Name = key };
			all.Add(a);
		}
		a.Count += n;
		Record("Achievement", key, n);
		Save();
	}

	public void SocialReward(V0_SocialReward.SocialRewardTypes type, DateTime now)
	{
		if (type == V0_SocialReward.SocialRewardTypes.LoginFacebook)
		{
			Profile.FBLoginCount++;
		}
		Record("SocialReward", type.ToString(), 1);
		Save();
	}

	public void AdImpression(V0_AdImpression.AdImpressionTypes type)
	{
		int n;
		Profile.AdImpressions.TryGetValue(type.ToString(), out n);
		Profile.AdImpressions[type.ToString()] = n + 1;
		Record("AdImpression", type.ToString(), 1);
		Save();
	}

	/// <summary>Pays a watched video's reward (cash to Money, fuel, NOS) and counts it for the day.</summary>
	public void WatchVideoReward(V0_WatchVideoReward.VideoRewardType type, int amount)
	{
		ProfileV0 p = Profile;
		p.NewRewardDay(DateTime.UtcNow);
		p.RewardsToday[(int)type]++;
		switch (type)
		{
		case V0_WatchVideoReward.VideoRewardType.Cash: p.Money += amount; Record("Money", "", amount); break;
		case V0_WatchVideoReward.VideoRewardType.Fuel: p.Fuel += amount; Record("Fuel", "", amount); break;
		case V0_WatchVideoReward.VideoRewardType.Nos: p.Nos += amount; Record("Nos", "", amount); break;
		}
		Save();
	}

	/// <summary>Stores the game about to be played: the chosen drivers and cars and where it is.</summary>
	public void SetCurrentGame(int[] drivers, int[] cars, int hood, int garage, int game, bool isEvent, DateTime now)
	{
		SnapshotV0 s = Profile.Snapshot;
		s.PlayingDrivers = drivers;
		s.PlayingCars = cars;
		s.LastHood = hood;
		s.LastGarage = garage;
		s.LastGame = game;
		CurrentGameIsEvent = isEvent;
		Save();
	}

	/// <summary>Writes the profile (without the market catalogue) to SavePath.</summary>
	public void Save()
	{
		ProfileV0.Market market = Profile.MarketPlace;
		Profile.MarketPlace = null;
		try
		{
			File.WriteAllText(SavePath, JsonMapper.ToJson(Profile));
		}
		finally
		{
			Profile.MarketPlace = market;
		}
	}

	internal void Record(string op, string key, double amount)
	{
		unsent.Add(new DiffRecord { Op = op, Key = key, Amount = amount });
	}

	internal static string DeliveryCategory(V0_Delivery.ItemType type)
	{
		return deliveryCategories[(int)type];
	}

	internal void FireCar(string category, int car)
	{
		switch (category)
		{
		case Category.Color: Profile.OnCarColorChangedFire(car); break;
		case Category.NeonColor: Profile.OnCarNeonColorChangedFire(car); break;
		case Category.TireColor: Profile.OnCarTireColorChangedFire(car); break;
		case Category.Smoke: Profile.OnCarSmokeChangedFire(car); break;
		}
	}

	/// <summary>The car's owned colour, neon, tire colour or smoke at index, or null.</summary>
	internal MarketItem Owned(int car, string category, int index)
	{
		IList list = OwnedList(GetCar(car), category);
		return list != null && index >= 0 && index < list.Count ? (MarketItem)list[index] : null;
	}

	static IList OwnedList(CarV0 c, string category)
	{
		if (c == null)
		{
			return null;
		}
		switch (category)
		{
		case Category.Color: return c.BodyColors;
		case Category.NeonColor: return c.NeonColorItems;
		case Category.TireColor: return c.TireColors;
		case Category.Smoke: return c.SmokeItems;
		}
		return null;
	}

	CarV0 GetCar(int index)
	{
		List<CarV0> cars = Profile.Garage.Cars;
		return index >= 0 && index < cars.Count ? cars[index] : null;
	}
}
