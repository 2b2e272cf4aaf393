/*
 * Shows one car in the car market and handles buying it. Setup fills the icon, using an atlas
 * chosen from the item level through the manager's tier atlas names, then the name, CPI, speed and
 * acceleration sliders, and a price in gold or money, or "Buy" for in-app cars, plus an
 * owned-count badge. Buy refuses cars above the next open tier, sends in-app cars to a login
 * prompt or BuyFromInApp, and otherwise calls the base purchase, starting a wait timer and raising
 * the owned count on success. The manager field must be set before Setup, as
 * MarketCarManager.ShowCars does.
 */
using UnityEngine;
using System;
using static TelvabexProfile.ProfileV0.Market;
using TelvabexProfile;

public class MarketCarItem : MarketItemBehav
{
    public UITextureDynamic Icon;
    public UITextureDynamic PriceIcon;
    public UILabel Name;
    public UILabel CPI;
    public UILabel Price;
    public UILabel OldPrice;
    public UILabel Discount;
    public UISlider TopSpeed;
    public UISlider Acceleration;
    public MarketCarManager manager;
    public string CarKey;
    public int Tier;
    public GameObject DiscountObject;

    public int PageIndex;
    
    void Awake()
    {
        // Hidden at start; nothing in this class shows it again.
        DiscountObject.SetActive(false);

        if (PriceIcon == null)
        {
            // If no price icon was assigned, it falls back to a child named "priceIcon".
            PriceIcon = utiles.findChildByName<UITextureDynamic>(this, "priceIcon"); 
        }
    }
    
	void Start () 
    {
	}

    public void Setup(Item item)
    {
        base.Setup(item);

        Icon.File = "Market/car_store/" + item.Icon;

        string atlas = string.Empty;

        // Levels 1 to 6 pick the matching tier atlas; any other level falls back to the tier 1
        // atlas.
        switch (item.Level)
        {
            case 1:
                atlas = manager.Tier1CarAtlas;
                break;
            case 2:
                atlas = manager.Tier2CarAtlas;
                break;
            case 3:
                atlas = manager.Tier3CarAtlas;
                break;
            case 4:
                atlas = manager.Tier4CarAtlas;
                break;
            case 5:
                atlas = manager.Tier5CarAtlas;
                break;
            case 6:
                atlas = manager.Tier6CarAtlas;
                break;
            default: atlas = manager.Tier1CarAtlas; break;
        }

        string pathAtlas = "theme1/" + QualityManager.gui_theme_reselution + "/" + atlas;

        UIAtlas loadedAtlas = Resources.Load(pathAtlas, typeof(UIAtlas)) as UIAtlas;
        // If the load returns null, the icon keeps the atlas it already had.
        if (loadedAtlas != null)
        {
            Icon.atlas = loadedAtlas;
        }

        Icon.enabled = true;

        CarKey = item.Key;

		Tier = item.Level;
			
        if (Name != null)
        {
            Name.text = item.Name;
        }

        // Rounded to two decimals, so a CPI of 4.567 shows as 4.57.
        CPI.text = "CPI_s : " + Math.Round(item.CPI, 2) + "s_";

        // Stats are divided by 100 to fit the slider's 0 to 1 range, so a TopSpeed of 85 gives
        // 0.85.
        TopSpeed.sliderValue = ((CarV0)item.Data).TopSpeed / 100f;
        Acceleration.sliderValue = ((CarV0)item.Data).Acceleration / 100f;

        // With their colliders off, the sliders only display values and cannot be dragged.
        TopSpeed.collider.enabled = false;
        Acceleration.collider.enabled = false;

        PriceIcon.enabled = true;
        
        // A gold price takes precedence whenever it is above 0. N0 adds group separators and no
        // decimals, so 12500 becomes "12,500" in an English culture.
        if (item.Gold > 0)
        {
            Price.text = item.Gold.ToString("N0");
            PriceIcon.File = "Generic/gold_icon";
        }
        else
        {
            Price.text = item.Price.ToString("N0");
            PriceIcon.File = "Generic/money_icon";
        }

        CarV0 car = (CarV0)item.Data;
        // In-app cars replace the price with "Buy" and hide the currency icon.
        if (car != null && car.BuyFromInApp)
        {
            Price.text = "Buy";
            PriceIcon.enabled = false;
        }

        frequencyCount = WizardManager.Current.Profile.GetCarFrequency(item.Key);
        // The badge is updated only for a count above 0, so a count of 0 leaves it as it was.
        if (frequencyCount > 0 && Frequency != null)
        {
            utiles.findChildByName<UILabelDynamic>(Frequency, "count").TextKey = "Owned x_s" + frequencyCount.ToString() + "s_";
            Frequency.SetActive(true);
        }
    }

    private void Buy()
    {
        // The next open tier is one past the last unlocked hood. With hood 2 unlocked, tier 3 is
        // open; a level 4 car is one tier ahead and level 5 is two ahead.
        int lastOpenTier = WizardManager.Current.Profile.GetLastUnlockedHood() + 1;
        if (MyItem.Level > lastOpenTier)
        {
            int tiersAhead = MyItem.Level - lastOpenTier;

            if (tiersAhead == 1)
            {
                // The unlock dialog appears only if a product exists for this level. If none is
                // found, nothing is shown and the purchase still stops.
                GoogleSkuInfo skuInfo = GoogleInAppManager.GetProductByID("Unlock_Next_Hood_" + MyItem.Level);
                if (skuInfo != null)
                {
                    GuiManager.ShowMessageTwoButtons("Generic/dialogues/pr_manager", base.gameObject, "Season Unlock", "Complete previous hood or unlock immediately with a season unlock", "skip", "Unlock", string.Empty, "InApp", string.Empty);
                }
            }
            else
            {
                GuiManager.ShowOKMessage(this.gameObject, "Season Unlock", "Generic/dialogues/pr_manager", "Unlock the previous season first!", "Ok", string.Empty, string.Empty, string.Empty);    
            }
            return;
        }

        CarV0 carData = (CarV0)MyItem.Data;
        if (carData.BuyFromInApp)
        {
            // A profile whose name equals Config.InstanceID counts as not logged in, so the user
            // gets the login prompt instead of a purchase.
            if (WizardManager.Current.Profile.Name == Config.InstanceID)
            {
                string msg = "You can not purchase without login to Game Center. This will help secure your progress and in-app purchases.";

                msg = "You can not purchase without login to Google Play. This will help secure your progress and in-app purchases.";

                GuiManager.ShowMessageTwoButtons2("Login", msg, "OK", "Cancel", onLogin, onCancel, "Generic/dialogues/pr_manager");
            }
            else
            {
                BuyFromInApp();
            }
            return;
        }

        // The timer is started and the owned count raised only when the base purchase reports
        // success.
        if (base.Buy())
        {
            startTimer = true;
            ExpAt = DateTime.UtcNow.AddMinutes(MyItem.WaitingTime);
            frequencyCount++;
            if (frequencyCount > 0 && Frequency != null)
            {
                utiles.findChildByName<UILabelDynamic>(Frequency, "count").TextKey = "Owned x_s" + frequencyCount.ToString() + "s_";
                Frequency.SetActive(true);
            }
        }
    }

    void onLogin(Action self, object data)
    {
        // Destroys the dialog's root object before opening the login screen.
        Destroy(self.transform.root.gameObject);
        GCManager2.ShowLogin();
    }

    void onCancel(Action self, object data)
    {
        Destroy(self.transform.root.gameObject);
    }

    /// <summary>
    /// Named to match the "InApp" callback given to the two-button dialog. It closes the dialog and
    /// asks an ancestor, such as MarketCarManager, to handle the hood unlock.
    /// </summary>
    private void InApp()
    {
        GuiManager.DestroyMessageTwoButtons();
        base.gameObject.SendMessageUpwards("HandleBuyUnlockHoodOnClicked");
    }
}
