/*
 * Shows the owned number plates in a scrollable table and equips a clicked plate on the primary
 * car. Activate, called from OnEnable, schedules LoadItems a moment later. LoadItems rebuilds the
 * table and schedules Reposition, which lays it out and turns on the drag camera that Awake
 * disabled. Each enable reloads the list, since the load is scheduled whether or not the component
 * was already active.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using static TelvabexProfile.ProfileV0;
using TelvabexProfile.Wizard;
using TelvabexProfile;
using LitJson;
using UnityEngine;


public class NumberJobManager : MonoBehaviour 
{
	public UITable ItemList;
    public UIDraggableCamera DraggableCamera;
	class PrefabCacheItem
	{
		public string Path;
		public GameObject Prefab;
	}

	List<Market.Item> CurrentItems = null;
	int currentSelection = 0;

	GameObject buyDlg = null;
	bool isActivated = false;

	void Awake()
	{
        // Keeps the drag camera off until Reposition has laid out the entries; Clear is sent
        // without requiring a receiver.
        DraggableCamera.gameObject.camera.enabled = false;
        DraggableCamera.gameObject.SendMessage("Clear", SendMessageOptions.DontRequireReceiver);
	}

	#region Activate/DeActivate
    public void Activate() {
        // The flag is only set here; the dialog cleanup and the delayed load below run on every
        // call.
        if (!isActivated)
        {
            isActivated = true;
        }

        //Delete SelectBuy Dialouge
        if (buyDlg)
        {
            DestroyImmediate(buyDlg, true);
        }

        //Start Refresh Loop
        Invoke("LoadItems", 0.01F);

    }


    void DeActivate() {
        isActivated = false;

        if (buyDlg)
        {
            DestroyImmediate(buyDlg, true);
        }


    }
	#endregion

	#region Unity
	void  OnEnable (){
        
		Activate();
	}
	
	void  OnDisable (){
        
		DeActivate();
	}
	#endregion

    #region Prefab Cache
    List<PrefabCacheItem> cache = new List<PrefabCacheItem>();

    /// <summary>
    /// Single throws when the path is missing or repeated, and the catch loads and caches it; an
    /// entry is added only on a miss, and a failed load caches null.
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
        // Passes -1 as the plate index to clear the primary car's plate.
        WizardManager.Current.SetCarNumberPlate(WizardManager.Current.Profile.Garage.PrimaryCar, -1);
    }

	public void BuyNumber()
	{
		buyDlg = Instantiate(Resources.Load("ManageNumberPlates")) as GameObject;
	}
	
	
	/// <summary>
	/// Builds one entry per owned plate, styled by its country code, then reloads the camera and
	/// lays out the table after a short delay.
	/// </summary>
	void  LoadItems (){
        //Clear Market
        utiles.ClearChildren(ItemList.transform);

        foreach (string number in WizardManager.Current.Profile.Garage.NumberPlates)
        {
            string country = GameRules.NumberPlateCode(number);

            // An owned plate whose country has no style of its own takes the generic first one.
            string prefabPath = (GameRules.NUMBERPLATES.FirstOrDefault(n => n.Code == country) ?? GameRules.NUMBERPLATES[0]).MenuPrefab;
            var go = Instantiate(GetPrefab(prefabPath)) as GameObject;
            go.transform.parent = ItemList.transform;
            // The entry is placed at the table's local origin; the table arranges it later in
            // Reposition.
            go.transform.localPosition = Vector3.zero;

            var dragCamera = go.GetComponent<UIDragCamera>();
            dragCamera.draggableCamera = DraggableCamera;

            var numberPlateSelect = go.GetComponent<NumberPlateSelect>();
            numberPlateSelect.SetupNumber(number);
            numberPlateSelect.OnClickEvent += (NumberPlateSelect sender) =>
            {
                // A click only equips the plate on the primary car.
                Equip(sender.NumberPlate);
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
	/// Warns once if another car already carries the number, then assigns the number's index in the
	/// owned list to the primary car, e.g. owned [A, B] and number B give index 1; a number not in
	/// the list assigns nothing.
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

    public void Deliver()
    {
    }

    public void Upgrade()
    {
    }

}
