/*
 * Runs the smoke-colour shop screen. When the screen is enabled it loads the marketplace smoke
 * items into a table of buttons over several frames, turns on the skid smoke emitter and moves the
 * customisation camera. Clicking a button selects it: smoke the car already owns is equipped, and
 * unowned smoke is previewed with its price, which Upgrade then buys. A purchase starts a timed
 * installation, during which refresh disables the buttons and Update counts down the progress bar
 * until the newest owned smoke is equipped. DeliverNow pays gold to finish the installation early,
 * and Wait schedules a notification for when it is due. The methods share theCar, CurrentItems,
 * selectedItem, isUpgrading and lastItemBought, and button i always matches CurrentItems[i].
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;
using TelvabexProfile;


using static TelvabexProfile.ProfileV0.Market;

using GUI = TelvabexGUI.MainGui;

public class CarSmokeJobManager : MonoBehaviour 
{
	public UITable ItemList;
	public UIDraggableCamera DraggableCamera;
	public GameObject SmokeJobButton;

	/// <summary>
	/// Marketplace smoke items in button order: index i is the button named "Smoke"+i and the
	/// parameter its click sends. It stays null until LoadItems runs.
	/// </summary>
	List<Item> CurrentItems = null;
	bool isActivated = false;
	CarV0 theCar = null;
	
	[HideInInspector]
	public Item lastItemBought;
	/// <summary>
	/// Set by refresh whenever any owned smoke has a delivery time still in the future. While set,
	/// clicks are ignored and Update drives the countdown.
	/// </summary>
	bool isUpgrading = false;
	
	public CustomizationManager customisationManager;
	ParticleEmitter skidSmoke = null;
	
	bool ApplicationIsQuiting = false;
	/// <summary>
	/// An index into CurrentItems, with -1 meaning nothing is selected. LoadItems resets it because
	/// the rebuilt buttons start unselected.
	/// </summary>
	int selectedItem = -1;

	void Awake() 
	{
		// The list camera stays hidden until Reposition has laid out the table.
		DraggableCamera.gameObject.camera.enabled = false;
		DraggableCamera.gameObject.SendMessage("Clear", SendMessageOptions.DontRequireReceiver);

		if (skidSmoke == null)
		{
			// The scene object named "SkidSmoke" supplies the emitter that Activate and DeActivate
			// switch. Its colour animation is turned off and its texture is treated as a 4 by 4
			// tile sheet.
			GameObject target = GameObject.Find("SkidSmoke");
			if (target)
			{
				skidSmoke = target.GetComponent<ParticleEmitter>();
				ParticleAnimator anim = target.GetComponent<ParticleAnimator>();
				if (anim != null)
				{
					anim.doesAnimateColor = false;
				}

				ParticleRenderer pren = target.GetComponent<ParticleRenderer>();
				if (pren != null)
				{
					pren.uvAnimationXTile = 4;
					pren.uvAnimationYTile = 4;
				}
			}
		}
		
		// PrimaryCar indexes Garage.Cars. Most methods repeat this lookup so that theCar follows
		// the current primary car.
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		
		// Refs
		if (customisationManager == null)
		{
			customisationManager = (CustomizationManager)FindObjectOfType(typeof(CustomizationManager));
		}
	}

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

	void onCarChanged()
	{
		// Clearing the flag first lets Activate run in full again and rebuild the list for the new
		// car.
		if (isActivated)
		{
			isActivated = false;
			Activate();
		}
	}
	
	void Activate() 
	{	
		// The guard turns repeated calls, such as several OnEnable calls, into no-ops.
		if (isActivated == false)
		{
			isActivated = true;

			theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];

			// Stops any LoadItems already running, so two loads never fill the table at the same
			// time.
			StopAllCoroutines();
			
			StartCoroutine(LoadItems());

			// The flag is raised only around this single change notification and lowered straight
			// after it.
			WizardManager.Current.Profile.FirstTimeExecution = true;
			WizardManager.Current.Profile.OnCarSmokeChangedFire(WizardManager.Current.Profile.Garage.PrimaryCar);
			WizardManager.Current.Profile.FirstTimeExecution = false;

			if (skidSmoke != null)
			{
				skidSmoke.emit = true;
			}

			if ((customisationManager != null) && (customisationManager.gcm != null))
			{
				customisationManager.gcm.SwitchToCamera("SmokeCamera", 1.0f, CameraTransitionType.Moving);
			}
		}
	}
	
	void DeActivate() 
	{
		StopAllCoroutines();
		
		isActivated = false;

		if (skidSmoke != null)
		{
			skidSmoke.emit = false;
		}

		// Unlike Activate, this profile update is guarded by WizardManager.HasCurrent.
		if (WizardManager.HasCurrent)
		{
			// Fire necessary updates
			WizardManager.Current.Profile.FirstTimeExecution = true;
			WizardManager.Current.Profile.OnCarSmokeChangedFire(WizardManager.Current.Profile.Garage.PrimaryCar);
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

	/// <summary>
	/// Rebuilds the table and yields for a frame on every sixth button. With 13 items, howMany is
	/// 0, 6 and 12 after buttons 1, 7 and 13, so the work is spread over three yields. Reposition
	/// is then scheduled.
	/// </summary>
	IEnumerator LoadItems()
	{
		CurrentItems = WizardManager.Current.Profile.MarketPlace.GetAllItemsByCategory(Category.Smoke);
		
		DraggableCamera.gameObject.camera.enabled = false;

		// Clear table
		List<Transform> toRemove = new List<Transform>();
		foreach (Transform trChild in ItemList.transform)
		{
			toRemove.Add(trChild);
		}

		foreach (Transform trChild in toRemove)
		{
			DestroyImmediate(trChild.gameObject, true);
		}

		DraggableCamera.gameObject.SendMessage("Clear", SendMessageOptions.DontRequireReceiver);

		int howMany = 0;
		for (int i = 0; i < CurrentItems.Count; i++)
		{
			GameObject item = (GameObject)Instantiate(SmokeJobButton);
			item.name = "Smoke" + i.ToString();
			item.transform.parent = ItemList.transform;
			item.transform.localPosition = Vector3.zero;
			item.transform.localScale = SmokeJobButton.transform.localScale;
		
			TelvabexProfile.SmokeItem smoke = CurrentItems[i].Data as TelvabexProfile.SmokeItem;

			item.GetComponent<SmokeButton>().index = i;

			// The button's car paint takes the primary colour looked up by the smoke item's Key.
			CarColorStock ccs = CarColors.getSmokeColorStocks(smoke.Key);

			Renderer paintRenderer = utiles.findChildByName<Renderer> (item, "carpaint");

			if (paintRenderer)
			{
				paintRenderer.materials[0].SetColor ("_Color", ccs.primaryColor);
			}
			

			item.GetComponent<UIDragCamera>().draggableCamera = DraggableCamera;
			// Each click sends OnSmokeItemClicked to this object, with the button index as a
			// string.
			item.GetComponent<UIButtonMessageParam> ().target = this.gameObject;
			item.GetComponent<UIButtonMessageParam> ().functionName = "OnSmokeItemClicked";
			item.GetComponent<UIButtonMessageParam> ().parameter = i.ToString ();
			
			item.GetComponent<SmokeButton>().OnUnSelectItem();
			
			if (howMany % 6 == 0)
				yield return new WaitForEndOfFrame();
			
			howMany++;
		}

		selectedItem = -1;
		DraggableCamera.gameObject.SendMessage("Reload", SendMessageOptions.DontRequireReceiver);
		// Any pending Reposition is cancelled, so only one runs after each load.
		CancelInvoke("Reposition");
		Invoke("Reposition", 0.01f);
	}
	
	/// <summary>
	/// Lays out the table, shows the camera and then refreshes the button states.
	/// </summary>
	void Reposition()
	{
		ItemList.Reposition();
		
		DraggableCamera.gameObject.camera.enabled = true;

		refresh();
	}
	
	void OnSmokeItemClicked(string index) 
	{
		int itemIndex = int.Parse(index);

		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];

		if (theCar == null || theCar.SmokeItems == null)
		{
			return;
		}

		// Selection is locked while an installation is pending.
		if (isUpgrading == true)
		{
			// Dont modify some of the wheels as there's an instalation in progress
			return;
		}

		Select(itemIndex);
	}
	
	/// <summary>
	/// itemIndex here is a position in the car's SmokeItems, not in CurrentItems. Select passes
	/// that position, while Update and DeliverNow pass the last one.
	/// </summary>
	void Equip(int itemIndex)
	{
		int carIndex = WizardManager.Current.Profile.Garage.PrimaryCar;
		if (WizardManager.Current.ChangeCarSmoke(carIndex, itemIndex))
		{
			refresh();
		}
	}
	
	void Buy(int itemIndex)
	{
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];

		bool useGoldPayment = false;
		// Gold is used whenever the item has any gold cost, even if it also has a money price.
		if (CurrentItems[itemIndex].Gold > 0)
		{
			useGoldPayment = true;
		}

		// Valid smoke being bought
		    	
		if (WizardManager.Current.BuyItem(CurrentItems[itemIndex], useGoldPayment))
		{	
			// The last entry in the car's SmokeItems is taken as the smoke just bought.
			lastItemBought = WizardManager.Current.Profile.MarketPlace.GetItem(theCar.SmokeItems[theCar.SmokeItems.Count - 1].Key);

			string message = "Colored smoke will install in:" ;
			TimeSpan ts = new TimeSpan(0, lastItemBought.WaitingTime, 0);
			// Gold cost to skip the wait. For example, WaitingTime 30 with GoldForDeliveryInMin 10
			// gives floor(29/10) + 1 = 3, and 31 gives 4.
			int price = (int)Mathf.Floor((lastItemBought.WaitingTime - 1) / Config.GoldForDeliveryInMin) + 1;
            // The dialog's buttons call Wait or DeliverNow.
            GuiManager.ShowDeliveryMessage(gameObject, "Install", message, price.ToString(), "Mechanic", "Generic/dialogues/dialouge_03", "I'll Wait", "Install Now", Wait, DeliverNow, ts, null);

			refresh();
		}
		else
		{
			GuiManager.ShowMessageTwoButtons("Generic/dialogues/pr_manager", gameObject, "No Money!", "You don't have enough money.\nWould you like to buy some?", "Cancel", "Shop", string.Empty, "Shop", string.Empty);
		}
	}
	
	void refresh()
	{
		// Recomputes isUpgrading from scratch on each call, then sets the buttons and
		// customisation widgets to match it.
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];

		if (theCar == null || theCar.SmokeItems == null)
		{
			return;
		}

		isUpgrading = false;
		foreach (TelvabexProfile.SmokeItem smokeItem in theCar.SmokeItems)
		{
			if (smokeItem.DeliverAt > DateTime.UtcNow)
			{
				lastItemBought = WizardManager.Current.Profile.MarketPlace.GetItem(smokeItem.Key);
				
				isUpgrading = true;
				break;
			}
		}
		
		if (isUpgrading == true)
		{
			DisableAllItems();

			customisationManager.progressBar.transform.parent.gameObject.SetActive(true);
			customisationManager.upgradeButton.SetActive(false);
			customisationManager.deliverButton.SetActive(true);

			int price = (int)Mathf.Floor((lastItemBought.WaitingTime - 1) / Config.GoldForDeliveryInMin) + 1;
			utiles.findChildByName<UILabelDynamic>(customisationManager.deliverButton, "priceLabel").TextKey =  price.ToString();
		}
		else
		{
			EnableAllItems();

			customisationManager.progressBar.transform.parent.gameObject.SetActive(false);
			customisationManager.deliverButton.SetActive(false);

			// Cycle through all needed items and refresh UI
			for (int i = 0; i < ItemList.transform.childCount; i++)
			{
				Transform item = ItemList.transform.GetChild(i);
				
				UITextureDynamic uiSold = utiles.findChildByName<UITextureDynamic>(item, "iconBought");

				if (i < CurrentItems.Count)
				{
					TelvabexProfile.SmokeItem smoke = CurrentItems[i].Data as TelvabexProfile.SmokeItem;
					
					// The else branch hides the icon for each key that does not match, until a
					// match shows it and breaks. The icon is therefore shown only if some owned
					// key matches. If the car owns nothing, the icon keeps its current state.
					foreach (TelvabexProfile.SmokeItem ownedSmoke in theCar.SmokeItems)
					{
						if (ownedSmoke.Key == smoke.Key)
						{
							if (uiSold != null)
							{
								uiSold.enabled = true;
							}
							break;
						}
						else
						{
							if (uiSold != null)
							{
								uiSold.enabled = false;
							}
						}
					}
				}
			}

			bool alreadyHave = false;
			if (selectedItem >= 0 && selectedItem < CurrentItems.Count)
			{
				TelvabexProfile.SmokeItem smoke = CurrentItems[selectedItem].Data as TelvabexProfile.SmokeItem;
				
				foreach (TelvabexProfile.SmokeItem ownedSmoke in theCar.SmokeItems)
				{
					if (ownedSmoke.Key == smoke.Key)
					{
						alreadyHave = true;
						break;
					}
				}
			}

			// The upgrade button appears only when a valid selection exists that the car does not
			// yet own.
			if ((alreadyHave == false) && (selectedItem >= 0))
			{
				customisationManager.upgradeButton.SetActive(true);
			}
			else
			{
				customisationManager.upgradeButton.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Polls once per frame. Once the newest owned smoke's delivery time passes, it calls Equip,
	/// whose refresh clears isUpgrading if ChangeCarSmoke succeeds and nothing else is pending.
	/// </summary>
	void Update()
	{
		if (theCar == null)
		{
			theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
		}

		if ((theCar.PrimarySmoke != (theCar.SmokeItems.Count - 1)) && (isUpgrading == true))
		{
			if (theCar.SmokeItems[theCar.SmokeItems.Count - 1].DeliverAt > DateTime.UtcNow)
			{
				TimeSpan ts = theCar.SmokeItems[theCar.SmokeItems.Count - 1].DeliverAt.Subtract(DateTime.UtcNow);
				
				if (customisationManager == null)
				{
					customisationManager = (CustomizationManager)FindObjectOfType(typeof(CustomizationManager));
				}
				
				if ((customisationManager != null) && (isActivated == true))
				{
                    string time = string.Empty;
                    // Hours count whole days too.
                    if (ts.TotalHours >= 1)
                    {
                        time += ((int)ts.TotalHours).ToString() + "h ";
                    }

                    if (ts.Minutes > 0)
                    {
                        time += ts.Minutes.ToString() + "m ";
                    }

                    if (ts.Seconds > 0)
                    {
                        time += ts.Seconds.ToString() + "s ";
                    }

                    time += "left";

					customisationManager.timeLeftLabel.TextKey = time;
					
					// Progress is the share of the wait already elapsed. A 60-minute wait with 15
					// minutes left gives 1 - 15/60 = 0.75.
					customisationManager.progressBar.sliderValue = 1.0f - (float)(ts.TotalMinutes / lastItemBought.WaitingTime);
				}
			}
			else
			{
				Equip(theCar.SmokeItems.Count - 1);
			}
		}
	}
	
	/// <summary>
	/// Turning off the colliders stops the buttons from receiving clicks while an installation is
	/// pending.
	/// </summary>
	public void DisableAllItems()
	{
		foreach (Transform trChildItem in ItemList.transform)
		{
			trChildItem.gameObject.GetComponent<SmokeButton>().OnUnSelectItem();
			trChildItem.gameObject.GetComponent<SmokeButton>().DisableBoughtIcon();
			trChildItem.gameObject.collider.enabled = false;
		}
	}
	
	/// <summary>
	/// Re-enables the buttons but leaves their selection highlight as it is.
	/// </summary>
	public void EnableAllItems()
	{
		foreach (Transform trChildItem in ItemList.transform)
		{
			trChildItem.gameObject.GetComponent<SmokeButton>().EnableBoughtIcon();
			trChildItem.gameObject.collider.enabled = true;
		}
	}

	public void Upgrade()
	{
		// Buys only while the screen is active, the items are loaded and the selection is valid
		// and not already owned.
		if ((isActivated == false) || (CurrentItems == null))
		{
			return;
		}

		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];

		bool alreadyHave = false;
		if (selectedItem >= 0 && selectedItem < CurrentItems.Count)
		{
			TelvabexProfile.SmokeItem smoke = CurrentItems[selectedItem].Data as TelvabexProfile.SmokeItem;
			
			foreach (TelvabexProfile.SmokeItem ownedSmoke in theCar.SmokeItems)
			{
				if (ownedSmoke.Key == smoke.Key)
				{
					alreadyHave = true;
					break;
				}
			}
		}

		if (alreadyHave == false && selectedItem >= 0)
		{
			Buy(selectedItem);
		}
	}

	/// <summary>
	/// Highlights the clicked button by its "Smoke"+index name. Owned smoke is equipped at its
	/// position in the car's list, and unowned smoke is previewed with its price on the upgrade
	/// button.
	/// </summary>
	void Select(int itemIndex)
	{
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];

		foreach (Transform trChild in ItemList.transform)
		{
			trChild.gameObject.GetComponent<SmokeButton>().OnUnSelectItem();
		}
		
		Transform itemButton = ItemList.transform.FindChild("Smoke" + itemIndex.ToString());
		if (itemButton != null)
		{
			itemButton.gameObject.GetComponent<SmokeButton>().OnSelectItem();
		}

		selectedItem = itemIndex;

		int itemPosition = 0;

		bool alreadyHave = false;
		if (selectedItem >= 0 && selectedItem < CurrentItems.Count)
		{
			TelvabexProfile.SmokeItem smoke = CurrentItems[selectedItem].Data as TelvabexProfile.SmokeItem;
			
			// itemPosition records where the smoke sits in theCar.SmokeItems, which is the index
			// Equip expects.
			for (int i = 0; i < theCar.SmokeItems.Count; i++)
			{	
				TelvabexProfile.SmokeItem ownedSmoke = theCar.SmokeItems[i];
				
				if (ownedSmoke.Key == smoke.Key)
				{
					alreadyHave = true;
					itemPosition = i;
					break;
				}
			}

				// An unowned smoke shows its price on the upgrade button.
				if (alreadyHave == false)
				{
					UILabelDynamic moneyLabel = utiles.findChildByName<UILabelDynamic>(customisationManager.upgradeButton, "moneyLabel");
					UITextureDynamic moneyIcon = utiles.findChildByName<UITextureDynamic>(customisationManager.upgradeButton, "moneyIcon");
					if (moneyLabel) 
					{
	    				// A free item loses its icon's texture and sprite components, and its icon
	    				// is hidden.
	    				if (CurrentItems[selectedItem].Price == 0 && CurrentItems[selectedItem].Gold == 0)
						{
							moneyIcon.File = string.Empty;
							UITexture tx = moneyIcon.gameObject.GetComponent<UITexture>();
							if (tx) 
							{
								DestroyImmediate(tx, true);
							}
						
							UISpritDynamic sprd = moneyIcon.gameObject.GetComponent<UISpritDynamic>();
							if (sprd)
							{
								DestroyImmediate(sprd, true);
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
					
						// Gold is checked after Price, so an item with both costs shows its gold,
						// matching Buy's choice of gold payment.
						if (CurrentItems[selectedItem].Gold > 0)
						{
							moneyIcon.File = "Generic/gold_icon";
							moneyIcon.gameObject.SetActive(true);
							moneyLabel.TextKey = CurrentItems[selectedItem].Gold.ToString();
						}
					}
				}
		}
		
		if (alreadyHave == true)
		{
			Equip(itemPosition);
		}
		else
		{
			ShowPreview(selectedItem);
		}
		
		refresh();
	}

	void ShowPreview(int itemIndex)
	{
		// Show this smoke on the car previously instantiated or refresh it

		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];

		// Uses selectedItem, which Select has just set to the same value as itemIndex.
		GarageCar.SetTemporaryCarSmoke(
			theCar,
			CurrentItems[selectedItem].Data as TelvabexProfile.SmokeItem
		); 
	}

	/// <summary>
	/// Runs only while the screen is active and the items are loaded.
	/// </summary>
	public void Deliver()
	{
		if ((isActivated == false) || (CurrentItems == null))
		{
			return;
		}

		DeliverNow(null, null);
	}
	
	/// <summary>
	/// Finishes the newest owned smoke early for the same gold cost as Buy, computed from
	/// lastItemBought. On success it hides the dialog, confirms only once the tutorial is finished,
	/// cancels the pending notification and equips the smoke. On failure it offers the shop only
	/// when the player's Gems fall short.
	/// </summary>
	void DeliverNow(Action self, object data)
	{
		TelvabexProfile.V0_Delivery.ItemType itemType = TelvabexProfile.V0_Delivery.ItemType.SmokeColor;
		int carIndex = WizardManager.Current.Profile.Garage.PrimaryCar;
		int itemIndex = WizardManager.Current.Profile.Garage.Cars[carIndex].SmokeItems.Count - 1;

        theCar = WizardManager.Current.Profile.Garage.Cars[carIndex];

		int price = (int)Mathf.Floor((lastItemBought.WaitingTime - 1) / Config.GoldForDeliveryInMin) + 1;

		if (WizardManager.Current.UpgradeDelivery(itemType, carIndex, itemIndex, price, DateTime.UtcNow) == true)
		{
			GuiManager.HideDeliveryMessage(false);

            if (WizardManager.Current.Profile.TutorialFinished)
            {
                GuiManager.ShowOKMessage2("Good Choice!", "Colored smoke is installed!", "OK", null, "Generic/dialogues/dialouge_03", "OKmessageButton", false, null);
            }            
            
            NotificationManager.CancelNotification(
                NotificationManager.NotificationType.Smoke,
                new NotificationManager.NotificationPayload()
                {
                    Key = theCar.Key,
                    Index = WizardManager.Current.Profile.Garage.GetCarIndexInReverse(theCar.Key)
                }
            );

            Equip(itemIndex);
		}
		else
		{
			if (WizardManager.Current.Profile.Gems < price)
			{
				GuiManager.ShowMessageTwoButtons("Generic/dialogues/pr_manager", gameObject, "Not Enough Gold", "You don't have enough gold to accelerate this job.\nWould you like to buy some?", "Cancel", "Shop", string.Empty, "Shop", string.Empty);
			}
		}
	}
	
	/// <summary>
	/// Hides the dialog and schedules a notification at the newest smoke's delivery time, keyed by
	/// the car's Key and reverse garage index.
	/// </summary>
	void Wait(Action self, object data)
	{
		theCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];

		GuiManager.HideDeliveryMessage(false);

        // notification
        TelvabexProfile.SmokeItem smoke = theCar.SmokeItems[theCar.SmokeItems.Count - 1];
        NotificationManager.ScheduleNotification(
            NotificationManager.NotificationType.Smoke,
            new NotificationManager.NotificationPayload()
            {
                Key = theCar.Key,
                Index = WizardManager.Current.Profile.Garage.GetCarIndexInReverse(theCar.Key)
            },
            smoke.DeliverAt
        );
	}

	/// <summary>
	/// Opens the shop through the main GUI's shop button. Its name matches the "Shop" strings
	/// passed to the shortage dialogs.
	/// </summary>
	void Shop()
	{
		GUI.shopButton.OnClick();
	}
}
