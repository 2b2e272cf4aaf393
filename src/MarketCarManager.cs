/*
 * Runs the car market screen: tier tabs, a fixed set of prebuilt page objects and an unlock-hood
 * popup. Awake sets the page size, tags each tier tab with its index and subscribes to tab clicks
 * and the profile's OnBuyHood event. OnEnable unlocks tabs up to the last unlocked hood and
 * selects a tab again, which leads to ShowCars. ShowCars resets every car slot, loads the tier's
 * regular and premium cars, sorts them by CPI and then price, and fills the page children in that
 * order. SelectedCar moves to a given car's tier tab and page.
 */
using UnityEngine;
using System.Collections.Generic;
using TelvabexProfile;
using static TelvabexProfile.ProfileV0.Market;

public class MarketCarManager : MarketManager
{
    public GameObject[] Pages; 

    public GameObject UnlockHoodPopup;

    public Action BuyUnlockHood;

    /// <summary>
    /// Tab indices start at 0 and stand for marketplace tier index + 1.
    /// </summary>
    public Action[] Tiers;

    /// <summary>
    /// MarketCarItem.Setup reads these names, picking one by the item's level.
    /// </summary>
    public string Tier1CarAtlas = "Market_cars";

    public string Tier2CarAtlas = "Market_cars";

    public string Tier3CarAtlas = "Market_cars";

    public string Tier4CarAtlas = "Market_cars";

    public string Tier5CarAtlas = "Market_cars";

    public string Tier6CarAtlas = "Market_cars";

    void Awake()
    {
        // 6 cars per page, or 2 in scenes whose name contains "_IPhone".
        MaxItemsInPage = 6;

        if (Application.loadedLevelName.Contains("_IPhone"))
        {
            MaxItemsInPage = 2;
        }

        for (int i = 0; i < Tiers.Length; i++)
        {
            // The index is stored as a boxed int, which HandleTiersOnClicked casts back.
            Tiers[i].Data = i;
            Tiers[i].OnClicked += new Action.OnClickedHandler(HandleTiersOnClicked);
        }
        
        BuyUnlockHood.OnClicked += new Action.OnClickedHandler(HandleBuyUnlockHoodOnClicked);

        // Removed again in OnDestroy, unless the application is quitting.
        WizardManager.Current.Profile.OnBuyHood += new ProfileV0.OnEventHandler(OnBuyHoodCallBack);
    }

	void Start () 
    {
        StartManager();
	}
	
    void OnEnable()
    {
        int lastUnlockedHood = WizardManager.Current.Profile.LastUnlockedHood;
        Debug.Log("Market Tier : Last Unlocked hood : " + lastUnlockedHood);
        // Hides the lock icon on tabs 0 through lastUnlockedHood inclusive, so a value of 2
        // unlocks the first three tabs. Indices past the end of Tiers are skipped, and locks are
        // never shown again here.
        for (int i = 0; i <= lastUnlockedHood; i++)
        {
            if (i < Tiers.Length)
            {
                utiles.findChildByName<UITextureDynamic>(Tiers[i], "lock").gameObject.SetActive(false);
            }
        }

        // Clicking the tab again rebuilds its cars. On the first enable Tiers[0] is chosen, so
        // Tiers must not be empty.
        if (lastSelectedTier != null)
        {
            lastSelectedTier.OnClick();
        }
        else
        {
            Tiers[0].OnClick();
        }
    }

    void OnDestroy()
    {
        if (!WizardManager.ApplicationIsQuiting)
        {
            WizardManager.Current.Profile.OnBuyHood -= new ProfileV0.OnEventHandler(OnBuyHoodCallBack);
        }
    }

    /// <summary>
    /// Parameterless overload that MarketCarItem.InApp reaches through SendMessageUpwards.
    /// </summary>
    private void HandleBuyUnlockHoodOnClicked()
    {
        HandleBuyUnlockHoodOnClicked(null, null);
    }

    void onLogin(Action self, object data)
    {
        Destroy(self.transform.root.gameObject);
        GCManager2.ShowLogin();
    }

    void onCancel(Action self, object data)
    {
        Destroy(self.transform.root.gameObject);
    }

    void HandleBuyUnlockHoodOnClicked(Action self, object data)
    {
        if (WizardManager.Current.Profile.Name == Config.InstanceID)
        {
            string msg = "You can not purchase without login to Game Center. This will help secure your progress and in-app purchases.";

            msg = "You can not purchase without login to Google Play. This will help secure your progress and in-app purchases.";

            GuiManager.ShowMessageTwoButtons2("Login", msg, "OK", "Cancel", onLogin, onCancel, "Generic/dialogues/pr_manager");
            return;
        }

        // currentTier holds the 0-based index of the tab clicked last.
        TelvabexGUI.MainGui.buyHoodClicked(TelvabexGUI.MainGui.buyHoodButton, currentTier);
    }

    private Action lastSelectedTier;

    private int currentTier;

    /// <summary>
    /// Cars are always shown for the clicked tab. After that, the popup is set up only when the tab
    /// is beyond the last unlocked hood.
    /// </summary>
    void HandleTiersOnClicked(Action self, object data)
    {
        lastSelectedTier = self;

        int tier = (int)data;
        currentTier = tier;
        ShowCars(tier);
        UnlockHoodPopup.SetActive(false);

        // With hood 1 unlocked, tab 2 is one ahead and shows the popup with a Buy button; tab 3 is
        // two ahead and shows it without Buy.
        if (tier > WizardManager.Current.Profile.GetLastUnlockedHood())
        {
            int tiersAhead = tier - WizardManager.Current.Profile.GetLastUnlockedHood();

            if (tiersAhead == 1)
            {
                tier++;
                utiles.findChildByName<UILabel>(UnlockHoodPopup, "label").text = "Complete previous hood or unlock immediately with a season unlock";
                utiles.findChildByName<UILabel>(BuyUnlockHood, "label").text = "Buy";
                UnlockHoodPopup.SetActive(true);
                BuyUnlockHood.gameObject.SetActive(true);
            }
            else
            {
                UnlockHoodPopup.SetActive(true);
                utiles.findChildByName<UILabel>(UnlockHoodPopup, "label").text = "Unlock the previous hood first!";
                BuyUnlockHood.gameObject.SetActive(false);
            }            
        }        
    }

    public void ShowCars(int tier)
    {
        foreach (GameObject page in Pages)
        {
            // Every page child must carry a MarketCarItem. Each slot is hidden, its icon cleared
            // and its UITexture destroyed at once, so reused slots start empty.
            foreach (Transform child in page.transform)
            {
                child.gameObject.SetActive(false);
                MarketCarItem carItem = child.gameObject.GetComponent<MarketCarItem>();
                carItem.Icon.File = string.Empty;
                carItem.Icon.enabled = false;
                DestroyImmediate(carItem.Icon.gameObject.GetComponent<UITexture>(), true);

            }
            page.SetActive(false);
        }

        GameObject pagebuttons = utiles.findChildByName(this.gameObject, "PageButtons");
        PageButtons pb = pagebuttons.GetComponent<PageButtons>();

        // Every page button is hidden here; the loop below turns back on only those whose names
        // match a filled page.
        foreach (Transform child in pagebuttons.transform)
        {
            child.gameObject.SetActive(false);
        }

        ShowPurchased = true;

        // The marketplace counts tiers from 1, so tab index 0 loads tier 1, and premium cars are
        // added after the regular ones.
        ItemList = WizardManager.Current.Profile.MarketPlace.GetCarsFromTier(tier + 1);
        serverUtiles.AddRange<TelvabexProfile.ProfileV0.Market.Item>(ItemList, WizardManager.Current.Profile.MarketPlace.GetPremiumCarsOfTier(tier + 1));

        // Sorts by ascending CPI and breaks ties by price: CPI 5.1 at 9000 comes before CPI 5.1 at
        // 12000, and both come after CPI 4.8.
        ItemList.Sort
        (
                delegate(TelvabexProfile.ProfileV0.Market.Item x, TelvabexProfile.ProfileV0.Market.Item y)
                {
                    int cpiCompare = x.CPI.CompareTo(y.CPI);
                    int priceCompare = x.Price.CompareTo(y.Price);
                    if (cpiCompare == 0)
                    {
                        return priceCompare;
                    }
                    return cpiCompare;
                }
        );

        float pages = (float)ItemList.Count / (float)MaxItemsInPage;
        TotalPages = Mathf.CeilToInt(pages);

        pb.ResetPage();

        pb.SetupPages(TotalPages);
        
        for (int index = 0; index < TotalPages; index++)
        {
            // Only as many pages as exist in Pages are filled; any remaining cars are not shown
            // and an error is logged.
            if (index >= Pages.Length)
            {
                Debug.LogError("create more pages for cars!!");
                break;
            }

            GameObject page = Pages[index];
            page.SetActive(true);

            // Each page button is found by the same name as its page.
            var pbChild = utiles.findChildByName(pagebuttons, page.name);
            pbChild.SetActive(true);

            int childIndex = 0;
            for (int i = index * MaxItemsInPage; i < (index+1) * MaxItemsInPage; i ++)
            {
                if (i >= ItemList.Count)
                    break;

                // Slots are taken in child order, so each page needs at least MaxItemsInPage
                // children.
                GameObject car = page.transform.GetChild(childIndex).gameObject;
                car.SetActive(true);

                MarketCarItem carItem = car.GetComponent<MarketCarItem>();
                // The manager is assigned before Setup because Setup reads the tier atlas names
                // from it.
                carItem.manager = this;
                carItem.PageIndex = index;
                carItem.Setup(ItemList[i]);

                childIndex++;
            }
        }

        Table.Reposition();
    }

    void OnBuyHoodCallBack(object data)
    {
        Debug.Log("InApp Call Back Refresh Tier GUI: " + data.ToString());
        // Running OnEnable again refreshes the lock icons and selects the current tab again.
        OnEnable();
    }

    public void SelectedCar(string key)
    {
        Item item = WizardManager.Current.Profile.MarketPlace.GetItem(key);
        if (item == null)
        {
            Debug.Log("Item is null : " + key);
            return;
        }

        // The tab is found by name, so a level 3 car looks for a child named "Tier3".
        Action tierTab = utiles.findChildByName<Action>(this, "Tier" + item.Level);

        if (tierTab != null)
        {
            tierTab.OnClick();
        }

        int page = 0;
        // Runs after the tab click has rebuilt the pages, and finds only active items, which are
        // the ones ShowCars filled. If the key is not found, page stays 0.
        MarketCarItem[] marketItems = Table.GetComponentsInChildren<MarketCarItem>();
        foreach (MarketCarItem m in marketItems)
        {
            if (m != null && m.CarKey == key)
            {
                page = m.PageIndex;
                break;
            }
        }

        GameObject pagebuttons = utiles.findChildByName(this.gameObject, "PageButtons");
        if (pagebuttons != null)
        {
            PageButtons pb = pagebuttons.GetComponent<PageButtons>();
            if (pb != null)
            {
                // Needs Actions to have an entry for the car's page index.
                pb.Actions[page].GetComponent<Action>().OnClick();
            }
        }
    }
}
