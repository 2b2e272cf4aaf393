/*
 * Covers number plates on three screens: fitting owned plates, buying plates suggested for typed
 * text and a country, and buying unique plates from the shop. The custom and shop tests call
 * StartServer first because those screens talk to the profile server. Assertions read Garage, the
 * current wizard's garage, so they see the plates and money that the screens write back.
 */
using System.Collections.Generic;
using System.Net.Http;
using TelvabexProfile;
using UnityEngine;
using Xunit;

/// <summary>
/// Number plates: fitting and taking off owned plates (plates), custom plates suggested and bought from the
/// profile server (plates-custom), and the shop's unique plates (plates-shop).
/// </summary>
public class PlateTests : WorldTest
{
	static GarageV0 Garage
	{
		get { return WizardManager.Current.Profile.Garage; }
	}

	[Fact]
	public void Plates_ClickFitsThePlateAndTheResetRowTakesItOff()
	{
		Build("plates");
		// Clicking the z9 row leaves the car without a plate, and no reset row is shown while
		// nothing is fitted.
		Run("wait 0.1", "click ApplyList/z9");
		Assert.Equal("", Garage.Cars[0].NumberPlate);
		Assert.DoesNotContain("ResetButton", Run("show apply"));

		// Fitting US_RACER1 shows it against car 0 in the profile and plays the row's assign
		// animation.
		Assert.Contains("* car 0 Car_Coupe_1  plate US_RACER1", Run("click ApplyList/US_RACER1", "profile"));
		Assert.True(Player.Find("ApplyList/US_RACER1").animation.IsPlaying("assign"));
		Assert.Contains("ResetButton", Run("show apply"));
		Run("click ResetButton");
		Assert.Equal("", Garage.Cars[0].NumberPlate);
	}

	[Fact]
	public void Plates_APlateOfACountryWithNoStyleOfItsOwnIsListedAndFits()
	{
		Garage.NumberPlates.Add("JP_RACER1");
		WizardManager.Current.Save();
		Build("plates");
		// The plate appears twice in the plates dump, and clicking it in ManageList fits it,
		// though JP has no plate style of its own.
		Assert.Equal(2, Count(Run("wait 0.1", "show plates"), "JP_RACER1"));
		Run("click ManageList/JP_RACER1");
		Assert.Equal("JP_RACER1", Garage.Cars[0].NumberPlate);
	}

	[Fact]
	public void Equip_TakesThePlateOffAnotherCarWithAWarning_AndTheNextActivateClosesTheBuyDialog()
	{
		// A second car already carries US_ABC, so fitting it on car 0 must take it off car 1 and
		// warn.
		Garage.Cars.Add(new CarV0 { Key = "Car_2", NumberPlate = "US_ABC" });
		Garage.NumberPlates.Add("US_ABC");
		WizardManager.Current.Save();
		Build("plates");
		string shown = Run("wait 0.1", "click ManageList/US_ABC", "show OKMessage");
		Assert.Contains("Number was removed from previous car.", shown);
		Assert.Equal(new[] { "US_ABC", "" }, new[] { Garage.Cars[0].NumberPlate, Garage.Cars[1].NumberPlate });

		Run("click ManageBuyButton");
		Assert.NotNull(GameObject.Find("ManageNumberPlates(Clone)/Input"));
		// An Activate message sent to the manage screen closes the open buy dialog, whose Input
		// field disappears.
		Run("send manage Activate");
		Assert.Null(GameObject.Find("ManageNumberPlates(Clone)/Input"));
	}

	[Fact]
	public void Custom_SuggestsForTextAndCountry_AndAConfirmedBuyPaysAndRefreshes()
	{
		StartServer();
		Build("plates-custom");
		// Typing "speed" and choosing DE suggests DE_SPEED7, and no US plates are listed.
		string shown = Run("type Input speed", "wait 0.1", "click Countries/DE_", "wait 0.1", "show Suggested");
		Assert.Contains("DE_SPEED7\n", shown);
		Assert.DoesNotContain("US_", shown);

		Assert.Contains("Buy numberplate for 2000", Run("click DE_SPEED7/BuyButton", "show TwoButtonsMessage"));
		// Button2 confirms the 2000 price, which leaves 25000 - 2000 = 23000.
		Assert.Contains("money 23000", Run("click TwoButtonsMessage/Button2", "wait 0.1", "profile"));
		Assert.Contains("DE_SPEED7", Garage.NumberPlates);
		Assert.DoesNotContain("DE_SPEED7\n", Run("show Suggested"));

		// An empty input with JP chosen still suggests JP_RACER1, and the log must hold no
		// "couldn't be called" line.
		Assert.Contains("JP_RACER1\n", Run("type Input", "wait 0.1", "click Countries/JP_", "wait 1", "show Suggested"));
		Assert.DoesNotContain(Debug.Lines, l => l.Contains("couldn't be called"));
	}

	[Fact]
	public void Custom_NoMoneyDialog_AndABuyWaitsForTheRevisionLockBehindTheLoading()
	{
		StartServer();
		Build("plates-custom");
		WizardManager.Current.Profile.Money = 100;
		Assert.Contains("No Money!", Run("wait 0.1", "click US_TELVABEXGARAGE7/BuyButton", "show TwoButtonsMessage"));

		// Button2 on the No Money dialog requests the Market screen.
		Assert.Contains("Screen requested: Market", Run("click TwoButtonsMessage/Button2"));

		WizardManager.Current.Profile.Money = 1000;
		// The first dialog is cancelled with Button1, then the buy is opened again so the confirm
		// below starts a fresh purchase.
		Run("click US_TELVABEXGARAGE7/BuyButton", "click TwoButtonsMessage/Button1", "click US_TELVABEXGARAGE7/BuyButton");
		// A revision lock of 5 holds the buy behind the loading popup, so money stays 1000 until
		// the lock is released.
		WizardManager.Current.LastDiffRevisionLock = 5;
		string shown = Run("click TwoButtonsMessage/Button2", "wait 2", "show");
		Assert.Contains("Loading\n", shown);
		Assert.Contains("label \"Please wait\"", shown);
		Assert.Equal(1000, WizardManager.Current.Profile.Money);

		// Releasing the lock with -1 lets the held buy finish: 1000 - 500 = 500, and no popup is
		// left open.
		WizardManager.Current.LastDiffRevisionLock = -1;
		shown = Run("wait 1.1", "show");
		Assert.DoesNotContain("Loading\n", shown);
		Assert.DoesNotContain("PopupMessage", shown);
		Assert.Equal(500, WizardManager.Current.Profile.Money);
		Assert.Equal(-1, WizardManager.Current.LastDiffRevisionLock);
	}

	[Fact]
	public void Shop_ShowsPlatesInPages_ABoughtOneLeavesTheListAndJoinsTheProfile()
	{
		StartServer();
		Build("plates-shop");
		string shown = Run("wait 1", "show Table");
		// Page1 holds six plate items, and DE_BLITZ spills over onto Page2.
		Assert.Equal(6, Count(shown.Substring(0, shown.IndexOf("Page2")), "PlateItem"));
		Assert.Contains("DE_BLITZ", shown.Substring(shown.IndexOf("Page2")));

		// Clicking the parent of the plate's object buys it: 25000 - 5000 = 20000, and the plate
		// is added after US_RACER1.
		shown = Run("click US_BOSS/..", "wait 1", "show Table", "profile");
		// Only the table part before the profile's player line is searched, since the profile now
		// lists the plate.
		Assert.DoesNotContain("US_BOSS", shown.Substring(0, shown.IndexOf("player")));
		Assert.Contains("money 20000", shown);
		Assert.Contains("plates US_RACER1, US_BOSS", shown);
	}

	[Fact]
	public void Shop_APlateSoldMeanwhileChangesNothing_AndAlertSellPopupConfirmsABuy()
	{
		StartServer();
		Build("plates-shop");
		Run("wait 1");
		// Sells GB_007 straight through the server's BuyNumber endpoint, so the client's list
		// still shows a plate that is already gone.
		new HttpClient().PostAsync(Config.ProfileServerUrl + "/Api/BuyNumber", new FormUrlEncodedContent(new Dictionary<string, string>
			{ { "name", "Ana" }, { "number", "GB_007" }, { "diff", "[]" } })).Wait();
		string shown = Run("click GB_007/..", "wait 1", "show Table");
		Assert.Contains("GB_007", shown);
		Assert.Equal(new[] { "US_RACER1" }, Garage.NumberPlates);
		Assert.Equal(25000, WizardManager.Current.Profile.Money);

		// The message argument joins the plate and its price with a dash. Button2 below confirms
		// the buy.
		Assert.Contains("Buy the plate US_ACE for 8000?", Run("send shop OnNumberPlateClicked US_ACE-8000", "show TwoButtonsMessage"));
		Run("click TwoButtonsMessage/Button2", "wait 1");
		Assert.Equal(new[] { "US_RACER1", "US_ACE" }, Garage.NumberPlates);
		Assert.DoesNotContain("US_ACE", Run("show Table"));
	}
}
