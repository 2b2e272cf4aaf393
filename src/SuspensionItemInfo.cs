/*
 * Drives a panel that steps through the market items of one category for the garage's primary car,
 * shows the chosen item's name and price, and lights one slot icon per item up to the chosen
 * position. Awake binds the labels and icons by child name, then Start loads the list through
 * initialize, which opens on the car's PrimaryWheel index when that item is purchased. The public
 * Buy, Equip, Next and Prev handlers each call a private Try method that moves currentIndex or
 * changes the profile through WizardManager and returns the affected item or null. The handler
 * then stores a non-null result in currentItem and redraws with ReloadWith, or clears the labels
 * on null. Activate and DeActivate toggle isActivated, which gates Upgrade.
 */
using UnityEngine;

public class SuspensionItemInfo : MonoBehaviour {
	[HideInInspector] public PerformanceBoard performanceBoard = null;
	[HideInInspector] public string CurrentCategory = TelvabexProfile.ProfileV0.Market.Category.Suspension; 
	/// <summary>
	/// Items for CurrentCategory and the primary car's model, in market order; slot i stands for
	/// CurrentItems[i], and currentIndex indexes into this list.
	/// </summary>
	[HideInInspector] public System.Collections.Generic.List<TelvabexProfile.ProfileV0.Market.Item> CurrentItems;
	[HideInInspector] public TelvabexProfile.ProfileV0.Market.Item currentItem;
	/// <summary>
	/// Position of the shown item in CurrentItems; slots 0 through this index get their lit icon.
	/// Next and Prev keep it between 0 and Count-1 when the list is non-empty.
	/// </summary>
	[HideInInspector] public int currentIndex = 0;
	public UILabelDynamic nameLabel;
	public UILabelDynamic descLabel;
	public UITextureDynamic bg;
	public UITextureDynamic lockIcon;
	public UITextureDynamic priceIcon;
	public UITextureDynamic focusIcon;
	public UILabelDynamic priceLabel;
	public UILabelDynamic xpLabel;
	public GameObject buyButton;
	public GameObject equipButton;
	public GameObject prevButton;
	public GameObject nextButton;
	public GameObject[] slots;
	
	/// <summary>
	/// Set by Activate and cleared by DeActivate; Upgrade returns at once while it is false.
	/// </summary>
	public bool isActivated = false;
	
	void Awake()
	{
		// These eight fields are replaced by the child-name lookup result, whatever the Inspector
		// set; the buttons and slots keep their Inspector values.
		nameLabel = utiles.findChildByName<UILabelDynamic>(transform, "nameLabel");
		descLabel = utiles.findChildByName<UILabelDynamic>(transform, "descLabel");
		priceLabel = utiles.findChildByName<UILabelDynamic>(transform, "priceLabel");
		xpLabel = utiles.findChildByName<UILabelDynamic>(transform, "xpLabel");
		bg = utiles.findChildByName<UITextureDynamic>(transform, "bg");
		lockIcon = utiles.findChildByName<UITextureDynamic>(transform, "lockIcon");
		priceIcon = utiles.findChildByName<UITextureDynamic>(transform, "priceIcon");
		focusIcon = utiles.findChildByName<UITextureDynamic>(transform, "focusIcon");
	}
	
	// Use this for initialization
	void Start () 
	{
		//if category not setup at inspector
		CurrentCategory = TelvabexProfile.ProfileV0.Market.Category.Suspension;
		
		//load items
		initialize(CurrentCategory);
	}
	
	public void SetPerformanceBoard(PerformanceBoard pb)
	{
		performanceBoard = pb;
	}
	
	/// <summary>
	/// Reads the primary car from the profile, so both the item list and the equipped index follow
	/// whichever car is primary when it runs. An empty category keeps the current CurrentCategory.
	/// </summary>
	void initialize(string category)
	{
		int carIndex = WizardManager.Current.Profile.Garage.PrimaryCar;
		string carModel = WizardManager.Current.Profile.Garage.Cars[carIndex].Model;
		
		if (category.Length > 0)
		{
			CurrentCategory = category;
		}
		
		//get items
		CurrentItems = 
			WizardManager.Current.Profile.MarketPlace.GetAllItemsByCar(carModel, CurrentCategory);
		//init slots
		foreach (GameObject go in slots)
		{
			// Every slot starts hidden and only as many as there are items are shown again below,
			// so slots left over from a longer list stay off.
			go.SetActive(false);
		}
		//if items fit into the slots
		if (CurrentItems.Count <= slots.Length)
		{
			// Shown slots start with the dim icon_d, and the lit icon is switched on later only up
			// to the equipped index. With more items than slots, no slot is shown at all.
			for (int i=0; i<CurrentItems.Count; i++)
			{
				slots[i].SetActive(true);
				slots[i].transform.FindChild("icon").gameObject.SetActive(false);
				slots[i].transform.FindChild("icon_d").gameObject.SetActive(true);
			}
		}
		else
		{
			Debug.Log("more upgrades than slots, max upgrade 5 allowed");
		}
		
		//setup label
		TelvabexProfile.ProfileV0.Market.Item upgrade = null;
		
		//select current upgrade
		int upgradeIndex = WizardManager.Current.Profile.Garage.Cars[carIndex].PrimaryWheel;
		// With an empty item list, or an equipped index past its end, the panel shows nothing and
		// stops here.
		if (upgradeIndex >= CurrentItems.Count)
		{
			Debug.Log ("performance item not found");
			ReloadWith(null);
			return;
		}
		
		//show the equipped upgrade if the car owns it; opening the panel equips nothing
		upgrade = WizardManager.Current.Profile.IsPurchased(CurrentItems[upgradeIndex]) ? CurrentItems[upgradeIndex] : null;
		if (upgrade!=null)
		{
			currentItem = upgrade;
			currentIndex = upgradeIndex;
			ReloadWith(currentItem);
		}
		else
		{
			ReloadWith(null);
		}
		
		//enable upto index
		if (currentIndex < slots.Length)
		{
			// Lights every slot from 0 through currentIndex; for example, currentIndex 2 lights
			// slots 0, 1 and 2. When the equipped item is not purchased, currentIndex keeps its
			// earlier value (0 on first run), so slot 0 is still lit.
			for (int i=0; i<currentIndex+1; i++)
			{
				slots[i].transform.FindChild("icon").gameObject.SetActive(true);
				slots[i].transform.FindChild("icon_d").gameObject.SetActive(false);
			}
		}
		
		//load the next upgrade
		loadNextUpgrade();
	}
	
	void loadNextUpgrade()
	{
		//validation
		if (CurrentItems==null)
		{
			return;
		}
	}
	
	
	//======================================================
	//	HANDLE BASIC EVENT
	//======================================================
	public void Upgrade()
	{
		//if not activated
		if (!isActivated)
		{
			return;
		}
		
		//should not be null
		if (CurrentItems==null)
		{
			return;
		}
	}
	
	//======================================================
	//	FUNCTION
	//======================================================
	public void ReloadWith(TelvabexProfile.ProfileV0.Market.Item item)
	{
		// Shows the item's name and price and lights the slots up to currentIndex; null clears the labels.
		nameLabel.TextKey = item != null ? item.Name : "";
		priceLabel.TextKey = item != null ? item.Price.ToString() : "";
		// On null only the labels change; the slot icons keep their previous state.
		if (item == null)
		{
			return;
		}
		// Bounded by both the item count and the slot count, so neither list is indexed past its
		// end.
		for (int i=0; i<CurrentItems.Count && i<slots.Length; i++)
		{
			slots[i].transform.FindChild("icon").gameObject.SetActive(i <= currentIndex);
			slots[i].transform.FindChild("icon_d").gameObject.SetActive(i > currentIndex);
		}
	}
	
	public void Activate()
	{
		Debug.Log (CurrentCategory + " activated");
		isActivated = true;
		
		//load next upgrade if neccessary
		loadNextUpgrade();
	}
	
	public void DeActivate()
	{
		isActivated = false;
		
		Debug.Log (CurrentCategory + " deactivates");
	}
	
	public void OnUnSelectItem()
	{
		if (currentItem!=null)
		{
			Debug.Log ("unselected: " + currentItem.Name);
		}
	}
	
	public void OnSelectItem()
	{
		if (currentItem!=null)
		{
			Debug.Log ("selected: " + currentItem.Name);
		}
	}
	
	//===================================================
	//	HANDLE LOGIC
	//===================================================
	TelvabexProfile.ProfileV0.Market.Item TryBuy(int itemIndex)
	{
		// Returns null for an index past the list, for an item already purchased and when BuyItem
		// fails; only a new purchase returns the item.
		if (itemIndex >= CurrentItems.Count)
		{
			return null;
		}
		
		if (WizardManager.Current.Profile.IsPurchased(CurrentItems[itemIndex])==false)
		{
			// Passes false as the second argument, the flag TireJobManager sets to true only for
			// items with a Gold price.
			if(WizardManager.Current.BuyItem(CurrentItems[itemIndex], false))
			{
				Debug.Log("Buy Success");
				return CurrentItems[itemIndex];
			}
			else
			{
				Debug.Log("Buy Fail");
				return null;
			}
		}
		else
		{
			return null;
		}
	}
	
	TelvabexProfile.ProfileV0.Market.Item TryEquip(int itemIndex)
	{
		if (itemIndex >= CurrentItems.Count)
		{
			return null;
		}
		
		if (WizardManager.Current.Profile.IsPurchased(CurrentItems[itemIndex]))
		{	
			int carIndex = WizardManager.Current.Profile.Garage.PrimaryCar;
			if (WizardManager.Current.ChangeCarWheel(carIndex, itemIndex, System.DateTime.UtcNow))
			{
				Debug.Log("Equip Success");
				// Equipping index 0, the first item of the list, completes no achievement; any
				// higher index reports one step of UpgradeTelvabex.
				if (itemIndex>0)
				{
					WizardManager.Current.AchievementCompleted("UpgradeTelvabex", 1);
				}
				return CurrentItems[itemIndex];
			}
			else
			{
				Debug.Log("Equip Fail");
				return null;
			}
		}
		else
		{
			return null;
		}
		
	}
	
	TelvabexProfile.ProfileV0.Market.Item TryNext()
	{
		// Stays on the last item instead of wrapping: with 3 items and currentIndex 2 it stays 2
		// and returns item 2 again. With an empty list Count-1 is -1, so nothing moves and the
		// check below returns null.
		if (currentIndex < CurrentItems.Count-1)
		{
			currentIndex++;
		}
		
		
		if (currentIndex >= CurrentItems.Count)
		{
			return null;
		}
		else
		{
			return CurrentItems[currentIndex];
		}
	}
	
	TelvabexProfile.ProfileV0.Market.Item TryPrev()
	{
		// Stops at 0, so repeated Prev calls keep returning the first item; the check below
		// returns null when currentIndex is past the end, as with an empty list.
		if (currentIndex > 0)
		{
			currentIndex--;
		}
		
		if (currentIndex >= CurrentItems.Count)
		{
			return null;
		}
		else
		{
			return CurrentItems[currentIndex];
		}
		
	}
	
	//===================================================
	//	HANDLE UI EVENT
	//===================================================
	public void Buy()
	{
		// Buy, Equip, Next and Prev share one pattern: a non-null result becomes currentItem and
		// is drawn, while null only clears the labels and leaves currentItem and currentIndex as
		// the Try method left them.
		TelvabexProfile.ProfileV0.Market.Item itemBuy = TryBuy(currentIndex);
		if (itemBuy!=null)
		{
			currentItem = itemBuy;
			ReloadWith(currentItem);
		}
		else
		{
			// An item that is already owned also lands here, so a repeat Buy clears the name and
			// price.
			ReloadWith(null);
		}
	}
	
	public void Equip()
	{
		TelvabexProfile.ProfileV0.Market.Item itemEquip = TryEquip(currentIndex);
		if (itemEquip!=null)
		{
			currentItem = itemEquip;
			ReloadWith(currentItem);
		}
		else
		{
			ReloadWith(null);
		}
	}
	
	public void Next()
	{
		TelvabexProfile.ProfileV0.Market.Item itemNext = TryNext();
		if (itemNext!=null)
		{
			currentItem = itemNext;
			ReloadWith(currentItem);
		}
		else
		{
			ReloadWith(null);
		}
	}
	
	public void Prev()
	{
		TelvabexProfile.ProfileV0.Market.Item itemPrev = TryPrev();
		if (itemPrev!=null)
		{
			currentItem = itemPrev;
			ReloadWith(currentItem);
		}
		else
		{
			ReloadWith(null);
		}
	}
}
