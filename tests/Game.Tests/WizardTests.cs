/*
 * Checks the Wizard's shop rules against the profile loaded fresh for each test by the WorldTest
 * base. The helpers reach the current Wizard, a market item by key and the primary car. Each test
 * buys through BuyItem first, then checks money, gems, colour slots, deliveries or plates.
 */
using System;
using TelvabexProfile;
using Xunit;

/// <summary>
/// The wizard's rules that every shop rests on: paying, refusing, timed deliveries, equipping, rushing
/// a delivery and moving a plate; and the start that loads the new player from the data files.
/// </summary>
public class WizardTests : WorldTest
{
	static Wizard Wiz
	{
		get { return WizardManager.Current; }
	}

	static ProfileV0.Market.Item Item(string key)
	{
		return Wiz.Profile.MarketPlace.GetItem(key);
	}

	static CarV0 Car
	{
		get { return Wiz.Profile.Garage.Cars[Wiz.Profile.Garage.PrimaryCar]; }
	}

	[Fact]
	public void Start_LoadsTheNewPlayerAndKeepsChangesFromRunToRun()
	{
		Build("hud");
		// The starting balance is 25000 money and 40 gems.
		Assert.Contains("player Racer  money 25000  gems 40", Run("profile"));

		Assert.True(Wiz.BuyItem(Item("Color_Red"), false));
		// Building the screen again must still show the colour bought before it.
		Build("hud");
		Assert.Contains("paint Color_Red (delivery in", Run("profile"));
		Assert.Contains("money 23500", Output.ToString());
	}

	[Fact]
	public void BuyItem_PaysInMoneyOrGoldAndRefusesWhenShort()
	{
		Assert.True(Wiz.BuyItem(Item("Color_Red"), false));
		// Color_Red costs 1500 money: 25000 − 1500 = 23500.
		Assert.Equal(23500, Wiz.Profile.Money);
		Assert.True(Wiz.BuyItem(Item("Color_Blue"), true));
		// Paid in gems, Color_Blue costs 8: 40 − 8 = 32.
		Assert.Equal(32, Wiz.Profile.Gems);

		Wiz.Profile.Money = 100;
		Assert.False(Wiz.BuyItem(Item("Color_Yellow"), false));
		Assert.Equal("Not enough money", Wiz.Profile.LastError);
		// The starting colour plus Red and Blue make 3, so the refused Yellow was not appended.
		Assert.Equal(3, Car.BodyColors.Count);
	}

	[Fact]
	public void BoughtColour_IsAppendedWithItsDeliveryTimeAndCanNotBeEquippedBeforeIt()
	{
		Wiz.BuyItem(Item("Color_Red"), false);
		ColorItem bought = Car.BodyColors[Car.BodyColors.Count - 1];
		Assert.Equal("Color_Red", bought.Key);
		Assert.InRange((bought.DeliverAt - DateTime.UtcNow).TotalMinutes, 9.9, 10);

		// Slots 1 and 2 are still in delivery and −1 is out of range; only the starting colour at
		// 0 can be equipped.
		Assert.False(Wiz.ChangeCarColor(0, 1));
		Assert.False(Wiz.ChangeCarColor(0, 2));
		Assert.False(Wiz.ChangeCarColor(0, -1));
		Assert.True(Wiz.ChangeCarColor(0, 0));
	}

	[Fact]
	public void UpgradeDelivery_TakesGemsAndDeliversNowOrRefusesWhenShort()
	{
		Wiz.BuyItem(Item("Color_Red"), false);
		Assert.True(WizardExtender.UpgradeDelivery(Wiz, V0_Delivery.ItemType.BodyColor, 0, 1, 5, DateTime.UtcNow));
		// 40 − 5 = 35 gems.
		Assert.Equal(35, Wiz.Profile.Gems);
		Assert.True(Wiz.ChangeCarColor(0, 1));

		Wiz.BuyItem(Item("Color_Yellow"), false);
		// A cost of 36 is more than the 35 gems left.
		Assert.False(Wiz.UpgradeDelivery(V0_Delivery.ItemType.BodyColor, 0, 2, 36, DateTime.UtcNow));
		Assert.Equal("Not enough gems", Wiz.Profile.LastError);
		Assert.False(Wiz.ChangeCarColor(0, 2));
	}

	[Fact]
	public void NumberPlate_MovesBetweenCarsAndClears()
	{
		Wiz.Profile.Money = 1000000;
		Wiz.BuyItem(Item("Car_Muscle_1"), false);
		int plateChanges = 0;
		Wiz.Profile.OnNumberPlateChanged += () => plateChanges++;

		Wiz.SetCarNumberPlate(1, 0);
		Assert.Equal("US_RACER1", Wiz.Profile.Garage.Cars[1].NumberPlate);
		Assert.Equal("", Wiz.Profile.Garage.Cars[0].NumberPlate);
		Wiz.SetCarNumberPlate(1, -1);
		Assert.Equal("", Wiz.Profile.Garage.Cars[1].NumberPlate);
		// Moving the plate and clearing it each raise one event.
		Assert.Equal(2, plateChanges);
	}
}
