using System;
using TelvabexProfile;

/// <summary>
/// Wizard operations added from outside: finishing a timed delivery early for gold.
/// </summary>
public static class WizardExtender
{
	/// <summary>
	/// Delivers the car's item at once: takes price gems and sets its DeliverAt to now. False (and
	/// LastError) when the gems are short or there is no such item.
	/// </summary>
	public static bool UpgradeDelivery(this Wizard wiz, V0_Delivery.ItemType type, int carIndex, int itemIndex, int price, DateTime now)
	{
		ProfileV0 p = wiz.Profile;
		string category = Wizard.DeliveryCategory(type);
		MarketItem item = wiz.Owned(carIndex, category, itemIndex);
		if (item == null)
		{
			return false;
		}
		if (!wiz.Pay(price, true))
		{
			return false;
		}
		item.DeliverAt = now;
		wiz.Record("Deliver" + category, carIndex.ToString(), itemIndex);
		wiz.Save();
		p.OnGemsChangedFire();
		wiz.FireCar(category, carIndex);
		return true;
	}
}
