/*
 * Drives the paint-job tab of the car customization screen. Enabling the component loads every
 * color item from the marketplace into a scrollable list of buttons, and clicking a button selects
 * it. Selecting a color the primary car already owns equips it at once; otherwise the car shows a
 * temporary preview and the upgrade button shows the price, and pressing that button buys it. A
 * bought paint job is delivered after a waiting time: refresh locks the list while it runs, and
 * Update counts down the car's last body color until it equips it, unless the player pays through
 * DeliverNow.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using TelvabexProfile;

public class PaintJobManager : MonoBehaviour {
	public UITable ItemList;
	public UIDraggableCamera DraggableCamera;
	public GameObject PaintJobButton;
	/// <summary>
	/// Color items in the order their buttons were built; a button's PaintButton index, its
	/// "Paint"+i name and its click parameter are all positions in this list.
	/// </summary>
	List<ProfileV0.Market.Item> CurrentItems;
	/// <summary>
	/// Keeps Activate from reloading on repeated calls; onCarChanged clears it first so that a
	/// reload goes through.
	/// </summary>
	bool isActivated;
	CarV0 theCar;
	[HideInInspector]
	public ProfileV0.Market.Item lastItemBought;
	/// <summary>
	/// Set by refresh while any body color of the car has a DeliverAt in the future; it blocks
	/// clicks and turns on the countdown in Update.
	/// </summary>
	bool isUpgrading;
	public CustomizationManager customisationManager;
	bool ApplicationIsQuiting;

	void Awake() {
		// The list camera stays off until Reposition has laid out the rebuilt buttons.
		DraggableCamera.camera.enabled = false;
		DraggableCamera.gameObject.SendMessage("Clear", SendMessageOptions.DontRequireReceiver);
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		if (customisationManager == null) {
			customisationManager = FindObjectOfType(typeof(CustomizationManager)) as CustomizationManager;
		}
	}
	void OnDestroy() {
	}
	void Start() {
	}

	void OnApplicationQuit() {
		ApplicationIsQuiting = true;
	}

	void onCarChanged() {
		// Reloads only when the tab is active; clearing the flag lets the guard in Activate pass.
		if (isActivated) {
			isActivated = false;
			Activate();
		}
	}

	void Activate() {
		if (!isActivated) {
			isActivated = true;
			theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
			// Stops an earlier LoadItems so two loops never add buttons to the same list.
			StopAllCoroutines();
			StartCoroutine(LoadItems());
			// FirstTimeExecution is raised only around this event call and reset right after, so
			// handlers see it true during this one firing.
			WizardManager.Current.Profile.FirstTimeExecution = true;
			WizardManager.Current.Profile.OnCarColorChangedFire(WizardManager.Current.Profile.Garage.PrimaryCar);
			WizardManager.Current.Profile.FirstTimeExecution = false;
			// moving the gcm to the paint job camera.
			if (customisationManager != null && customisationManager.gcm != null) {
				customisationManager.gcm.SwitchToCamera("PaintCamera", 1.0f, CameraTransitionType.Moving);
			}
		}
	}

	void DeActivate() {
		StopAllCoroutines();
		isActivated = false;
		// Fires the same event on disable, but only while a WizardManager exists.
		if (WizardManager.HasCurrent) {
			WizardManager.Current.Profile.FirstTimeExecution = true;
			WizardManager.Current.Profile.OnCarColorChangedFire(WizardManager.Current.Profile.Garage.PrimaryCar);
			WizardManager.Current.Profile.FirstTimeExecution = false;
		}
	}
	void OnEnable() {
		Activate();
	}

	void OnDisable() {
		DeActivate();
	}

	/// <summary>
	/// Rebuilds the button list from scratch, spreading the work over several frames.
	/// </summary>
	IEnumerator LoadItems() {
		CurrentItems = WizardManager.Current.Profile.MarketPlace.GetAllItemsByCategory(ProfileV0.Market.Category.Color);
		DraggableCamera.camera.enabled = false;
		List<Transform> toRemove = new List<Transform>();
		foreach (Transform child in ItemList.transform) {
			toRemove.Add(child); // collect first, destroy afterwards, so the hierarchy is not changed while iterating it
		}
		foreach (Transform child in toRemove) {
			// DestroyImmediate removes the old buttons in this frame, so ItemList's children are
			// exactly the new buttons by the time refresh walks them by index.
			DestroyImmediate(child.gameObject,true);
		}
		DraggableCamera.gameObject.SendMessage("Clear", SendMessageOptions.DontRequireReceiver);
		int howMany = 0;
		for (int i = 0; i < CurrentItems.Count; i++) {
			GameObject item = Instantiate(PaintJobButton) as GameObject;
			item.name = "Paint" + i;

			item.transform.parent = ItemList.transform;
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = PaintJobButton.transform.localScale;
			ColorItem color = CurrentItems[i].Data as ColorItem;
			item.GetComponent<PaintButton>().index = i;

			MeshRenderer paintRenderer = utiles.findChildByName<MeshRenderer>(item, "carpaint");
			if (paintRenderer != null) {
				CarColorStock ccs = CarColors.getCarColorStock(color.Key);
				if (ccs != null) {
					paintRenderer.materials[0].SetColor("_Color", ccs.primaryColor);
					paintRenderer.materials[0].SetColor("_SecondaryColor", ccs.secondaryColor);
					paintRenderer.materials[0].SetColor("_ReflectColor", ccs.reflectionColor);
				}
			}
			item.GetComponent<UIDragCamera>().draggableCamera = DraggableCamera;

			item.GetComponent<UIButtonMessageParam>().target=gameObject;
			item.GetComponent<UIButtonMessageParam>().functionName = "OnPaintItemClicked";
			// The index goes out as a string and is parsed back in OnPaintItemClicked.
			item.GetComponent<UIButtonMessageParam>().parameter = i.ToString();

			item.GetComponent<PaintButton>().OnUnSelectItem();
			// Yields after the 1st, 7th, 13th button and so on, so after the first frame at most
			// six buttons are built per frame; 14 items take three waits.
			if (howMany % 6 == 0) {
				yield return new WaitForEndOfFrame();
			}
			howMany++;
		}
		// The new buttons carry no selection, so the old selected index no longer applies.
		_selectedItem = -1;
		DraggableCamera.gameObject.SendMessage("Reload", SendMessageOptions.DontRequireReceiver);
		// Only one pending Reposition is kept if loads overlap.
		CancelInvoke("Reposition");
		Invoke("Reposition", 0.01f);
	}

	void Reposition() {
		// Lays out the table, shows the list camera that LoadItems hid, then updates icons and
		// buttons.
		ItemList.Reposition();
		DraggableCamera.camera.enabled = true;
		refresh();
	}

	void OnPaintItemClicked(string index) {
		int itemIndex = int.Parse(index);
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		if (theCar == null || theCar.BodyColors == null) {
			return;
		}
		// No selection while a paint job is in progress.
		if (isUpgrading) {
			return;
		}
		// Paint Now! or paint next
		Select(itemIndex);
	}

	/// <summary>
	/// itemIndex is a position in the car's BodyColors, not in CurrentItems; the view is refreshed
	/// only if the color change succeeds.
	/// </summary>
	void Equip(int itemIndex) {
		int carIndex = WizardManager.Current.Profile.Garage.PrimaryCar;
		bool success = WizardManager.Current.ChangeCarColor(carIndex, itemIndex);
		if (success) {
			refresh();
		}
	}

	void Buy(int itemIndex) {
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		bool BuyWithGold = false;
		// Items with a gold cost are paid in gold, all others with money.
		if (CurrentItems[itemIndex].Gold > 0) {
			BuyWithGold = true;
		}
		bool success = WizardManager.Current.BuyItem(CurrentItems[itemIndex],BuyWithGold);
		if (success) {
			// Takes the car's last body color as the job just bought.
			lastItemBought = WizardManager.Current.Profile.MarketPlace.GetItem(theCar.BodyColors[theCar.BodyColors.Count - 1].Key);
			string title = "Painting will finish in:";
			TimeSpan newTime = new TimeSpan(0, lastItemBought.WaitingTime, 0);
			// One gold for each started block of GoldForDeliveryInMin minutes: with a block of 10,
			// a 30-minute job costs floor(29/10)+1 = 3 and a 31-minute job costs 4.
			int price = (int)Mathf.Floor((lastItemBought.WaitingTime - 1) / Config.GoldForDeliveryInMin) + 1;
			// Wait and DeliverNow are the callbacks for the two dialog buttons.
			GuiManager.ShowDeliveryMessage(this.gameObject, "Paint", title, price.ToString(), "Mechanic", "Generic/dialogues/dialouge_03",
				"I'll Wait", "Paint Now",
				Wait, DeliverNow, newTime, null);
			refresh();
		} else {
			GuiManager.ShowMessageTwoButtons("Generic/dialogues/pr_manager", this.gameObject, "No Money!", "You don't have enough money.\nWould you like to buy some?", "Cancel", "Shop", string.Empty, "Shop", string.Empty);
		}
	}

	void refresh () {
		// Switches the panel between the paint-in-progress view and the normal picking view.
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		if (theCar == null || theCar.BodyColors == null) {
			return;
		}
		isUpgrading = false;
		// Checks if the car is being painted
		foreach (ColorItem item in theCar.BodyColors) {
			// The first body color still waiting for delivery marks the car as being painted.
			if (item.DeliverAt > DateTime.UtcNow) {
				lastItemBought = WizardManager.Current.Profile.MarketPlace.GetItem(item.Key);
				isUpgrading = true;
				break;
			}
		}
		// If the car is being painted, disable its stuff
		if (isUpgrading) {
			DisableAllItems();
			customisationManager.progressBar.transform.parent.gameObject.SetActive(true);
			customisationManager.upgradeButton.SetActive(false);
			customisationManager.deliverButton.SetActive(true);
			int price = (int)Mathf.Floor((lastItemBought.WaitingTime - 1) / Config.GoldForDeliveryInMin) + 1;
			// The deliver button shows the same gold price that DeliverNow charges.
			utiles.findChildByName<UILabelDynamic>(customisationManager.deliverButton, "priceLabel").TextKey = price.ToString();
		} else {
			EnableAllItems();
			customisationManager.progressBar.transform.parent.gameObject.SetActive(false);
			customisationManager.deliverButton.SetActive(false);
			// Shows each button's bought icon when its color is among the car's body colors; each
			// mismatch hides the icon until a match turns it back on, so it ends enabled only if a
			// match exists, and a car with no colors leaves it as EnableAllItems set it.
			for (int i=0;i<ItemList.transform.childCount;i++) {
				Transform child = ItemList.transform.GetChild(i);
				UITextureDynamic boughtIcon = utiles.findChildByName<UITextureDynamic>(child, "iconBought");
				if (i < CurrentItems.Count) {
					ColorItem paintItem = CurrentItems[i].Data as ColorItem;
					foreach (ColorItem paintJob in theCar.BodyColors) {
						if (paintJob.Key == paintItem.Key) {
							if (boughtIcon!=null) {
								boughtIcon.enabled = true;
							}
							break;
						} else  {
							if (boughtIcon!=null) {
								boughtIcon.enabled = false;
							}
						}
					}
				}
			}
			bool isBought = false;
			if (_selectedItem >= 0 && _selectedItem < CurrentItems.Count) {
				ColorItem paintItem = CurrentItems[_selectedItem].Data as ColorItem;
				foreach (ColorItem paintJob in theCar.BodyColors) {
					if (paintJob.Key == paintItem.Key) {
						isBought = true;
						break;
					}
				}
			}
			// The upgrade button is shown only for a selected color the car does not own.
			if (isBought || _selectedItem < 0) {
				customisationManager.upgradeButton.SetActive(false);
			} else {
				customisationManager.upgradeButton.SetActive(true);
			}
		}
	}

	void Update () {
		if (theCar == null) {
			theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		}
		// Runs only while a paint job is in progress and the car's last body color is not yet its
		// primary color.
		if (theCar.PrimaryColor != theCar.BodyColors.Count - 1 && isUpgrading) {
			// we are on the upgrade screen
			if (theCar.BodyColors[theCar.BodyColors.Count-1].DeliverAt > DateTime.UtcNow) {
				TimeSpan timeLeft = theCar.BodyColors[theCar.BodyColors.Count - 1].DeliverAt.Subtract(DateTime.UtcNow);
				if (customisationManager == null) {
					customisationManager = FindObjectOfType(typeof(CustomizationManager)) as CustomizationManager;
				}
				// update the thing
				if (customisationManager != null && isActivated) {
					string result = string.Empty;
					// Zero parts are left out, so 1h 0m 5s shows as "1h 5s left". Hours count whole
					// days too.
					if (timeLeft.TotalHours >= 1) {
						// TotalHours is used so that 26 hours show as "26h" rather than wrapping
						// to "2h".
						result = result + ((int)timeLeft.TotalHours).ToString() + "h ";
					}
					if (timeLeft.Minutes > 0) {
						result = result + timeLeft.Minutes.ToString() + "m ";
					}
					if (timeLeft.Seconds > 0) {
						result = result + timeLeft.Seconds.ToString() + "s ";
					}
					result = result + "left";
					customisationManager.timeLeftLabel.TextKey = result;
					// Fraction of the wait already passed: a 30-minute job with 12 minutes left
					// shows 1 - 12/30 = 0.6.
					customisationManager.progressBar.sliderValue = 1 - (float)(timeLeft.TotalMinutes / lastItemBought.WaitingTime);
				}
			} else {
				// ready to equip last item.
				Equip(theCar.BodyColors.Count - 1);
			}
		}
	}

	/// <summary>
	/// Turning off the colliders stops clicks on the list while a job is in progress.
	/// </summary>
	public void DisableAllItems() {
		foreach (Transform child in ItemList.transform) {
			child.gameObject.GetComponent<PaintButton>().OnUnSelectItem();
			child.gameObject.GetComponent<PaintButton>().DisableBoughtIcon();
			child.gameObject.collider.enabled = false;
		}
	}
	public void EnableAllItems() {
		foreach (Transform child in ItemList.transform) {
			child.gameObject.GetComponent<PaintButton>().EnableBoughtIcon();
			child.gameObject.collider.enabled = true;
		}
	}
	/// <summary>
	/// Handler for the upgrade button; it buys only a selected color the car does not own, and does
	/// nothing when the color is owned or nothing is selected.
	/// </summary>
	public void Upgrade() {
		if (!isActivated || CurrentItems == null) {
			return;
		}
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		bool isBought = false;
		if (_selectedItem >= 0 && _selectedItem < CurrentItems.Count) {
			ColorItem paintItem = CurrentItems[_selectedItem].Data as ColorItem;
			foreach (ColorItem paintJob in theCar.BodyColors) {
				if (paintJob.Key == paintItem.Key) {
					isBought = true;
					break;
				}
			}
		}
		if (isBought || _selectedItem < 0) {
			// silent
		} else {
			Buy(_selectedItem);
		}
	}

	/// <summary>
	/// Index into CurrentItems, or -1 when nothing is selected.
	/// </summary>
	private int _selectedItem = -1;
	/// <summary>
	/// Highlights one button, then either equips an owned color or previews an unowned one and
	/// prices it on the upgrade button.
	/// </summary>
	void Select(int itemIndex) {
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		foreach (Transform child in ItemList.transform) {
			child.gameObject.GetComponent<PaintButton>().OnUnSelectItem();
		}
		// Buttons are found by the "Paint"+i name LoadItems gave them.
		Transform selectedChild = ItemList.transform.FindChild("Paint"+itemIndex);
		if (selectedChild!=null) {
			selectedChild.gameObject.GetComponent<PaintButton>().OnSelectItem();
		}
		_selectedItem = itemIndex;

		// Position of the matching color in the car's BodyColors, which is what Equip needs.
		int chosenJobIndex = 0;
		bool isBought = false;
		if (_selectedItem >= 0 && _selectedItem < CurrentItems.Count) {
			ColorItem paintItem = CurrentItems[_selectedItem].Data as ColorItem;
			for (int i=0;i<theCar.BodyColors.Count; i++) {
				if (theCar.BodyColors[i].Key == paintItem.Key) {
					isBought = true;
					chosenJobIndex = i;
					break;
				}
			}
			if (!isBought) {
				UILabelDynamic moneyLabel = utiles.findChildByName<UILabelDynamic>(customisationManager.upgradeButton, "moneyLabel");
				UITextureDynamic moneyIcon = utiles.findChildByName<UITextureDynamic>(customisationManager.upgradeButton, "moneyIcon");
				if (moneyLabel) {
					// Free items lose their currency icon and show "FREE".
					if (CurrentItems[_selectedItem].Price == 0 && CurrentItems[_selectedItem].Gold == 0) {
						moneyIcon.File = string.Empty;
						UITexture moneyTexture = moneyIcon.gameObject.GetComponent<UITexture>();
						if (moneyTexture) { DestroyImmediate(moneyTexture, true); }
						UISpritDynamic moneySprite = moneyIcon.gameObject.GetComponent<UISpritDynamic>();
						if (moneySprite) { DestroyImmediate(moneySprite, true); }
						moneyIcon.gameObject.SetActive(false);
						moneyLabel.TextKey = "FREE";
					}
					if (CurrentItems[_selectedItem].Price > 0) {
						moneyIcon.File = "Generic/money_icon";
						moneyIcon.gameObject.SetActive(true);
						moneyLabel.TextKey = CurrentItems[_selectedItem].Price + "";
					}
					// Gold is checked after Price, so an item with both shows its gold cost.
					if (CurrentItems[_selectedItem].Gold > 0) {
						moneyIcon.File = "Generic/gold_icon";
						moneyIcon.gameObject.SetActive(true);
						moneyLabel.TextKey = CurrentItems[_selectedItem].Gold + "";
					}
				}
			}
		}
		if (isBought) {
			//  EQUIP!
			Equip(chosenJobIndex);
		} else {
			// Preview
			ShowPreview(_selectedItem);
		}
		// Updates the upgrade button and icons for the new selection.
		refresh();
	}

	void ShowPreview(int itemIndex) {
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		// Reads _selectedItem, which Select has just set to the same index.
		GarageCar.SetTemporaryCarColor(theCar, CurrentItems[_selectedItem].Data as ColorItem);
	}


	/// <summary>
	/// Handler for the deliver button, ignored until the tab is active and loaded.
	/// </summary>
	public void Deliver() {
		if(!isActivated || CurrentItems == null) {
			return;
		}
		DeliverNow(null, null);
	}
	void DeliverNow(Action self, object data) {
		V0_Delivery.ItemType itemType = V0_Delivery.ItemType.BodyColor;
		int carIndex = WizardManager.Current.Profile.Garage.PrimaryCar;
		// The job being delivered is the car's last body color.
		int itemIndex = WizardManager.Current.Profile.Garage.Cars[carIndex].BodyColors.Count - 1;
		theCar = WizardManager.Current.Profile.Garage.Cars[carIndex];
		int price = (int)Mathf.Floor((lastItemBought.WaitingTime - 1) / Config.GoldForDeliveryInMin) + 1;
		bool success = WizardExtender.UpgradeDelivery(WizardManager.Current, itemType, carIndex, itemIndex, price, DateTime.UtcNow);
		if(success) {
			GuiManager.HideDeliveryMessage(false);
			if (WizardManager.Current.Profile.TutorialFinished) {
				GuiManager.ShowOKMessage2("Good Choice", "Your car is painted!", "OK", null, "Generic/dialogues/dialouge_03", "OKmessageButton");
			}
			NotificationManager.CancelNotification(NotificationManager.NotificationType.Paint, new NotificationManager.NotificationPayload() {
				Key = theCar.Key,
				Index = WizardManager.Current.Profile.Garage.GetCarIndexInReverse(theCar.Key)
			});
			Equip(itemIndex);
		} else if(WizardManager.Current.Profile.Gems < price) {
			GuiManager.ShowMessageTwoButtons("Generic/dialogues/pr_manager", this.gameObject, "Not Enough Gold", "You don't have enough gold to accelerate this job.\nWould you like to buy some?", "Cancel", "Shop", string.Empty, "Shop", string.Empty);
		}
	}

	/// <summary>
	/// Closes the dialog and schedules a paint notification for the job's DeliverAt time.
	/// </summary>
	void Wait(Action self, object data) {
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		GuiManager.HideDeliveryMessage(false);
		ColorItem item = theCar.BodyColors[theCar.BodyColors.Count - 1];
		NotificationManager.ScheduleNotification(NotificationManager.NotificationType.Paint, new NotificationManager.NotificationPayload() {
			Key = theCar.Key,
			Index = WizardManager.Current.Profile.Garage.GetCarIndexInReverse(theCar.Key)
		}, item.DeliverAt);
	}

	void Shop() {
		TelvabexGUI.MainGui.shopButton.OnClick();
	}
}
