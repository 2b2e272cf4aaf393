/*
 * Runs the garage's paint, neon, smoke and tire shops: a row is picked and previewed on GarageCar,
 * then bought, and the delivery countdown and reminder are followed until the item is equipped.
 * Each theory row gives one shop's price, gold rush cost, money left and minutes left at the
 * checked point, so one method covers all four shops. Other tests cover rushing with gems, falling
 * short of gems or money, free and owned items, and undoing the preview when the shop closes.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The garage's paint, neon, smoke and tire shops, hosted through the Player's screens.
/// </summary>
public class ShopTests : WorldTest
{
	[Theory]
	[InlineData("paint", "Paint", "paint Color_Red", "Paint", "1500", "5", "money 23500", "9")]
	[InlineData("neon", "NeonColor", "neon Neon_Red", "Neon", "1000", "5", "money 24000", "9")]
	[InlineData("smoke", "Smoke", "smoke Smoke_Black", "Smoke", "700", "3", "money 24300", "4")]
	[InlineData("tire", "TireColor", "tire Tire_Silver", "Tire", "800", "3", "money 24200", "4")]
	public void Shop_PreviewsBuysCountsDownAndEquipsOnDelivery(string screen, string row, string item, string reminder,
		string price, string gold, string money, string left)
	{
		Build(screen);
		string shown = Run("wait 1.1", "click " + row + "1", "show Customization", "show GarageCar");
		Assert.Contains("moneyLabel  text \"" + price + "\"", shown);
		// The tire shop previews on the car's rims sprite, hence the Replace on the item's
		// category.
		Assert.Contains(item.Split(' ')[0].Replace("tire", "rims") + "  sprite " + item.Split(' ')[1], shown);

		// For paint, the 1500 price leaves 25000 - 1500 = 23500, the money value in the first
		// theory row.
		shown = Run("click upgradeButton", "wait 5", "show DeliveryMessage", "profile");
		Assert.Contains("Price  label \"" + gold + "\"", shown);
		// Five seconds after buying, the clock still shows one minute more than the left column.
		// For paint, with left at 9, it reads 00:10:00.
		Assert.Contains("Time  label \"00:" + (int.Parse(left) + 1).ToString("00") + ":00\"", shown);
		Assert.Contains(money, shown);

		// WaitButton closes the dialog and schedules a reminder. After 25 more seconds, the label
		// shows the left column's minutes with some seconds.
		shown = Run("click WaitButton", "wait 25", "show Customization");
		Assert.Contains("[Log] Reminder " + reminder + " for Car_Coupe_1 (0) at ", shown);
		Assert.Matches("timeLeftLabel  text \"" + left + "m \\d+s left\"", shown);
		Assert.Matches("progressBar  slider 0\\.\\d+", shown);

		// After ten more minutes the delivery completes, and the item is equipped.
		Assert.Contains(item + " (equipped)", Run("wait 600", "profile"));
	}

	[Fact]
	public void Deliver_TakesGemsEquipsAtOnceCancelsReminder_AndANewRunKeepsIt()
	{
		Build("paint");
		// Paint3 is priced in gold. Rushing it with deliverButton spends gems, leaves money alone,
		// equips at once and cancels the reminder.
		string shown = Run("wait 1.1", "click Paint3", "show Customization/upgradeButton", "click upgradeButton", "click deliverButton", "profile");
		Assert.Contains("moneyIcon  texture Generic/gold_icon", shown);
		Assert.Contains("[Log] Reminder Paint for Car_Coupe_1 (0) cancelled", shown);
		Assert.Contains("money 25000  gems 17", shown);
		Assert.Contains("paint Color_Blue (equipped)", shown);

		// Rebuilding the screen keeps the rushed paint equipped.
		Build("paint");
		Assert.Contains("paint Color_Blue (equipped)", Run("profile"));
	}

	[Fact]
	public void Deliver_ShortOfGems_AsksToShopAndKeepsWaiting()
	{
		Build("neon");
		Run("wait 1.1", "click NeonColor2", "click upgradeButton");
		// The neon rush costs 5 gems, so 4 falls short. The item keeps waiting, and the gems are
		// not taken.
		WizardManager.Current.Profile.Gems = 4;
		string shown = Run("click NowButton", "show TwoButtonsMessage", "profile");
		Assert.Contains("Not Enough Gold", shown);
		Assert.Contains("neon Neon_Green (delivery in 9m", shown);
		Assert.Contains("gems 4", shown);
	}

	[Fact]
	public void TooLittleMoney_ShowsNoMoney_WhoseShopButtonPressesTheShopButton()
	{
		Build("smoke");
		// Smoke5 costs more than the 25000 held. The dialog's Button2 requests the Market screen,
		// and nothing is bought.
		string shown = Run("wait 1.1", "click Smoke5", "click upgradeButton", "show TwoButtonsMessage/Title", "click Button2", "profile");
		Assert.Contains("No Money!", shown);
		Assert.Contains("[Log] Screen requested: Market", shown);
		Assert.Contains("money 25000", shown);
		Assert.DoesNotContain("Smoke_Pink", shown);
	}

	[Fact]
	public void FreeItem_ShowsFree_IsBoughtForNothing_AndOwnedOnesEquipWhenSelected()
	{
		Build("tire");
		// TireColor4 is free, so its price shows FREE with no icon, and neither money nor gems
		// change. Once owned, clicking it again equips it.
		string shown = Run("wait 1.1", "click TireColor4", "show Customization/upgradeButton", "click upgradeButton",
			"click WaitButton", "click TireColor4", "profile");
		Assert.Contains("moneyLabel  text \"FREE\"\n", shown.Replace("\r", ""));
		Assert.DoesNotContain("moneyIcon", shown);
		Assert.Contains("money 25000  gems 40", shown);
		Assert.Contains("tire Tire_White (equipped)", shown);
		// An owned row is equipped just by selecting it.
		Assert.Contains("tire Tire_Black (equipped)", Run("click TireColor0", "profile"));
	}

	[Theory]
	[InlineData("neon", "NeonColor1", "1000")]
	[InlineData("smoke", "Smoke1", "700")]
	[InlineData("tire", "TireColor1", "800")]
	public void Shop_ACarOwningNoneYetShowsTheSelectedOnesPrice(string screen, string row, string price)
	{
		Build(screen);
		// The owned lists are cleared after Build. The shop must still show the selected row's
		// price rather than fail on an empty list.
		TelvabexProfile.CarV0 car = Profile.Garage.Cars[0];
		car.NeonColorItems.Clear();
		car.SmokeItems.Clear();
		car.TireColors.Clear();
		Assert.Contains("moneyLabel  text \"" + price + "\"", Run("wait 1.1", "click " + row, "show Customization/upgradeButton"));
	}

	[Fact]
	public void Preview_IsUndoneWhenTheShopCloses_AndTheCameraMovesThereAndBack()
	{
		Build("paint");
		// The paint camera is still off after 0.5 s. After a row is clicked it is on, and the
		// garage's mechanic button is hidden.
		Assert.Contains("PaintCamera  Camera (off)", Run("wait 0.5", "show PaintCamera"));
		Assert.Contains("paint  sprite Color_Yellow", Run("wait 0.6", "click Paint4", "show GarageCar"));
		Assert.True(GameObject.Find("PaintCamera").camera.enabled);
		Assert.Null(GameObject.Find("mechanicButton"));

		// Closing the shop and moving back to Main Camera must restore the car's own white paint
		// and the mechanic button.
		GameObject.Find("PaintShop").SetActive(false);
		GameObject.Find("GarageCameraManager").GetComponent<GarageCameraManager>().SwitchToCamera("Main Camera", 1f, CameraTransitionType.Moving);
		Assert.Contains("paint  sprite Color_White", Run("wait 1.1", "show GarageCar"));
		Assert.True(GameObject.Find("Main Camera").camera.enabled);
		Assert.NotNull(GameObject.Find("mechanicButton"));
	}
}
