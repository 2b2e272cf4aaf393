/*
 * Runs the neon-colour shop screen for the garage's primary car. Enabling the component builds one
 * button per market neon colour, and disabling it stops that build and fires the car's
 * neon-changed event again. A click goes through Select, which equips a colour the car already
 * owns, or previews and prices one it does not own; the upgrade button then buys that colour
 * through Buy. A purchase starts a timed install, and while any owned colour has a future delivery
 * time, refresh locks the list and shows a progress bar and a pay-to-finish button. Update counts
 * down the last owned entry and equips it when the time is up, and DeliverNow can finish it early
 * for gems.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using TelvabexProfile;
using static TelvabexProfile.ProfileV0.Market;


public class CarNeonJobManager
		: MonoBehaviour
{
	/// <summary>
	/// Parent table of the generated buttons. LoadItems destroys and rebuilds its children, and
	/// child i matches CurrentItems[i].
	/// </summary>
	public UITable ItemList;
	public UIDraggableCamera DraggableCamera;
	/// <summary>
	/// Prefab cloned once per colour. LoadItems expects NeonButton, UIDragCamera and
	/// UIButtonMessageParam components on it, and uses a "carpaint" child renderer when one exists.
	/// </summary>
	public GameObject NeonJobButton;
	/// <summary>
	/// Market neon items in button order, filled by LoadItems. It stays null until then, and
	/// Upgrade and Deliver check for that.
	/// </summary>
	private List<Item> CurrentItems = null;
	/// <summary>
	/// Guards Activate against running twice, and gates Upgrade, Deliver and the countdown label.
	/// </summary>
	private bool isActivated = false;
	private CarV0 theCar;
	[HideInInspector]
	public Item lastItemBought = null;
	/// <summary>
	/// True while any owned neon still has a future DeliverAt. While it is set, clicks are ignored
	/// and Update runs the countdown.
	/// </summary>
	private bool isUpgrading = false;
	/// <summary>
	/// Index into CurrentItems of the chosen button, or -1 for none. Every rebuild resets it to -1.
	/// </summary>
	private int selectedItem = -1;
	public CustomizationManager customisationManager;

	void Awake()
	{
		// Keeps the list camera off until Reposition has laid out the buttons.
		DraggableCamera.gameObject.camera.enabled = false;
		DraggableCamera.gameObject.SendMessage ("Clear", SendMessageOptions.DontRequireReceiver);
		// Caches the primary car so that Update has a car even before Activate runs.
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		if(customisationManager == null)
		{
			customisationManager = GameObject.FindObjectOfType(typeof(CustomizationManager)) as CustomizationManager;
		}
	}


	bool ApplicationIsQuiting = false;
	void OnDestroy()
	{
	}

	void Start()
	{
	}

	void OnApplicationQuit()
	{
		ApplicationIsQuiting = true;
	}

	/// <summary>
	/// Clearing the flag first lets Activate pass its guard and rebuild the list for the new
	/// primary car.
	/// </summary>
	private void onCarChanged()
	{
		if (isActivated)
		{
			isActivated = false;
			Activate ();
		}
	}
		
	private void Activate()
	{
		if (!isActivated)
		{
			isActivated = true;
			theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
			// Stops a LoadItems still running from an earlier activation, so two builds never add
			// buttons to the same table.
			StopAllCoroutines();
			StartCoroutine(LoadItems());
			// FirstTimeExecution is raised only around the event call and lowered again right
			// after.
			WizardManager.Current.Profile.FirstTimeExecution = true;
			WizardManager.Current.Profile.OnCarNeonColorChangedFire(WizardManager.Current.Profile.Garage.PrimaryCar);
			WizardManager.Current.Profile.FirstTimeExecution = false;
			if(customisationManager != null && customisationManager.gcm != null)
			{
				customisationManager.gcm.SwitchToCamera("NeonCamera", 1f, CameraTransitionType.Moving);
			}
		}
	}
		
	private void DeActivate()
	{
		// Halts any build in progress and, when a WizardManager still exists, fires the same
		// neon-changed event as Activate.
		StopAllCoroutines();
		isActivated = false;
		if(WizardManager.HasCurrent)
		{
			WizardManager.Current.Profile.FirstTimeExecution = true;
			WizardManager.Current.Profile.OnCarNeonColorChangedFire(WizardManager.Current.Profile.Garage.PrimaryCar);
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
	private IEnumerator LoadItems()
	{
		CurrentItems = WizardManager.Current.Profile.MarketPlace.GetAllItemsByCategory(TelvabexProfile.ProfileV0.Market.Category.NeonColor);
		DraggableCamera.gameObject.camera.enabled = false;
		// Children are gathered first and destroyed in a second pass, so the table's transform is
		// not changed while it is being enumerated.
		List<Transform> toRemove = new List<Transform>();
		foreach (Transform trChild in ItemList.transform) 
		{
			toRemove.Add(trChild);
		}
		foreach (Transform trChild in toRemove) 
		{
			GameObject.DestroyImmediate(trChild.gameObject,true);	
		}
		DraggableCamera.gameObject.SendMessage ("Clear", SendMessageOptions.DontRequireReceiver);
		int howMany = 0;
		for (int i = 0; i < CurrentItems.Count; i++) 
		{
			GameObject item = (GameObject)GameObject.Instantiate(NeonJobButton);
			// Select looks the button up by this name, and OnNeonColorItemClicked parses the
			// parameter set below, so both must carry the same index i.
			item.name = "NeonColor" + i.ToString();
			item.transform.parent = ItemList.transform;
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = NeonJobButton.transform.localScale;
			NeonColorItem neon = CurrentItems[i].Data as NeonColorItem;
			item.GetComponent<NeonButton>().index = i;
            CarColorStock ccs = CarColors.getNeonColorStocks(neon.Key);
            Renderer paintRenderer = utiles.findChildByName<Renderer>(item, "carpaint");
			if(paintRenderer)
			{
				paintRenderer.materials[0].SetColor("_Color", ccs.primaryColor);
			}
			item.GetComponent<UIDragCamera>().draggableCamera = DraggableCamera;
			item.GetComponent<UIButtonMessageParam>().target = gameObject;
			item.GetComponent<UIButtonMessageParam>().functionName = "OnNeonColorItemClicked";
			item.GetComponent<UIButtonMessageParam>().parameter = i.ToString();
			item.GetComponent<NeonButton>().OnUnSelectItem();
			// Yields a frame when howMany is 0, 6, 12 and so on. With 14 items it yields after
			// buttons 1, 7 and 13, which spreads a long list over several frames.
			if(howMany%6 == 0)
			{
				yield return new WaitForEndOfFrame();
			}
			howMany++;

		}
		selectedItem = -1;
		DraggableCamera.gameObject.SendMessage ("Reload", SendMessageOptions.DontRequireReceiver);
		// Layout is deferred by a short Invoke, and any pending one is cancelled first, so
		// repeated builds lay out only once.
		CancelInvoke("Reposition");
		Invoke("Reposition", 0.01f);
	}

	/// <summary>
	/// Lays out the table and shows the camera that LoadItems hid. refresh then sets the button and
	/// bought-icon states.
	/// </summary>
	private void Reposition()
	{
		ItemList.Reposition();
		DraggableCamera.gameObject.camera.enabled = true;
		refresh();
	}

	/// <summary>
	/// Receives the string parameter set in LoadItems. The click is dropped while an install is
	/// pending or when the car has no neon list.
	/// </summary>
	private void OnNeonColorItemClicked(string index)
	{
		int itemIndex = int.Parse(index);
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		if(theCar == null || theCar.NeonColorItems == null)
		{
			return;
		}
		if(isUpgrading)
		{
			return;
		}
    	Select(itemIndex);

	}

	/// <summary>
	/// itemIndex is a position in the car's own NeonColorItems, not in CurrentItems. Select passes
	/// the matched owned index, and Update and DeliverNow pass the last one.
	/// </summary>
	private void Equip(int itemIndex)
	{
		int carIndex = WizardManager.Current.Profile.Garage.PrimaryCar;
		if(WizardManager.Current.ChangeCarNeonColor(carIndex, itemIndex))
		{
			refresh();
		}
	}
	private void Buy(int itemIndex)
	{
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		bool isGold = false;
		// An item with any Gold cost is paid in gold, even if it also has a Price.
		if(CurrentItems[itemIndex].Gold > 0)
		{
			isGold = true;
		}
		if(WizardManager.Current.BuyItem(CurrentItems[itemIndex], isGold))
		{
			// Takes the car's last neon entry as the new purchase and looks up its market item to
			// get WaitingTime.
			lastItemBought = WizardManager.Current.Profile.MarketPlace.GetItem(theCar.NeonColorItems[theCar.NeonColorItems.Count - 1].Key);
			string message = "Neon will install in:";
			TimeSpan ts = new TimeSpan(0,lastItemBought.WaitingTime,0);
			// Gems to finish now are floor((WaitingTime − 1) / GoldForDeliveryInMin) + 1. With
			// GoldForDeliveryInMin 10, 30 minutes gives floor(29/10) + 1 = 3, and 10 minutes gives
			// 1. refresh and DeliverNow use the same formula.
			int price = (int)Mathf.Floor((lastItemBought.WaitingTime - 1) / Config.GoldForDeliveryInMin)+ 1;
			// Wait and DeliverNow are the dialog's two button callbacks, and ts is WaitingTime in
			// minutes.
			GuiManager.ShowDeliveryMessage(gameObject, "Install", message, price.ToString(), "Mechanic", "Generic/dialogues/dialouge_03", "I'll Wait", "Install Now", Wait, DeliverNow, ts, null);
			refresh();
		}
		else
		{
			GuiManager.ShowMessageTwoButtons("Generic/dialogues/pr_manager", gameObject, "No Money!", "You don't have enough money.\nWould you like to buy some?", "Cancel", "Shop", string.Empty, "Shop", string.Empty);
		}
	}

	private void refresh()
	{
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		if(theCar == null || theCar.NeonColorItems == null)
		{
			return;
		}
		isUpgrading = false;
		// The first owned neon with a future DeliverAt marks an install in progress and becomes
		// lastItemBought.
		foreach (NeonColorItem nci in theCar.NeonColorItems)
		{
			if(nci.DeliverAt > DateTime.UtcNow)
			{
				lastItemBought = WizardManager.Current.Profile.MarketPlace.GetItem(nci.Key);
				isUpgrading = true;
				break;
			}
		}
		if(isUpgrading)
		{
			// Locks every button and swaps the upgrade button for the deliver button, priced by
			// the same gem formula as Buy.
			DisableAllItems();
			customisationManager.progressBar.transform.parent.gameObject.SetActive(true);
			customisationManager.upgradeButton.SetActive(false);
			customisationManager.deliverButton.SetActive(true);
			int price = (int)Mathf.Floor((lastItemBought.WaitingTime - 1) / Config.GoldForDeliveryInMin)+ 1;
			utiles.findChildByName<UILabelDynamic>(customisationManager.deliverButton, "priceLabel").TextKey = price.ToString();
		}
		else
		{
			customisationManager.progressBar.transform.parent.gameObject.SetActive(false);
			customisationManager.deliverButton.SetActive(false);
			EnableAllItems();
			customisationManager.progressBar.transform.parent.gameObject.SetActive(false);
			customisationManager.deliverButton.SetActive(false);

			// Each button shows its bought icon when its colour key is in the car's owned list.
			// The inner loop turns the icon off on each mismatch and on at a match, so an empty
			// owned list leaves the icon as EnableAllItems set it.
			for (int i = 0; i < ItemList.transform.childCount; i++) 
			{
				Transform t = ItemList.transform.GetChild(i);
				UITextureDynamic bought = utiles.findChildByName<UITextureDynamic>(t, "iconBought");
				if(i < CurrentItems.Count)
				{
					NeonColorItem nci = CurrentItems[i].Data as NeonColorItem;
					foreach (NeonColorItem item in theCar.NeonColorItems) 
					{
						if(item.Key == nci.Key)
						{
							if(bought != null)
							{
								bought.enabled = true;
							}
							break;
						}
						else
						{
							if(bought != null)
							{
								bought.enabled = false;
							}
						}
					}
				}
			}
			// The upgrade button shows only for a valid selection that the car does not own.
			bool isInstalled = false;
			if(selectedItem >= 0 && selectedItem < CurrentItems.Count)
			{
				NeonColorItem nci = CurrentItems[selectedItem].Data as NeonColorItem;
				foreach (NeonColorItem item in theCar.NeonColorItems) 
				{
					if(item.Key == nci.Key)
					{
						isInstalled = true;
						break;
					}
				}
			}
			if(isInstalled || selectedItem < 0)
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
		if(theCar == null)
		{
			theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		}

		// Runs only while an install is pending and the last owned entry is not the equipped one.
		if (theCar.PrimaryNeonColor != theCar.NeonColorItems.Count - 1 && isUpgrading) 
		{
			if (theCar.NeonColorItems[theCar.NeonColorItems.Count - 1].DeliverAt > DateTime.UtcNow) 
			{
				TimeSpan ts = theCar.NeonColorItems[theCar.NeonColorItems.Count - 1].DeliverAt.Subtract(DateTime.UtcNow);
				if(customisationManager == null)
				{
					customisationManager = GameObject.FindObjectOfType(typeof(CustomizationManager)) as CustomizationManager;
				}
				if(customisationManager != null && isActivated)
				{
					string time = string.Empty;
					// Only non-zero parts are added, so 1h 0m 5s reads "1h 5s left". Hours count
					// whole days too.
					if(ts.TotalHours >= 1)
					{
						time += ((int)ts.TotalHours).ToString() + "h ";
					}
					if(ts.Minutes > 0)
					{
						time += ts.Minutes.ToString() + "m ";
					}
					if(ts.Seconds > 0)
					{
						time += ts.Seconds.ToString() + "s ";
					}
					time += "left";
					customisationManager.timeLeftLabel.TextKey = time;
					// The bar shows the elapsed share of WaitingTime. With WaitingTime 60 and 15
					// minutes left, it reads 1 − 15/60 = 0.75.
					customisationManager.progressBar.sliderValue = 1f - (float)(ts.TotalMinutes / lastItemBought.WaitingTime);
				}
			} 
			else 
			{
				// Once the last entry's delivery time has passed, that entry is equipped. Equip's
				// refresh then clears isUpgrading if no other delivery is pending.
				Equip(theCar.NeonColorItems.Count - 1);
			}
		}
	}

	/// <summary>
	/// Clears the selection and bought icons and disables the colliders, so the buttons cannot be
	/// clicked during an install.
	/// </summary>
	public void DisableAllItems()
	{
		foreach (Transform t in ItemList.transform)
		{
			t.gameObject.GetComponent<NeonButton>().OnUnSelectItem();
			t.gameObject.GetComponent<NeonButton>().DisableBoughtIcon();
			t.gameObject.collider.enabled = false;
		}
	}

	/// <summary>
	/// Turns the colliders back on. Selection highlighting is left for Select to set.
	/// </summary>
	public void EnableAllItems()
	{
		foreach (Transform t in ItemList.transform)
		{
			t.gameObject.GetComponent<NeonButton>().EnableBoughtIcon();
			t.gameObject.collider.enabled = true;

		}
	}

	/// <summary>
	/// Upgrade-button handler. It buys the selected colour only when one is selected and the car
	/// does not own it, and it does nothing while inactive or before the list has loaded.
	/// </summary>
	public void Upgrade()
	{
		if(isActivated == false || CurrentItems == null)
		{
			return;
		}
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		bool isInstalled = false;
		if(selectedItem >= 0 && selectedItem < CurrentItems.Count)
		{
			NeonColorItem nci = CurrentItems[selectedItem].Data as NeonColorItem;
			foreach (NeonColorItem item in theCar.NeonColorItems) 
			{
				if(item.Key == nci.Key)
				{
					isInstalled = true;
					break;
				}
			}
		}
		if(!isInstalled && selectedItem >= 0)
		{
			Buy(selectedItem);
		}
	}

	private void Select(int itemIndex)
	{
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		foreach (Transform t in ItemList.transform)
		{
			t.gameObject.GetComponent<NeonButton>().OnUnSelectItem();
		}
		// Finds the button by the name LoadItems gave it. If the child is missing, only the
		// highlight is skipped.
		Transform target = ItemList.transform.FindChild("NeonColor" + itemIndex.ToString());
		if (target != null)
		{
			target.gameObject.GetComponent<NeonButton>().OnSelectItem();
		}
		selectedItem = itemIndex;
		int colorIndex = 0;
		bool isInstalled = false;
		if(selectedItem >= 0 && selectedItem < CurrentItems.Count)
		{
			NeonColorItem nci = CurrentItems[selectedItem].Data as NeonColorItem;
			for (int i = 0; i < theCar.NeonColorItems.Count; i++) 
			{
				NeonColorItem item = theCar.NeonColorItems[i];
				if(item.Key == nci.Key)
				{
					isInstalled = true;
					// colorIndex is the match's position in the car's list, which is the index
					// Equip needs.
					colorIndex = i;
					break;
				}
			}
				// An unowned colour shows its price on the upgrade button.
				if(isInstalled == false)
				{
					UILabelDynamic priceLabel = utiles.findChildByName<UILabelDynamic>(customisationManager.upgradeButton, "moneyLabel");
					UITextureDynamic priceIcon = utiles.findChildByName<UITextureDynamic>(customisationManager.upgradeButton, "moneyIcon");
					if(priceLabel)
					{
						// The checks run in this order, so an item with both Price and Gold shows
						// the gold cost. A free item has its icon components removed and shows
						// FREE.
						if(CurrentItems[selectedItem].Price == 0 && CurrentItems[selectedItem].Gold == 0)
						{
							priceIcon.File = string.Empty;
							UITexture staticTexture = priceIcon.gameObject.GetComponent<UITexture>();
							if(staticTexture)
							{
								GameObject.DestroyImmediate(staticTexture, true);
							}
							UISpritDynamic staticSprite = priceIcon.gameObject.GetComponent<UISpritDynamic>();
							if(staticSprite)
							{
								GameObject.DestroyImmediate(staticSprite, true);
							}
							priceIcon.gameObject.SetActive(false);
							priceLabel.TextKey = "FREE";
						}
						if(CurrentItems[selectedItem].Price > 0)
						{
							priceIcon.File = "Generic/money_icon";
							priceIcon.gameObject.SetActive(true);
							priceLabel.TextKey = CurrentItems[selectedItem].Price.ToString();
						}
						if(CurrentItems[selectedItem].Gold > 0)
						{
							priceIcon.File = "Generic/gold_icon";
							priceIcon.gameObject.SetActive(true);
							priceLabel.TextKey = CurrentItems[selectedItem].Gold.ToString();
						}
					}
				}
		}
		// An owned colour is equipped at once, and any other colour is only previewed on the car.
		// Either way, refresh then updates the buttons.
		if(isInstalled)
		{
			Equip(colorIndex);
		}
		else
		{
			ShowPreview(selectedItem);
		}
		refresh();
	}

	/// <summary>
	/// Uses selectedItem rather than its parameter. Select sets selectedItem to the same index just
	/// before calling.
	/// </summary>
	private void ShowPreview(int itemIndex)
	{
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		GarageCar.SetTemporaryNeonColor(theCar, CurrentItems[selectedItem].Data as NeonColorItem);
	}

	/// <summary>
	/// Pay-to-finish handler, guarded like Upgrade. It reuses the dialog callback with null
	/// arguments, which DeliverNow does not read.
	/// </summary>
	public void Deliver()
	{
		if(isActivated == false || CurrentItems == null)
		{
			return;
		}
		DeliverNow(null, null);
	}

	private void DeliverNow(Action self, object data)
	{
		TelvabexProfile.V0_Delivery.ItemType itemType = TelvabexProfile.V0_Delivery.ItemType.NeonColor;
		int carIndex = WizardManager.Current.Profile.Garage.PrimaryCar;
		// The pending install is taken to be the car's last neon entry, as in Update and Wait.
		int itemIndex = WizardManager.Current.Profile.Garage.Cars[carIndex].NeonColorItems.Count - 1;
		theCar = WizardManager.Current.Profile.Garage.Cars[carIndex];
		// Uses the same gem formula as Buy, so lastItemBought must already be set by Buy or
		// refresh.
		int gemsNeeded = (int)Mathf.Floor((lastItemBought.WaitingTime - 1) / Config.GoldForDeliveryInMin)+ 1;
		if(WizardExtender.UpgradeDelivery(WizardManager.Current, itemType, carIndex, itemIndex, gemsNeeded, DateTime.UtcNow))
		{
			GuiManager.HideDeliveryMessage(false);
			if(WizardManager.Current.Profile.TutorialFinished)
			{
				GuiManager.ShowOKMessage2("Good Choice!", "Neon is installed!", "OK", null, "Generic/dialogues/dialouge_03", "OKmessageButton", false, null);
			}
			// Cancels the reminder that Wait schedules, using the same payload of car key and
			// reverse index.
			NotificationManager.CancelNotification(NotificationManager.NotificationType.Neon, new NotificationManager.NotificationPayload()
			{
				Key = theCar.Key,
				Index = WizardManager.Current.Profile.Garage.GetCarIndexInReverse(theCar.Key)
			});
			Equip(itemIndex);
		}
		else
		{
			// A failed upgrade shows the buy-gold dialog only when gems are short. Any other
			// failure shows nothing.
			if(WizardManager.Current.Profile.Gems < gemsNeeded)
			{
				GuiManager.ShowMessageTwoButtons("Generic/dialogues/pr_manager", gameObject, "Not Enough Gold", "You don't have enough gold to accelerate this job.\nWould you like to buy some?", "Cancel", "Shop", string.Empty, "Shop", string.Empty);
			}
		}
	}

	private void Wait(Action self, object data)
	{
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		GuiManager.HideDeliveryMessage(false);
		NeonColorItem nci = theCar.NeonColorItems[theCar.NeonColorItems.Count - 1];
		NotificationManager.ScheduleNotification(NotificationManager.NotificationType.Neon, new NotificationManager.NotificationPayload()
		{
			Key = theCar.Key,
			Index = WizardManager.Current.Profile.Garage.GetCarIndexInReverse(theCar.Key)
		}, nci.DeliverAt);
	}

	/// <summary>
	/// Opens the shop by triggering the main GUI's shop button.
	/// </summary>
	private void Shop()
	{
		TelvabexGUI.MainGui.shopButton.OnClick();
	}
}
