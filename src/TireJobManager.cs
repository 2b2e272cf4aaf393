/*
 * Builds a scrollable list of every tire-colour market item and lets the player preview, buy, wait
 * for and equip those colours on the garage's primary car. Enabling the component runs Activate,
 * which starts the LoadItems coroutine to rebuild one button per item and then, through a delayed
 * Reposition, calls refresh; disabling it stops that coroutine. A button click reaches Select,
 * which equips an owned colour or shows a temporary preview of an unowned one. Upgrade buys the
 * selected colour, and a successful purchase opens a delivery dialog whose Wait and DeliverNow
 * callbacks either schedule a notification or pay gold to finish now. refresh and Update share
 * isUpgrading and lastItemBought: while any owned colour has a future DeliverAt the list is locked
 * and Update drives the countdown, then equips the newest colour once its time passes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using TelvabexProfile;

public class TireJobManager : MonoBehaviour {

    public UITable ItemList;
    public UIDraggableCamera DraggableCamera;
    public GameObject PaintJobButton;

    /// <summary>
    /// Every tire-colour item in the market, in list order; button i and the index string passed to
    /// OnTireColorItemClicked both refer to CurrentItems[i]. Set by LoadItems.
    /// </summary>
    List<ProfileV0.Market.Item> CurrentItems;

    bool isActivated = false;
    CarV0 theCar = null;
    [HideInInspector]
    public ProfileV0.Market.Item lastItemBought = null;
    /// <summary>
    /// True while any colour of the car has a future DeliverAt; it blocks clicks in
    /// OnTireColorItemClicked and lets Update run the countdown.
    /// </summary>
    bool isUpgrading = false;

    public CustomizationManager customisationManager = null;

    /// <summary>
    /// Index into CurrentItems of the clicked item, or -1 when nothing is selected; LoadItems
    /// resets it to -1 after each rebuild.
    /// </summary>
    int selectedItem = -1;
    bool ApplicationIsQuiting = false;

    void Awake()
    {
        // The list camera stays off until Reposition has laid out the buttons.
        DraggableCamera.gameObject.camera.enabled = false;
        DraggableCamera.gameObject.SendMessage("Clear", SendMessageOptions.DontRequireReceiver);

        theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];

        // Falls back to a scene search when the reference is not set in the Inspector.
        if (customisationManager == null)
        {
            customisationManager = (CustomizationManager)FindObjectOfType(typeof(CustomizationManager));
        }
    }

	void Start () {

	}

    void OnDestroy()
    {
    }

    void OnApplicationQuit()
    {
        ApplicationIsQuiting = true;
    }

    void onCarChanged()
    {
        // Clearing the flag first lets Activate pass its guard and reload the car and the list.
        if (isActivated)
        {
            isActivated = false;
            Activate();
        }
    }

    /// <summary>
    /// Repeated calls do nothing until DeActivate clears isActivated. StopAllCoroutines ends any
    /// LoadItems still running, so two rebuilds do not interleave.
    /// </summary>
    void Activate()
    {
        if (!isActivated)
        {
            isActivated = true;
            theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
            StopAllCoroutines();
            StartCoroutine(LoadItems());

            // The tire-colour changed event is raised with FirstTimeExecution true and reset right
            // after, so the flag is set only for handlers run inside this call.
            WizardManager.Current.Profile.FirstTimeExecution = true;
            WizardManager.Current.Profile.OnCarTireColorChangedFire(WizardManager.Current.Profile.Garage.PrimaryCar);
            WizardManager.Current.Profile.FirstTimeExecution = false;

            if (customisationManager != null)
            {
                if (customisationManager.gcm != null)
                {
                    customisationManager.gcm.SwitchToCamera("RimCamera", 1f, CameraTransitionType.Moving);
                }

            }
        }
    }

    void DeActivate()
    {
        // Stops a LoadItems that is still building buttons.
        StopAllCoroutines();

        isActivated = false;
        // The profile is touched only when WizardManager still has a current instance, since
        // OnDisable can also run while the scene is being torn down.
        if (WizardManager.HasCurrent)
        {
            WizardManager.Current.Profile.FirstTimeExecution = true;
            WizardManager.Current.Profile.OnCarTireColorChangedFire(WizardManager.Current.Profile.Garage.PrimaryCar);
            WizardManager.Current.Profile.FirstTimeExecution = false;
        }
    }

    void OnEnable()
    {
        Activate();
    }

    void OnDisable()
    {
        DeActivate();
    }

    IEnumerator LoadItems()
    {
        // Takes every item of the TireColor category, not just the items for the primary car.
        CurrentItems = WizardManager.Current.Profile.MarketPlace.GetAllItemsByCategory(ProfileV0.Market.Category.TireColor);
        DraggableCamera.gameObject.camera.enabled = false;

        //remove previous items
        List<Transform> toRemove = new List<Transform>();
        //add what need to be remove
        foreach (Transform trChild in ItemList.transform)
        {
            toRemove.Add(trChild);
        }

        //remove it
        foreach (Transform trChild in toRemove)
        {
            GameObject.DestroyImmediate(trChild.gameObject, true);
        }
        DraggableCamera.gameObject.SendMessage("Clear", SendMessageOptions.DontRequireReceiver);


        int howMany = 0;
        for (int i = 0; i < CurrentItems.Count; ++i)
        {
            GameObject item = (GameObject)Instantiate(PaintJobButton);
            // Select finds the button by this name, so the suffix must match the item's index in
            // CurrentItems.
            item.name = "TireColor" + i.ToString();
            item.transform.parent = ItemList.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = PaintJobButton.transform.localScale;

            // Each item's Data is cast to TireColorItem; its Key picks the colour stock that
            // supplies the three material colours.
            TireColorItem color = (TireColorItem)CurrentItems[i].Data;

            item.GetComponent<PaintButton>().index = i;
            MeshRenderer paintRenderer = utiles.findChildByName<MeshRenderer>(item, "carpaint");
            if (paintRenderer != null)
            {
                // A key with no stock entry leaves the prefab's material colours unchanged.
                CarColorStock2 ccs = CarColors.getCarColorStock2(color.Key);

                if (ccs != null)
                {
                    paintRenderer.materials[0].SetColor("_Color", ccs.primaryColor);
                    paintRenderer.materials[0].SetColor("_SecondaryColor", ccs.secondaryColor);
                    paintRenderer.materials[0].SetColor("_ReflectColor", ccs.reflectionColor);
                }

            }




            item.GetComponent<UIDragCamera>().draggableCamera = DraggableCamera;
            // A click sends OnTireColorItemClicked to this object with the index as a string,
            // which that method parses back.
            item.GetComponent<UIButtonMessageParam>().target = this.gameObject;
            item.GetComponent<UIButtonMessageParam>().functionName = "OnTireColorItemClicked";
            item.GetComponent<UIButtonMessageParam>().parameter = i.ToString();

            item.GetComponent<PaintButton>().OnUnSelectItem();
            // Pauses until the end of the frame whenever howMany is a multiple of 6, counted
            // before the increment: with 14 items it yields after items 0, 6 and 12, which spreads
            // the creation over several frames.
            if (howMany % 6 == 0)
            {
                yield return new WaitForEndOfFrame();
            }

            howMany++;
        }
        // The rebuild drops any selection, so the upgrade button stays hidden until the next
        // click.
        selectedItem = -1;

        DraggableCamera.gameObject.SendMessage("Reload", SendMessageOptions.DontRequireReceiver);

        // Cancelling first keeps only one Reposition pending when LoadItems runs again quickly.
        CancelInvoke("Reposition");
        Invoke("Reposition", 0.01f);
    }

    void Reposition()
    {
        // Runs after the short delay so the table sees all the new children; refresh then sets the
        // locks, bought icons and buttons.
        ItemList.Reposition();

        DraggableCamera.gameObject.camera.enabled = true;
        refresh();
    }

    void OnTireColorItemClicked(string index)
    {
        int itemIndex = int.Parse(index);
        // Fetches the primary car again on every click instead of using the cached one.
        theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];

        if (theCar == null || theCar.TireColors == null)
        {
            return;
        }

        // Clicks are ignored while a delivery is pending; DisableAllItems also turns off their
        // colliders at that time.
        if (isUpgrading)
        {
            return;
        }

        Select(itemIndex);
    }

    /// <summary>
    /// itemIndex is a position in the car's TireColors list, not in CurrentItems. The display is
    /// refreshed only when ChangeCarTireColor succeeds.
    /// </summary>
    void Equip(int itemIndex)
    {
        int carIndex = WizardManager.Current.Profile.Garage.PrimaryCar;

        if (WizardManager.Current.ChangeCarTireColor(carIndex, itemIndex))
        {
            //success
            refresh();
        }
    }

    void Buy(int itemIndex)
    {
        theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
        bool purchaseByGold = false;
        // Any Gold price makes this a gold purchase, even when Price is also set; Select shows the
        // gold price in that case too.
        if (CurrentItems[itemIndex].Gold > 0)
        {
            purchaseByGold = true;
        }

        if (WizardManager.Current.BuyItem(CurrentItems[itemIndex], purchaseByGold))
        {
            // Takes the car's last TireColors entry as the colour just bought and looks up its
            // market item for the delivery time.
            lastItemBought = WizardManager.Current.Profile.MarketPlace.GetItem(
                theCar.TireColors[theCar.TireColors.Count-1].Key);
            
            string title = "Painting will finish in:";

            TimeSpan newTime = new TimeSpan(0, lastItemBought.WaitingTime, 0);
            // Delivery cost: for a waiting time of at least one minute, this is WaitingTime
            // divided by GoldForDeliveryInMin and rounded up. With a divisor of 10, a 30 minute
            // wait costs 3 and a 31 minute wait costs 4. refresh and DeliverNow use the same
            // formula.
            int theCost = (int)Mathf.Floor((lastItemBought.WaitingTime - 1) / Config.GoldForDeliveryInMin) + 1;
            // The dialog's last two callbacks are Wait and DeliverNow, and newTime carries the
            // full waiting time in minutes.
            GuiManager.ShowDeliveryMessage(gameObject,
                                            "Tire",
                                            title,
                                            theCost.ToString(),
                                            "Mechanic",
                                            "Generic/dialogues/dialouge_03",
                                            "I'll Wait",
                                            "Paint Now",
                                            Wait,
                                            DeliverNow,
                                            newTime);
            // refresh finds the new future DeliverAt, sets isUpgrading and locks the list.
            refresh();
        }
        else
        {
            //fail
            GuiManager.ShowMessageTwoButtons("Generic/dialogues/pr_manager", gameObject,
            "No Money!", "You don't have enough money.\nWould you like to buy some?",
            "Cancel", "Shop", string.Empty, "Shop", string.Empty);
        }
    }

    void refresh()
    {
        theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];

        if (theCar == null || theCar.TireColors == null)
        {
            return;
        }

        isUpgrading = false;
        // Stops at the first entry with a future delivery; that entry's market item becomes
        // lastItemBought for the cost shown below.
        foreach (TireColorItem check in theCar.TireColors)
        {
            if (check.DeliverAt > DateTime.UtcNow)
            {
                //if upgrading
                lastItemBought = WizardManager.Current.Profile.MarketPlace.GetItem(check.Key);
                isUpgrading = true;
                break;
            }
        }

        if (isUpgrading)
        {
            // While a delivery runs, the list is locked and the deliver button replaces the
            // upgrade button, labelled with the gold cost to finish now.
            DisableAllItems();
            customisationManager.progressBar.transform.parent.gameObject.SetActive(true);
            customisationManager.upgradeButton.SetActive(false);
            customisationManager.deliverButton.SetActive(true);

            int theCost = (int)Mathf.Floor((lastItemBought.WaitingTime - 1) / Config.GoldForDeliveryInMin) + 1;
            utiles.findChildByName<UILabelDynamic>(customisationManager.deliverButton, "priceLabel").TextKey =
                theCost.ToString();
        }
        else
        {
            EnableAllItems();
            customisationManager.progressBar.transform.parent.gameObject.SetActive(false);
            customisationManager.deliverButton.SetActive(false);

            // Walks the buttons by child position, which matches CurrentItems order because
            // LoadItems created them in that order; children past the end of the list are skipped.
            for (int i = 0; i < ItemList.transform.childCount; ++i)
            {
                Transform cur = ItemList.transform.GetChild(i);
                UITextureDynamic boughtIcon = utiles.findChildByName<UITextureDynamic>(cur, "iconBought");
                if (i < CurrentItems.Count)
                {
                    TireColorItem tci = (TireColorItem)CurrentItems[i].Data;

                    // A mismatch switches the icon off, and a matching key switches it on and ends
                    // the loop, so the icon ends up enabled exactly when the car owns the colour.
                    // With no owned colours the loop body never runs, and the icon keeps the state
                    // EnableAllItems left.
                    foreach (TireColorItem check in theCar.TireColors)
                    {
                        if (check.Key == tci.Key)
                        {
                            if (boughtIcon != null)
                            {
                                boughtIcon.enabled = true;
                                break;
                            }

                        }
                        if (boughtIcon != null)
                        {
                            boughtIcon.enabled = false;
                        }


                    }

                }
            }

            bool isOwned = false;
            if (selectedItem >= 0 && selectedItem < CurrentItems.Count)
            {
                TireColorItem check = (TireColorItem)CurrentItems[selectedItem].Data;
                for (int i = 0; i < theCar.TireColors.Count; i++)
                {
                    if (theCar.TireColors[i].Key == check.Key)
                    {
                        isOwned = true;
                        break;
                    }
                }
            }
            // The upgrade button shows only for a selected colour the car does not own.
            if ((isOwned == true) || (selectedItem < 0))
            {
                customisationManager.upgradeButton.SetActive(false);
            }
            else
            {
                customisationManager.upgradeButton.SetActive(true);
            }

        }
    }


    void Update()
    {
        // Fetched lazily; the cached car can still be the old one after a primary car change until
        // another method reloads it.
        if (theCar == null)
        {
            theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
        }

        // Runs only while refresh has found a pending delivery, and tracks only the newest
        // TireColors entry, which Buy, Wait and DeliverNow also treat as the pending colour.
        if (theCar.PrimaryTireColor != (theCar.TireColors.Count - 1) && isUpgrading)
        {
            // Once DeliverAt has passed, the else branch equips the newest colour. If
            // ChangeCarTireColor fails, refresh is skipped, isUpgrading stays true and the next
            // frame tries again.
            if (theCar.TireColors[theCar.TireColors.Count - 1].DeliverAt > DateTime.UtcNow)
            {
                TimeSpan timeLeft = theCar.TireColors[theCar.TireColors.Count - 1].DeliverAt.Subtract(DateTime.UtcNow);

                if (customisationManager == null)
                {
                    customisationManager = (CustomizationManager)FindObjectOfType(typeof(CustomizationManager));
                }

                if (customisationManager != null)
                {
                    if (isActivated)
                    {
                        string times = string.Empty;
                        // Zero parts are left out. For example, 1h 0m 5s is shown as "1h 5s left";
                        // hours count whole days too.
                        if (timeLeft.TotalHours >= 1)
                        {
                            times = times + ((int)timeLeft.TotalHours).ToString() + "h ";
                        }
                        if (timeLeft.Minutes > 0)
                        {
                            times = times + timeLeft.Minutes.ToString() + "m ";
                        }
                        if (timeLeft.Seconds > 0)
                        {
                            times = times + timeLeft.Seconds.ToString() + "s ";
                        }
                        times = times + "left";

                        customisationManager.timeLeftLabel.TextKey = times;
                        // Progress is the used share of the waiting time: 15 minutes left of a 60
                        // minute wait gives 1 - 15/60 = 0.75.
                        customisationManager.progressBar.sliderValue =
                            1 - (float)(timeLeft.TotalMinutes / lastItemBought.WaitingTime);
                    }
                }
            }
            else
            {
                //have finished upgrading
                Equip(theCar.TireColors.Count - 1);
            }
        }
    }

    public void DisableAllItems()
    {
        foreach (Transform transChild in ItemList.transform)
        {
            transChild.gameObject.GetComponent<PaintButton>().OnUnSelectItem();
            transChild.gameObject.GetComponent<PaintButton>().DisableBoughtIcon();
            // Turning off the collider stops clicks on the button while a delivery is pending.
            transChild.gameObject.collider.enabled = false;

        }
    }

    public void EnableAllItems()
    {
        foreach (Transform transChild in ItemList.transform)
        {
            // After this, refresh sets each button's iconBought from ownership.
            transChild.gameObject.GetComponent<PaintButton>().EnableBoughtIcon();
            transChild.gameObject.collider.enabled = true;

        }
    }

    /// <summary>
    /// Buys the selected colour only when the panel is active, the items are loaded and the car
    /// does not own it yet; the ownership test is the same one refresh uses for the upgrade button.
    /// </summary>
    public void Upgrade()
    {
        if (!isActivated)
        {
            return;
        }

        if (CurrentItems == null)
        {
            return;
        }


        theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
        bool isOwned = false;
        if (selectedItem >= 0 && selectedItem < CurrentItems.Count)
        {
            TireColorItem check = (TireColorItem)CurrentItems[selectedItem].Data;
            for (int i = 0; i < theCar.TireColors.Count; i++)
            {
                if (theCar.TireColors[i].Key == check.Key)
                {
                    isOwned = true;
                    break;
                }
            }
        }
        if ((isOwned == true) || (selectedItem < 0))
        {
            //if theitem is already purchased
            return;
        }

        Buy(selectedItem);
    }

    void Select(int itemIndex)
    {
        theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
        foreach (Transform transChild in ItemList.transform)
        {
            transChild.gameObject.GetComponent<PaintButton>().OnUnSelectItem();
        }
        // Relies on the TireColor<index> names given in LoadItems; a missing button only skips the
        // highlight.
        Transform selected = ItemList.transform.FindChild("TireColor" + itemIndex.ToString());
        if (selected != null)
        {
            selected.gameObject.GetComponent<PaintButton>().OnSelectItem();
        }

        selectedItem = itemIndex;
        // Position of the colour in the car's own TireColors list, which is what Equip expects.
        int equipTireColorIndex = 0;
        bool itemFound = false;
        if (selectedItem >= 0 && selectedItem < CurrentItems.Count)
        {
            TireColorItem check = (TireColorItem)CurrentItems[selectedItem].Data;
            for (int i = 0; i < theCar.TireColors.Count; i++)
            {
                if (theCar.TireColors[i].Key == check.Key)
                {
                    itemFound = true;
                    equipTireColorIndex = i;
                    break;
                }
            }

                // An unowned colour shows its price on the upgrade button.
                if (!itemFound)
                {
                    //upgradeButton
                    UILabelDynamic moneyLabel = utiles.findChildByName<UILabelDynamic>(
                        customisationManager.upgradeButton, "moneyLabel");
                    UITextureDynamic moneyIcon = utiles.findChildByName<UITextureDynamic>(
                        customisationManager.upgradeButton, "moneyIcon");
                    if (moneyLabel)
                    {
                        // A free item gets no icon: its texture and sprite components are
                        // destroyed and the icon is hidden. When both Price and Gold are set, the
                        // Gold block runs last and its value is the one shown.
                        if (CurrentItems[selectedItem].Price == 0 &&
                            CurrentItems[selectedItem].Gold == 0)
                        {
                            moneyIcon.File = string.Empty;

                            UITexture moneyTex = moneyIcon.gameObject.GetComponent<UITexture>();
                            if (moneyTex)
                            {
                                GameObject.DestroyImmediate(moneyTex, true);
                            }
                            UISpritDynamic moneySprite = moneyIcon.gameObject.GetComponent<UISpritDynamic>();
                            if (moneySprite)
                            {
                                GameObject.DestroyImmediate(moneySprite, true);
                            }

                            moneyIcon.gameObject.SetActive(false);
                            moneyLabel.TextKey = "FREE";
                        }
                        if (CurrentItems[selectedItem].Price > 0)
                        {
                            moneyIcon.File = "Generic/money_icon";
                            moneyIcon.gameObject.SetActive(true);
                            moneyLabel.TextKey = CurrentItems[selectedItem].Price.ToString();
                        }
                        if (CurrentItems[selectedItem].Gold > 0)
                        {
                            moneyIcon.File = "Generic/gold_icon";
                            moneyIcon.gameObject.SetActive(true);
                            moneyLabel.TextKey = CurrentItems[selectedItem].Gold.ToString();
                        }

                    }

                }
        }

        // An owned colour is equipped straight away; an unowned one is only previewed on the car.
        if (itemFound)
        {
            Equip(equipTireColorIndex);
        }
        else
        {
            ShowPreview(selectedItem);
        }
        refresh();
    }

    void ShowPreview(int itemIndex)
    {
        theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
        // Reads selectedItem instead of itemIndex; Select sets selectedItem to the same value
        // before calling.
        GarageCar.SetTemporaryRimColor(theCar, (TireColorItem)CurrentItems[selectedItem].Data);
    }

    public void Deliver()
    {
        if (!isActivated)
        {
            return;
        }

        if (CurrentItems == null)
        {
            return;
        }

        // Both arguments are null because DeliverNow uses neither parameter.
        DeliverNow(null, null);
    }

    void DeliverNow(Action self, object data)
    {
        V0_Delivery.ItemType itemType = V0_Delivery.ItemType.TireColor;

        int primaryCarIndex = WizardManager.Current.Profile.Garage.PrimaryCar;
        int lastTireColorIndex = WizardManager.Current.Profile.Garage.Cars[primaryCarIndex].TireColors.Count-1;
        // Same cost formula as Buy, based on lastItemBought, which refresh set to the pending
        // colour.
        int cost = (int)Mathf.Floor((lastItemBought.WaitingTime - 1) / Config.GoldForDeliveryInMin) + 1;

        theCar = WizardManager.Current.Profile.Garage.Cars[primaryCarIndex];

        // The pending colour is taken to be the car's last TireColors entry. A failure while the
        // player has enough gems shows no dialog.
        if (WizardManager.Current.UpgradeDelivery(itemType, primaryCarIndex, lastTireColorIndex, cost, DateTime.UtcNow))
        {
            //enough money to upgrade
            GuiManager.HideDeliveryMessage();

            if (WizardManager.Current.Profile.TutorialFinished)
            {
                GuiManager.ShowOKMessage2("Good Choice!", "Your car tire is painted!", "OK", null,
                        "Generic/dialogues/dialouge_03", "OKmessageButton");
            }

            // Cancels the Tire notification with the same Key and reverse car index that Wait
            // schedules.
            NotificationManager.CancelNotification(
                NotificationManager.NotificationType.Tire,
                new NotificationManager.NotificationPayload
                {
                    Key = theCar.Key,
                    Index = WizardManager.Current.Profile.Garage.GetCarIndexInReverse(theCar.Key)
                });

            Equip(lastTireColorIndex);
        }
        else if (WizardManager.Current.Profile.Gems < cost)
        {
            //not enough money

            GuiManager.ShowMessageTwoButtons("Generic/dialogues/pr_manager", gameObject,
            "Not Enough Gold", "You don't have enough gold to accelerate this job.\nWould you like to buy some?",
            "Cancel", "Shop", string.Empty, "Shop", string.Empty);
        }

    }

    void Wait(Action self, object data)
    {
        theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
        GuiManager.HideDeliveryMessage();
        // The newest entry is the colour from the last Buy, and its DeliverAt becomes the
        // notification time.
        TireColorItem newc = theCar.TireColors[theCar.TireColors.Count - 1];
        NotificationManager.ScheduleNotification(NotificationManager.NotificationType.Tire,
            new NotificationManager.NotificationPayload
            {
                Key = theCar.Key,
                Index = WizardManager.Current.Profile.Garage.GetCarIndexInReverse(theCar.Key)
            }
            , newc.DeliverAt);
    }

    void Shop()
    {
        // Has the same effect as a click on the main GUI's shop button.
        TelvabexGUI.MainGui.shopButton.OnClick();
    }

}
