using System;
using System.Collections.Generic;
using LitJson;

namespace TelvabexProfile
{
	/// <summary>
	/// The player's profile: money, gems, garage, progress, Facebook data, ad settings, and the
	/// market catalogue (MarketPlace, loaded apart and never saved with the profile). The change
	/// events are raised by the Fire methods.
	/// </summary>
	public class ProfileV0
	{
		public enum PlayType { Solo, Crew }

		public delegate void OnEventHandler(object data);

		public string Name = "";
		public double Money;
		public double Gems;
		public int Fuel;
		public int Nos;
		public GarageV0 Garage = new GarageV0();
		public Market MarketPlace = new Market();
		public SnapshotV0 Snapshot = new SnapshotV0();
		public FacebookFriend FacebookMe = new FacebookFriend();
		public List<FacebookFriend> FacebookFriends = new List<FacebookFriend>();
		public List<FacebookFriend> FacebookGamePlayers = new List<FacebookFriend>();
		public int FBLoginCount;
		/// <summary>Zero-based index of the last unlocked hood (market tier - 1).</summary>
		public int LastUnlockedHood;
		public int BattleLogsNotificationsCount;
		public Achievements Achievements = new Achievements();
		public bool TutorialFinished;
		/// <summary>The tutorial step done, -1 when none is running.</summary>
		public int CompletedTutorial = -1;
		public int TotalTutorial;
		public AdConfigValues AdConfigValues = new AdConfigValues();
		/// <summary>Day of the video reward counts; RewardsToday is indexed by VideoRewardType.</summary>
		public DateTime RewardDay;
		public int[] RewardsToday = new int[4];
		public Dictionary<string, int> AdImpressions = new Dictionary<string, int>();
		public List<Area> Areas = new List<Area>();
		public PlayType playType;
		public bool FirstTimeExecution;
		public string LastError = "";

		public event System.Action<int> OnCarColorChanged;
		public event System.Action<int> OnCarNeonColorChanged;
		public event System.Action<int> OnCarTireColorChanged;
		public event System.Action<int> OnCarSmokeChanged;
		public event System.Action OnNumberPlateChanged;
		public event System.Action OnGemsChanged;
		public event OnEventHandler OnBuyHood;
		public event System.Action OnFacebookLogInStatusChanged;
		public event System.Action OnAvatarChanged;
		public event System.Action OnFacebookImageChanged;
		public event System.Action OnFacebookInfoChanged;

		public void OnCarColorChangedFire(int car) { OnCarColorChanged?.Invoke(car); }
		public void OnCarNeonColorChangedFire(int car) { OnCarNeonColorChanged?.Invoke(car); }
		public void OnCarTireColorChangedFire(int car) { OnCarTireColorChanged?.Invoke(car); }
		public void OnCarSmokeChangedFire(int car) { OnCarSmokeChanged?.Invoke(car); }
		public void OnNumberPlateChangedFire() { OnNumberPlateChanged?.Invoke(); }
		public void OnGemsChangedFire() { OnGemsChanged?.Invoke(); }
		public void OnBuyHoodFire(object data) { OnBuyHood?.Invoke(data); }
		public void OnFacebookLogInStatusChangedFire() { OnFacebookLogInStatusChanged?.Invoke(); }
		public void OnAvatarChangedFire() { OnAvatarChanged?.Invoke(); }
		public void OnFacebookImageChangedFire() { OnFacebookImageChanged?.Invoke(); }
		public void OnFacebookInfoChangedFire() { OnFacebookInfoChanged?.Invoke(); }

		/// <summary>Records which profile name belongs to a Facebook friend.</summary>
		public void SetFaceBookFriendProfileId(string fbId, string profileName)
		{
			foreach (FacebookFriend f in FacebookFriends)
			{
				if (f.FBId == fbId)
				{
					f.ProfileId = profileName;
				}
			}
		}

		/// <summary>How many cars with that market key the player owns.</summary>
		public int GetCarFrequency(string carKey)
		{
			return Garage.Cars.FindAll(c => c.Key == carKey).Count;
		}

		public int GetLastUnlockedHood()
		{
			return LastUnlockedHood;
		}

		public int GetDefenceBattleCount()
		{
			return Snapshot.NumOfDefenceWin + Snapshot.NumOfDefenceLose;
		}

		public DriverItemV0 GetDriverByKey(string key)
		{
			return Garage.Drivers.Find(d => d.Key == key);
		}

		/// <summary>Whether the primary car owns the suspension item.</summary>
		public bool IsPurchased(Market.Item item)
		{
			int i = Garage.PrimaryCar;
			return i >= 0 && i < Garage.Cars.Count && Garage.Cars[i].Wheels.Contains(item.Key);
		}

		public bool CanIRewardCash(DateTime now)
		{
			return CanReward(now, V0_WatchVideoReward.VideoRewardType.Cash, AdConfigValues.MaxCashRewardsPerDay);
		}

		public bool CanIRewardFuel(DateTime now)
		{
			return CanReward(now, V0_WatchVideoReward.VideoRewardType.Fuel, AdConfigValues.MaxFuelRewardsPerDay);
		}

		public bool CanIRewardNos(DateTime now)
		{
			return CanReward(now, V0_WatchVideoReward.VideoRewardType.Nos, AdConfigValues.MaxNosRewardsPerDay);
		}

		bool CanReward(DateTime now, V0_WatchVideoReward.VideoRewardType type, int max)
		{
			NewRewardDay(now);
			if (RewardsToday[(int)type] < max)
			{
				return true;
			}
			LastError = "You have collected all " + type + " rewards for today.";
			return false;
		}

		/// <summary>Starts the reward counts afresh on a new day.</summary>
		public void NewRewardDay(DateTime now)
		{
			if (now.Date != RewardDay.Date)
			{
				RewardDay = now.Date;
				RewardsToday = new int[4];
			}
		}

		/// <summary>
		/// The market catalogue.
		/// </summary>
		public class Market
		{
			public List<Item> Items = new List<Item>();

			public Item GetItem(string key)
			{
				return Items.Find(i => i.Key == key);
			}

			public List<Item> GetAllItemsByCategory(string category)
			{
				return Items.FindAll(i => i.Category == category);
			}

			/// <summary>The items of that category made for a car model (suspensions).</summary>
			public List<Item> GetAllItemsByCar(string model, string category)
			{
				return Items.FindAll(i => i.Model == model && i.Category == category);
			}

			/// <summary>The non-premium cars of a tier (1 to 6).</summary>
			public List<Item> GetCarsFromTier(int tier)
			{
				return Items.FindAll(i => i.Category == Category.Car && i.Level == tier && !i.Premium);
			}

			public List<Item> GetPremiumCarsOfTier(int tier)
			{
				return Items.FindAll(i => i.Category == Category.Car && i.Level == tier && i.Premium);
			}

			/// <summary>
			/// Builds the catalogue from its JSON: an array of items, each with its Category and, if
			/// it has any, the fields of its Data; Data becomes the category's MarketItem type.
			/// </summary>
			public static Market Load(string json)
			{
				Market m = new Market();
				foreach (JsonData j in JsonMapper.ToObject(json))
				{
					Item item = JsonMapper.ToObject<Item>(j.ToJson());
					Type t = DataType(item.Category);
					item.Data = (MarketItem)(j.ContainsKey("Data") ? JsonMapper.ToObject(j["Data"].ToJson(), t) : Activator.CreateInstance(t));
					item.Data.Key = item.Key;
					m.Items.Add(item);
				}
				return m;
			}

			static Type DataType(string category)
			{
				switch (category)
				{
				case Category.Car: return typeof(CarV0);
				case Category.Color: return typeof(ColorItem);
				case Category.NeonColor: return typeof(NeonColorItem);
				case Category.TireColor: return typeof(TireColorItem);
				case Category.Smoke: return typeof(SmokeItem);
				case Category.Bundle: return typeof(BundleItem);
				}
				return typeof(MarketItem);
			}

			/// <summary>
			/// One thing on sale. Level is the unlock tier (1 to 6), WaitingTime the delivery in
			/// minutes; Price is in money and Gold in gems. Model names the car model a suspension
			/// fits. Keys holding "Premium_" are premium cars.
			/// </summary>
			public class Item
			{
				public string Key = "";
				public string Name = "";
				public string Icon = "";
				public string Category = "";
				public string Model = "";
				public int Level;
				public double CPI;
				public int Price;
				public int Gold;
				public int WaitingTime;
				public MarketItem Data;

				public bool Premium
				{
					get { return Key.Contains("Premium_"); }
				}
			}

			/// <summary>
			/// The market categories.
			/// </summary>
			public static class Category
			{
				public const string Car = "Car";
				public const string Suspension = "Suspension";
				public const string Color = "Color";
				public const string TireColor = "TireColor";
				public const string NeonColor = "NeonColor";
				public const string Smoke = "Smoke";
				public const string Shield = "Shield";
				public const string Bundle = "Bundle";
			}
		}
	}
}
