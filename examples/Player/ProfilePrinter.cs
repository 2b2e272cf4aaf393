/*
 * Writes the current player's profile, read from WizardManager.Current, as plain text lines. Each
 * car lists its owned items through Items, which marks the equipped index and any pending
 * delivery. Suspension is matched against the market's list for the car model. The Facebook self
 * line needs a non-empty FBId, the event block needs the current game to be an event, and
 * achievements print only once counted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TelvabexProfile;

/// <summary>
/// The Player's `profile` command: the player's money, gems, cars with their owned and equipped
/// items, plates, Facebook data (when signed in), the event game set up, achievements, ad impressions and the
/// day's video rewards.
/// </summary>
public static class ProfilePrinter
{
	public static void Print(TextWriter o)
	{
		ProfileV0 p = WizardManager.Current.Profile;
		o.WriteLine("player " + p.Name + "  money " + p.Money + "  gems " + p.Gems + "  fuel " + p.Fuel + "  nos " + p.Nos);
		for (int i = 0; i < p.Garage.Cars.Count; i++)
		{
			CarV0 car = p.Garage.Cars[i];
			// The primary car is flagged with '*', for example "* car 0 KEY  plate ABC"; a null
			// plate prints as empty.
			o.WriteLine((i == p.Garage.PrimaryCar ? "* car " : "  car ") + i + " " + car.Key + "  plate " + (car.NumberPlate ?? ""));
			Items(o, "paint", car.BodyColors, car.PrimaryColor);
			Items(o, "neon", car.NeonColorItems, car.PrimaryNeonColor);
			Items(o, "tire", car.TireColors, car.PrimaryTireColor);
			Items(o, "smoke", car.SmokeItems, car.PrimarySmoke);
			List<ProfileV0.Market.Item> susp = p.MarketPlace.GetAllItemsByCar(car.Model, ProfileV0.Market.Category.Suspension);
			foreach (string w in car.Wheels)
			{
				// The equipped suspension is the market entry at PrimaryWheel, so a wheel is
				// marked only when that entry's key equals it; the Count check guards an index
				// past the list.
				o.WriteLine("    suspension " + w + (car.PrimaryWheel < susp.Count && susp[car.PrimaryWheel].Key == w ? " (equipped)" : ""));
			}
		}
		o.WriteLine("plates " + string.Join(", ", p.Garage.NumberPlates));
		if (!string.IsNullOrEmpty(p.FacebookMe.FBId))
		{
			o.WriteLine("facebook me " + Friend(p.FacebookMe) + "  picture " + p.FacebookMe.photoWidth + "x" + p.FacebookMe.photoHeight);
		}
		foreach (FacebookFriend f in p.FacebookFriends)
		{
			o.WriteLine("facebook friend " + f.FBId + " " + f.FBName + "  picture " + f.FBPhotoUrl);
		}
		foreach (FacebookFriend f in p.FacebookGamePlayers)
		{
			o.WriteLine("game friend " + Friend(f) + "  profile " + f.ProfileId + "  trophies " + f.Trophies + "  league " + f.League);
		}
		if (WizardManager.Current.CurrentGameIsEvent)
		{
			SnapshotV0 s = p.Snapshot;
			// Areas, Garages and Games are indexed by the snapshot's Last values, so the market
			// line follows whatever the snapshot last recorded.
			o.WriteLine("event game hood " + s.LastHood + " garage " + s.LastGarage + " game " + s.LastGame + "  drivers " + Ints(s.PlayingDrivers)
				+ "  cars " + Ints(s.PlayingCars) + "  market " + string.Join(", ", p.Areas[s.LastHood].Garages[s.LastGarage].Games[s.LastGame].MarketRestriction));
		}
		foreach (Achievement a in p.Achievements.achievements.Where(a => a.Count > 0))
		{
			o.WriteLine("achievement " + a.Key + " " + a.Count + "/" + a.CountToDo);
		}
		foreach (KeyValuePair<string, int> ad in p.AdImpressions)
		{
			o.WriteLine("ad impressions " + ad.Key + " " + ad.Value);
		}
		// Any() tests every entry, but only entries 1 to 3 are printed, under the fuel, nos and
		// cash labels; a RewardDay other than today's UTC date prints nothing.
		if (p.RewardDay == DateTime.UtcNow.Date && p.RewardsToday.Any(n => n > 0))
		{
			o.WriteLine("video rewards today  fuel " + p.RewardsToday[1] + "  nos " + p.RewardsToday[2] + "  cash " + p.RewardsToday[3]);
		}
	}

	static string Friend(FacebookFriend f)
	{
		return f.FBId + " " + f.FBName + "  hood " + f.LastHood + " (" + f.LastHoodPerformance + ")  garage " + f.LastGarage
			+ " (" + f.LastGaragePerformance + ")  game " + f.LastGame + " (" + f.LastGamePerformance + ")";
	}

	static string Ints(int[] a)
	{
		// A null array prints as "-", so an unset snapshot field still yields a readable line.
		return a == null ? "-" : string.Join(",", a);
	}

	/// <summary>
	/// Remaining delivery time is DeliverAt minus the UTC now and shows only while positive: 90.5
	/// seconds left gives "(delivery in 1m 30s)". An equipped index outside the list marks nothing.
	/// </summary>
	static void Items<T>(TextWriter o, string kind, List<T> items, int equipped) where T : MarketItem
	{
		for (int i = 0; i < items.Count; i++)
		{
			TimeSpan left = items[i].DeliverAt - DateTime.UtcNow;
			o.WriteLine("    " + kind + " " + items[i].Key + (i == equipped ? " (equipped)" : "")
				+ (left > TimeSpan.Zero ? " (delivery in " + (int)left.TotalMinutes + "m " + left.Seconds + "s)" : ""));
		}
	}
}
