using System;
using System.Collections.Generic;
using System.Linq;
using TelvabexProfile;
using UnityEngine;

/// <summary>
/// The Player's `wait`: runs frames for that much game time, and, as that time would also pass on the
/// device's clock, brings the profile's pending deliveries (the cars' colours, neons, rims, smokes)
/// that much nearer each frame, so the game's DateTime.UtcNow checks see them arrive; the last ad's time
/// goes that much back too.
/// </summary>
public static class WallClock
{
	public static void Pass(float seconds)
	{
		for (float left = seconds; left > 0.0001f; left -= 0.02f)
		{
			float dt = Math.Min(0.02f, left);
			if (WizardManager.HasCurrent)
			{
				foreach (MarketItem m in Pending(WizardManager.Current.Profile.Garage.Cars))
				{
					m.DeliverAt = m.DeliverAt.AddSeconds(-dt);
				}
				if (AdManager.LastAdDisplayAt > DateTime.MinValue)
				{
					AdManager.LastAdDisplayAt = AdManager.LastAdDisplayAt.AddSeconds(-dt);
				}
			}
			Engine.Frame(dt);
		}
	}

	static IEnumerable<MarketItem> Pending(List<CarV0> cars)
	{
		return cars.SelectMany(c => c.BodyColors.Cast<MarketItem>().Concat(c.NeonColorItems).Concat(c.TireColors).Concat(c.SmokeItems))
			.Where(m => m.DeliverAt > DateTime.UtcNow);
	}
}
