/*
 * Lists the player's owned number plates as entries in a scrollable table and assigns a clicked
 * plate to the primary car. Enabling the component subscribes to plate changes and calls Activate,
 * which schedules LoadItems a moment later. LoadItems rebuilds the table, appends a no-plate
 * entry, then schedules Reposition, which lays out the table and turns on the drag camera that
 * Awake turned off. Plate clicks go through Equip into the wizard profile, and the plate-change
 * handler shows or hides the reset button to match the primary car.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using static TelvabexProfile.ProfileV0;
using TelvabexProfile.Wizard;
using TelvabexProfile;
using UnityEngine;

public class NumberJobApply : MonoBehaviour 
{
	public UITable ItemList;
    public UIDraggableCamera DraggableCamera;
	/// <summary>
	/// Pairs a resource path with the prefab loaded from it, so GetPrefab loads each path only
	/// once.
	/// </summary>
	class PrefabCacheItem
	{
		public string Path;
		public GameObject Prefab;
	}

	List<Market.Item> CurrentItems = null;
	int currentSelection = 0;

	GameObject buyDlg = null;
	bool isActivated = false;

	/// <summary>
	/// The drag camera stays off until Reposition has laid out the table, so the list is not shown
	/// half-built; Clear is sent without requiring a receiver.
	/// </summary>
	void Awake()
	{
		DraggableCamera.gameObject.camera.enabled = false;
		DraggableCamera.gameObject.SendMessage("Clear", SendMessageOptions.DontRequireReceiver);
	}

	#region Activate/DeActivate
    public void Activate() {
        // The flag stops repeated enables from scheduling a second load while already active;
        // DeActivate clears it again.
        if (!isActivated)
        {
            isActivated = true;


            //Delete SelectBuy Dialouge
            if (buyDlg)
            {
                DestroyImmediate(buyDlg, true);
            }

            //Start Refresh Loop
            Invoke("LoadItems", 0.01F);
        }
    }


    /// <summary>
    /// Clearing the flag lets the next Activate reload the list; any buy dialog opened by BuyNumber
    /// is closed here as well.
    /// </summary>
    public void DeActivate() {
        isActivated = false;

        if (buyDlg)
        {
            DestroyImmediate(buyDlg, true);
        }


    }
	#endregion

	#region Unity
	/// <summary>
	/// Subscribes before Activate, and OnDisable unsubscribes after DeActivate, so the handler is
	/// attached only while the component is enabled.
	/// </summary>
	void  OnEnable (){
        //Register eventhandler
        WizardManager.Current.Profile.OnNumberPlateChanged += onNumberplateChanged;

        Activate();

	}
	
	void  OnDisable (){
        DeActivate();

        WizardManager.Current.Profile.OnNumberPlateChanged -= onNumberplateChanged;
	}

    void onNumberplateChanged() {
        TelvabexProfile.CarV0 primaryCar = WizardManager.Current.Profile.Garage.Cars[WizardManager.Current.Profile.Garage.PrimaryCar];
        // The reset button is shown only when the primary car carries a plate; an empty plate
        // string hides it.
        if (primaryCar.NumberPlate == string.Empty)
        {
            utiles.enableChildrenByName(this.transform, false, "ResetButton");
        }
        else
        {
            utiles.enableChildrenByName(this.transform, true, "ResetButton");
        }
    }

	#endregion

    #region Prefab Cache
    List<PrefabCacheItem> cache = new List<PrefabCacheItem>();

    /// <summary>
    /// Single throws both when the path is missing and when it matches more than once, and the
    /// catch treats either as a miss and loads from Resources. An entry is added only on a miss, so
    /// each path is stored once, and a path that fails to load caches null and keeps returning
    /// null.
    /// </summary>
    public GameObject GetPrefab(string path)
    {
        PrefabCacheItem prefabItem = null;
        try
        {
            prefabItem = cache.Single(p => p.Path == path);
        }
        catch
        {
            prefabItem = new PrefabCacheItem
            {
                Path = path,
                Prefab = Resources.Load(path) as GameObject
            };
            cache.Add(prefabItem);
        }

        return prefabItem.Prefab;
    }
    #endregion



    public void ResetNumber()
    {
        // Passes -1 in place of a plate index to clear the primary car's plate.
        WizardManager.Current.SetCarNumberPlate(WizardManager.Current.Profile.Garage.PrimaryCar, -1);
    }

	public void BuyNumber()
	{
		// The dialog is kept in buyDlg so Activate and DeActivate can destroy it.
		buyDlg = Instantiate(Resources.Load("ManageNumberPlates")) as GameObject;
	}
	
	
	/// <summary>
	/// Builds one entry per owned plate, styled by the country code read from the plate number.
	/// Reposition is invoked after a short delay so the table lays out the freshly parented
	/// children.
	/// </summary>
	void  LoadItems (){
        //Clear Market
        utiles.ClearChildren(ItemList.transform);

        foreach (string number in WizardManager.Current.Profile.Garage.NumberPlates)
        {
            string country = GameRules.NumberPlateCode(number);

            // An owned plate whose country has no style of its own takes the generic first one.
            string prefabPath = (GameRules.NUMBERPLATES.FirstOrDefault(n => n.Code == country) ?? GameRules.NUMBERPLATES[0]).MenuPrefab;
            GameObject toInstantiate = GetPrefab(prefabPath);
            var go = Instantiate(toInstantiate) as GameObject;
            go.transform.parent = ItemList.transform;
            // Setting the parent keeps the world transform, so the local position is reset and the
            // prefab's own scale copied back.
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = toInstantiate.transform.localScale;

            var dragCamera = go.GetComponent<UIDragCamera>();
            dragCamera.draggableCamera = DraggableCamera;

            var numberPlateSelect = go.GetComponent<NumberPlateSelect>();
            numberPlateSelect.SetupNumber(number);
            // A click equips the plate on the primary car and then plays the assign animation on
            // that entry.
            numberPlateSelect.OnClickEvent += (NumberPlateSelect sender) =>
            {
                Equip(sender.NumberPlate);
				sender.PlayNumberPlateAssignAnimation();
            };
        }

        // May be null; the no-plate entry is still added, but its click is then not wired.
        var numberCustomizationManager = (NumberCustomizationManager)FindObjectOfType(typeof(NumberCustomizationManager));


        //Add Reset
        string noPlatePrefabPath = "NumberPlate/DefaultNoNumberPlateUI";
        GameObject noPlatePrefab = GetPrefab(noPlatePrefabPath);
        GameObject noPlateItem = Instantiate(noPlatePrefab) as GameObject;
        noPlateItem.name = "z9";
        noPlateItem.transform.parent = ItemList.transform;
        noPlateItem.transform.localPosition = Vector3.zero;
        noPlateItem.transform.localScale = noPlatePrefab.transform.localScale;


        var noPlateDragCamera = noPlateItem.GetComponent<UIDragCamera>();
        noPlateDragCamera.draggableCamera = DraggableCamera;

        Action noPlateAction = noPlateItem.GetComponent<Action>();
        if ((numberCustomizationManager != null) && (noPlateAction != null))
        {

            // Clicking the no-plate entry starts the manager's coroutine for having no custom
            // plate.
            noPlateAction.OnClicked += (self, data) =>
            {
                numberCustomizationManager.StartNoCustomCoRoutine(null, null);
            };
        }

        //Reload Camera
        DraggableCamera.gameObject.SendMessage("Reload", SendMessageOptions.DontRequireReceiver);

        //Delay repos
        Invoke("Reposition", 0.01F);

	}

	void Reposition (){
		ItemList.Reposition();
        DraggableCamera.gameObject.camera.enabled = true;
	}


	/// <summary>
	/// The first loop only warns: it shows one message if any other car already carries this number
	/// and stops at the first match. The second loop turns the number into its index in the owned
	/// list, e.g. owned plates [A, B] and number B give index 1, and assigns that index to the
	/// primary car; a number not in the list assigns nothing but is still logged.
	/// </summary>
	void Equip(string number) {
		for (int i = 0; i < WizardManager.Current.Profile.Garage.Cars.Count; ++i)
		{
			CarV0 car = WizardManager.Current.Profile.Garage.Cars[i];

			if (i != WizardManager.Current.Profile.Garage.PrimaryCar && car.NumberPlate == number)
			{
				GuiManager.ShowOKMessage2("warning", "Number was removed from previous car.", "OK", null, "Generic/dialogues/dialouge_03", "OKmessageButton", false, null);
				break;
			}
		}
		
		for (int i = 0; i < WizardManager.Current.Profile.Garage.NumberPlates.Count; ++i)
		{
			if (WizardManager.Current.Profile.Garage.NumberPlates[i] == number)
			{
		        WizardManager.Current.SetCarNumberPlate(WizardManager.Current.Profile.Garage.PrimaryCar, i);
				break;
			}
		}

		Debug.Log("Equip " + number);
	}
	
	void refresh() {

	}
}
