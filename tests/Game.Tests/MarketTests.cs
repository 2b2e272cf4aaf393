/*
 * Builds the market or bundles screen, clicks tiers, pages and cars, and checks both the dumped
 * tree and the profile: money, owned cars and the last unlocked hood. Two tests switch paid in-app
 * results on partway through with SetPaidForTest, so they see the unpaid path first and the paid
 * one after. Tier n counts as unlocked once LastUnlockedHood reaches n-1. For example, hood 1
 * clears the Tier2 lock, and hood 5 opens Tier6.
 */
using System.Linq;
using TelvabexProfile;
using Xunit;

/// <summary>
/// The car market by tier and page with its hood unlocks, and the shields and bundles pages, hosted
/// through the Player's market and bundles screens.
/// </summary>
public class MarketTests : WorldTest
{

	[Fact]
	public void Market_ListsTierByCpiAcrossPages_BuysAffordableCar_RefusesOneBeyondMoney()
	{
		Build("market");
		string shown = Run("show Table");
		// Takes the quoted text of every Name label in dump order, so the array gives the listing
		// order across both pages.
		string[] names = shown.Split('\n').Where(l => l.Contains("Name  label")).Select(l => l.Split('"')[1]).ToArray();
		Assert.Equal(new[] { "Coupe Lite", "Coupe I", "Muscle Lite", "Muscle I", "Roadster Street", "Roadster I", "Coupe R" }, names);
		Assert.Contains("Page2\n    Car1\n      Icon  texture Market/car_store/coupe_r", shown);
		Assert.Contains("Price  label \"40\"\n      priceIcon  texture Generic/gold_icon", shown);

		// Car4 on Page1 is the fourth name, Muscle I. It joins the garage as car 1, and 17000
		// money is left.
		shown = Run("click Page1/Car4", "show Page1/Car4", "profile");
		Assert.Contains("count  text \"Owned x1\"", shown);
		Assert.Contains("money 17000", shown);
		Assert.Contains("car 1 Car_Muscle_1", shown);

		shown = Run("click Page2/Car1", "show TwoButtonsMessage/Title", "profile");
		Assert.Contains("label \"No Money!\"", shown);
		// Two cars are the starting car plus Muscle I, so the refused Coupe R added nothing.
		Assert.Equal(2, Profile.Garage.Cars.Count);
	}

	[Fact]
	public void NextTier_OffersUnlockThatStaysLockedUnpaid_PaidUnlocksIt_FurtherTierSaysUnlockPrevious()
	{
		Build("market");
		// The first BuyUnlockHood click runs while in-app purchases still report unpaid, so the
		// hood must stay locked.
		string shown = Run("click Tier2", "show UnlockHoodPopup", "click BuyUnlockHood", "show Tier2");
		Assert.Contains("season unlock\"\n  BuyUnlockHood\n    label  label \"Buy\"", shown);
		Assert.Contains("Unlock_Next_Hood_2: not paid", shown);
		Assert.Contains("lock  texture Generic/lock", shown);
		Assert.Equal(0, Profile.LastUnlockedHood);

		GoogleInAppManager.SetPaidForTest(true);
		shown = Run("click BuyUnlockHood", "show Tier2", "show market");
		Assert.Equal(1, Profile.LastUnlockedHood);
		// Only the 20 characters after Tier2 are checked, so locks still shown on later tiers
		// don't fail the test.
		Assert.DoesNotContain("lock", shown.Substring(shown.IndexOf("Tier2"), 20));
		Assert.DoesNotContain("UnlockHoodPopup", shown);

		// Tier4 is more than one past the unlocked hood 1, so only the message appears and no buy
		// button is offered.
		shown = Run("click Tier4", "show UnlockHoodPopup");
		Assert.Contains("label  label \"Unlock the previous hood first!\"", shown);
		Assert.DoesNotContain("BuyUnlockHood", shown);
	}

	[Fact]
	public void InAppBuys_AskToLogInWhenNotLoggedIn()
	{
		Build("market");
		// A profile whose name equals the instance ID takes the not-logged-in path here. The
		// purchase is replaced by a sign-in request.
		Profile.Name = Config.InstanceID;
		string shown = Run("click Tier2", "click BuyUnlockHood", "show TwoButtonsMessage/Title", "click Button1");
		Assert.Contains("label \"Login\"", shown);
		Assert.Contains("Sign-in requested", shown);
		Assert.DoesNotContain("In-app purchase", shown);
	}

	[Fact]
	public void CarOfLockedTier_OneAheadOffersSeasonUnlock_FurtherSaysUnlockPreviousSeason()
	{
		Build("market");
		// Tier2 is one tier ahead of hood 0, so a locked car there offers the season unlock.
		// Button2 accepts it, and the unpaid purchase is then logged.
		string shown = Run("click Tier2", "click Page1/Car1", "show TwoButtonsMessage/Title", "click Button2");
		Assert.Contains("label \"Season Unlock\"", shown);
		Assert.Contains("Unlock_Next_Hood_2: not paid", shown);

		// Tier3 is two ahead of hood 0, so only the OK message is shown and no car is bought.
		shown = Run("click Tier3", "click Page1/Car1", "show OKMessage/Message");
		Assert.Contains("Unlock the previous season first!", shown);
		Assert.Single(Profile.Garage.Cars);
	}

	[Fact]
	public void InAppCar_ShowsBuy_IsGivenOnlyWhenPaid()
	{
		Build("market");
		// Hood 5 unlocks Tier6, so Car3 there is offered as an in-app car, not blocked by a lock.
		Profile.LastUnlockedHood = 5;
		string shown = Run("click Tier6", "show Page1/Car3", "click Page1/Car3");
		Assert.Contains("Price  label \"Buy\"\n  priceIcon  texture Generic/money_icon (off)", shown);
		Assert.Contains("Premium_Roadster_6: not paid", shown);
		Assert.Single(Profile.Garage.Cars);

		GoogleInAppManager.SetPaidForTest(true);
		Run("click Page1/Car3");
		// The in-app car is appended as index 1 without touching money, which stays at 25000.
		Assert.Equal("Premium_Roadster_6", Profile.Garage.Cars[1].Key);
		Assert.Equal(25000, Profile.Money);
	}

	[Fact]
	public void SelectedCar_OpensItsTierAndPage()
	{
		Build("market");
		// Car_Coupe_R sits on Page2, so CurrentPage 1 is that page counted from zero. Clicking
		// Tier3 first makes sure the message switches tier itself.
		Run("click Tier3", "send market SelectedCar Car_Coupe_R");
		Assert.Equal(1, Player.Find("PageButtons").GetComponent<PageButtons>().CurrentPage);
		Assert.DoesNotContain("UnlockHoodPopup", Run("show market"));
	}

	[Fact]
	public void Bundles_ShowShieldsThenBundlesOfTwoOrMoreCarsInPages_ReloadDoesNotDuplicate()
	{
		Build("bundles");
		// BundlesTab is clicked twice so the reload path runs, and the list must still hold each
		// item once.
		string shown = Run("click BundlesTab", "click BundlesTab", "wait 1", "show shop/Table");
		// Keeps lines with exactly four leading spaces, which are the items directly under each
		// page, each prefixed by its index.
		string[] items = shown.Split('\n').Where(l => l.StartsWith("    ") && !l.StartsWith("     ")).Select(l => l.Trim()).ToArray();
		Assert.Equal(new[] { "0Garage shield, 1 day", "1Garage shield, 1 week", "2Garage shield, 1 hour", "3Garage shield, 1 month",
			"4Muscle pack", "5Duo pack", "6Trio pack" }, items);
		Assert.Contains("  Page2\n    6Trio pack\n      Name  label \"Trio pack\"\n      Price  label \"150\"\n      scrollFocus", shown);
		Assert.Contains("PageButtons\n    Page1\n    Page2", Run("show shop"));
	}
}
