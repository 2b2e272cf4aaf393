/*
 * Drives the garage mechanic screen: opening it from mechanicButton, switching tabs, buying and
 * equipping suspension, the driver board's bars, the info panels and the race button. Checks read
 * the dumped tree, the saved profile and a few components directly. Wiz and Car both read the
 * current wizard's profile. Tests that edit the profile before Build call Wiz.Save first.
 */
using TelvabexProfile;
using UnityEngine;
using Xunit;

/// <summary>
/// The garage's mechanic screen, its suspension panel, the driver panel and board, and the info panels,
/// hosted through the Player's mechanic screen.
/// </summary>
public class MechanicTests : WorldTest
{
	static Wizard Wiz
	{
		get { return WizardManager.Current; }
	}

	static CarV0 Car
	{
		get { return Wiz.Profile.Garage.Cars[0]; }
	}

	static T Get<T>(string name) where T : Component
	{
		// Looks under the mechanic object first and falls back to a scene-wide search by name. If
		// neither finds the object, GameObject.Find returns null and GetComponent throws.
		return utiles.findChildByName<T>(GameObject.Find("mechanic"), name) ?? GameObject.Find(name).GetComponent<T>();
	}

	[Fact]
	public void Mechanic_OpensOnUpgrade_TabsShowOnlyTheirAnchor_CloseReturnsToMainCamera()
	{
		Build("mechanic");
		string shown = Run("click mechanicButton", "wait 0.6", "show");
		Assert.Contains("AnchorCenterTable(Upgrade)", shown);
		// While the panel is open, the garage widgets such as badges and the clan widget are
		// hidden.
		Assert.DoesNotContain("mechanicButton", shown);
		Assert.DoesNotContain("badges", shown);
		Assert.DoesNotContain("clanWidget", shown);
		// Each entry is "tab:anchor". Clicking the tab's button must leave exactly one Anchor
		// under mechanicPanel, and it must be the named one.
		foreach (string tab in new[] { "tune:AnchorCenterTable(Tuning)", "plate:AnchorBottomTable(NumberPlate)", "customize:AnchorBottomTable(Customize)" })
		{
			shown = Run("click " + tab.Split(':')[0] + "Button", "show mechanicPanel");
			Assert.Equal(1, Count(shown, "Anchor"));
			Assert.Contains(tab.Split(':')[1], shown);
		}

		// Closing must hand the view back to Main Camera and bring back every garage widget,
		// including badges followed directly by chat.
		shown = Run("click closeButton", "wait 0.2", "show");
		Assert.Equal("Main Camera", ((GarageCameraManager)Object.FindObjectOfType(typeof(GarageCameraManager))).currentCamera);
		Assert.Contains("  mechanicButton", shown);
		Assert.Contains("  driverButton", shown);
		Assert.Contains("  badges\n  chat", shown);
		Assert.Contains("clanWidget", shown);
		Assert.DoesNotContain("mechanicPanel", shown);
	}

	[Theory]
	[InlineData("Premium_Coupe_1")]
	[InlineData("Boss_Coupe")]
	[InlineData("Police_Coupe")]
	public void SpecialCar_RefusesToOpenAndGivesCameraRotationBack(string key)
	{
		// Keys with the Premium_, Boss_ or Police_ prefix each take the refusal path. Camera
		// rotation must be enabled again so the garage stays usable.
		Car.Key = key;
		Wiz.Save();
		Build("mechanic");
		string shown = Run("click mechanicButton", "show");
		Assert.Contains("Cannot upgrade special cars", shown);
		Assert.DoesNotContain("mechanicPanel", shown);
		Assert.True(((CameraRotate)Object.FindObjectOfType(typeof(CameraRotate))).enabled);
	}

	[Fact]
	public void NoPrimaryCar_StaysClosed()
	{
		// A primary car of -1 means no car is selected. The click then opens nothing and shows no
		// message either.
		Wiz.Profile.Garage.PrimaryCar = -1;
		Wiz.Save();
		Build("mechanic");
		string shown = Run("click mechanicButton", "show");
		Assert.DoesNotContain("mechanicPanel", shown);
		Assert.DoesNotContain("OKMessage", shown);
	}

	[Fact]
	public void Suspension_NextBuyEquip_PaysLightsOneMoreSlotAndCountsTheUpgrade_StopsAtTheEnds_ANewRunKeepsIt()
	{
		Build("mechanic");
		string shown = Run("click mechanicButton", "profile");
		// No upgrade achievement is recorded before anything is bought.
		Assert.DoesNotContain("UpgradeTelvabex", shown);
		// nextButton moves to the second item, and buying and equipping it lights two slots and
		// counts one of three upgrades.
		shown = Run("click nextButton", "click buyButton", "click equipButton", "show suspension", "profile");
		Assert.Contains("money 23000", shown);
		Assert.Equal(2, Count(shown, "slot_lit"));
		Assert.Contains("suspension Susp_Coupe_2 (equipped)", shown);
		Assert.Contains("achievement UpgradeTelvabex 1/3", shown);

		shown = Run("click buyButton", "show suspension");
		Assert.Contains("nameLabel  text \"\"", shown);
		// From index 1, two next clicks stop at index 2, so next doesn't run past the last of
		// three items. Equipping that unowned item leaves PrimaryWheel at 1.
		Run("click nextButton", "click nextButton", "click equipButton");
		Assert.Equal(2, Get<SuspensionItemInfo>("suspension").currentIndex);
		Assert.Equal(1, Car.PrimaryWheel);
		// Three prev clicks from index 2 stop at 0 rather than going negative.
		Run("click prevButton", "click prevButton", "click prevButton");
		Assert.Equal(0, Get<SuspensionItemInfo>("suspension").currentIndex);

		// Rebuilding the screen must show the equipped suspension, its two lit slots and the
		// achievement count again from saved state.
		Build("mechanic");
		shown = Run("click mechanicButton", "show suspension", "profile");
		Assert.Contains("suspension Susp_Coupe_2 (equipped)", shown);
		Assert.Equal(2, Count(shown, "slot_lit"));
		Assert.Contains("achievement UpgradeTelvabex 1/3", shown);
	}

	[Fact]
	public void Suspension_ItemsThatDoNotFitHideEverySlot_AndAnUnownedFirstItemIsNotEquipped()
	{
		// With no wheels owned and a primary index of 2, the first listed item is unowned.
		Car.Wheels.Clear();
		Car.PrimaryWheel = 2;
		Wiz.Save();
		Build("mechanic");
		// Three more suspension items are added after Build. With these, the item list holds items
		// that don't fit the car.
		for (int i = 4; i < 7; i++)
		{
			Wiz.Profile.MarketPlace.Items.Add(new ProfileV0.Market.Item { Key = "Susp_Coupe_" + i, Category = "Suspension", Model = "Coupe" });
		}
		SuspensionItemInfo susp = Get<SuspensionItemInfo>("suspension");
		string shown = Run("click mechanicButton", "show suspension");
		Assert.DoesNotContain("slot_", shown);
		Assert.Null(susp.currentItem);
		// An unowned first item is neither selected nor equipped, so the saved primary index is
		// kept.
		Assert.Equal(2, Car.PrimaryWheel);
	}

	[Fact]
	public void DriverPanel_TapOffItsNguiObjectsGivesControlBackToTheCamera()
	{
		Build("mechanic");
		CameraRotate rotate = ((CameraRotate)Object.FindObjectOfType(typeof(CameraRotate)));
		Assert.False(rotate.enabled);
		// A tap on the driver panel's own objects keeps rotation off. A tap on another NGUI
		// object, or on nothing, turns it back on.
		Run("tap driverPanel");
		Assert.False(rotate.enabled);
		Run("tap mechanicButton");
		Assert.True(rotate.enabled);
		rotate.enabled = false;
		Run("tap");
		Assert.True(rotate.enabled);
	}

	[Fact]
	public void DriverBoard_BarsAreTheStatOver100TimesLevel()
	{
		Wiz.Profile.Garage.Drivers[0].level = 2;
		Wiz.Save();
		Build("mechanic");
		string shown = Run("show driverBoard");
		// With level 2 the divisor is 200, so a power bar of 0.24 traces back to a stat of 48. The
		// slider tops out at 1.
		Assert.Contains("powerBar  slider 0.24\n  gripBar  slider 0.8\n  weightBar  slider 1\n", shown.Replace("\r", ""));
	}

	[Fact]
	public void InfoPanels_SendTheirFuncNameOnShow_TractionSkipsAMissingTarget()
	{
		Build("mechanic");
		// Opening the screen logs the activation three times, once for each info panel shown.
		Assert.Equal(3, Count(Run("click mechanicButton"), "Suspension activated"));
		// With the traction panel's target gone, reshowing the panels logs once fewer and must not
		// throw.
		Get<CarTractionInfo>("tractionInfo").target = null;
		string shown = Run("click tuneButton", "click upgradeButton");
		Assert.Equal(2, Count(shown, "Suspension activated"));
		Assert.DoesNotContain("Exception", shown);
	}

	[Fact]
	public void RaceButton_ClosesAndAsksForTheRace_WizardFollowsAppliedDiffsUntilDestroyed()
	{
		Build("mechanic");
		MechanicGUI mech = Get<MechanicGUI>("mechanic");
		// The race button closes the panel, which hides gui1, and asks the main GUI for the Race
		// screen.
		Run("click mechanicButton", "click raceButton");
		Assert.Equal("Race", TelvabexGUI.MainGui.LastScreen);
		Assert.False(mech.gui1.activeSelf);

		// ApplyDiff assigns the wizard back to a living MechanicGUI. After DestroyImmediate it no
		// longer does, so the field stays null.
		mech.wiz = null;
		Wiz.ApplyDiff("[]", true);
		Assert.Same(Wiz, mech.wiz);
		Object.DestroyImmediate(mech.gameObject);
		mech.wiz = null;
		Wiz.ApplyDiff("[]", true);
		Assert.Null(mech.wiz);
	}
}
