/*
 * Lets the player look up number plates for sale, filtered by a typed number and a chosen country,
 * and buy one from the profile server. Update copies the input field into desiredNumber every
 * frame, and the DesiredLoop coroutine, started by Activate and stopped by DeActivate, posts a
 * suggestion request whenever the number or country differs from the last handled pair or
 * desiredRefresh is set, then rebuilds the suggestion table. ReloadCountries fills a second table
 * with flags, and clicking a flag changes desiredCountry. Buying runs from Buy through a confirm
 * dialog to StartBuy and the DoBuy coroutine, which applies the server's diff and sets
 * desiredRefresh.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using static TelvabexProfile.ProfileV0;
using TelvabexProfile.Wizard;
using TelvabexProfile;
using LitJson;
using UnityEngine;

public class NumberJobCustom : MonoBehaviour 
{
    public UITable suggestedNumberPlates;
    public UIDraggableCamera suggestedNumberPlatesCamera;
    public UITable countriesNumberPlates;
    public UIDraggableCamera countriesNumberPlatesCamera;
    public UIInput numberPlateInput;
    /// <summary>
    /// Set by DoBuy after a successful purchase; DesiredLoop clears it and asks for suggestions
    /// again even when number and country are unchanged.
    /// </summary>
    bool desiredRefresh = false;
    public GameObject loadingObject;

	string desiredNumber = string.Empty;
	/// <summary>
	/// Starts as the first country in GameRules and changes when a flag is clicked.
	/// </summary>
	string desiredCountry = GameRules.COUNTRIES[0];

	bool isActivated = false;

    /// <summary>
    /// The plate picked in Buy, read later by StartBuy, because the dialog callbacks receive no
    /// plate.
    /// </summary>
    NumberPlate numberPlate;

    #region Prefab Cache
    class PrefabCacheItem
    {
        public string Path;
        public GameObject Prefab;
    }

    List<PrefabCacheItem> cache = new List<PrefabCacheItem>();

    /// <summary>
    /// A failed Single counts as a miss; the load result is cached even when it is null.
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

    void Start() {
    }

    void Awake()
    {
    }

	#region Activate/DeActivate
	public void Activate() {
       
		if (!isActivated)
		{
            // Update overwrites this with the input text on the next frame while the component is
            // enabled.
            desiredNumber = Config.AppName;

			isActivated = true;

            // Countries are rebuilt on every activation; the loop is started by name because
            // StopCoroutine with a string only stops coroutines started with that same string.
            ReloadCountries();


			//Start Refresh Loop
            StartCoroutine("DesiredLoop");
		}
    }


	public void DeActivate() {
     
     
        // Resets the desired number and removes any object named PopupMessage.
        desiredNumber = Config.AppName;

		isActivated = false;

		StopCoroutine("DesiredLoop");

        deleteMsg();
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
	
    IEnumerator DesiredLoop()
    {
        // Both start null, so the first pass always sends a request. They are updated only after a
        // reply has been handled, so a network error leaves them stale, waits five seconds, and
        // the next pass retries.
        string lastNumber = null;
        string lastCountry = null;

        while (true)
        {
            if (lastNumber != desiredNumber || lastCountry != desiredCountry || desiredRefresh)
            {
                // Cleared before the request, so a purchase finishing while this request is in
                // flight sets it again and causes one more request.
                desiredRefresh = false;
               
                WWWForm form = new WWWForm();
                form.AddField("name", WizardManager.Current.Profile.Name);
                // Joins country and number with an underscore, e.g. country "AB" and typed text
                // "123" send "AB_123".
                form.AddField("number", desiredCountry + "_" +  desiredNumber);

                WWW www = new WWW(Config.ProfileServerUrl + "/Api/SuggestANumbers", form);

                yield return www;

                //Error Validation
                if (www.error == null)
                {
                    try
                    {
                        // A parse or build failure is logged and not asked again until the number
                        // or the country changes.
                        SuggestedReply reply = JsonMapper.ToObject<SuggestedReply>(www.text);

                        // Old suggestions are cleared only after the reply parses, so an
                        // unreadable reply keeps the previous list.
                        utiles.ClearChildren(suggestedNumberPlates.transform);

                        foreach (NumberPlate suggested in reply.numbers)
                        {
                            string country = GameRules.NumberPlateCode(suggested.number);

                            // A plate whose country has no style falls back to the style coded
                            // "CG"; First throws if that code is missing, and the catch below logs
                            // it.
                            GameRules.NumberPlate plateStyle = GameRules.NUMBERPLATES.FirstOrDefault(n => n.Code == country);
                            if (plateStyle == null)
                            {
                                plateStyle = GameRules.NUMBERPLATES.First(n => n.Code == "CG");
                            }

                            GameObject numberPrefab = GetPrefab(plateStyle.MenuPrefabBuy);
                            var go = Instantiate(numberPrefab) as GameObject;
                            go.transform.parent = suggestedNumberPlates.transform;
                            go.transform.localPosition = Vector3.zero; 
                            go.transform.localScale = numberPrefab.transform.localScale;

                            var dragCamera = go.GetComponent<UIDragCamera>();
                            dragCamera.draggableCamera = suggestedNumberPlatesCamera;

                            var numberPlateSelect = go.GetComponent<NumberPlateSelect>();
                            numberPlateSelect.SetupNumberPlate(suggested);
                            // Buying from a suggestion hands the plate object shown in that entry
                            // to Buy.
                            numberPlateSelect.OnBuyEvent += (NumberPlateSelect sender) =>
                                {
                                    Buy(sender.NPlate);
                                };
                        }

                        suggestedNumberPlates.Reposition();

                        lastNumber = desiredNumber;
                        lastCountry = desiredCountry;
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e, this);
                        lastNumber = desiredNumber;
                        lastCountry = desiredCountry;
                    }
                }
                else 
                {
                    yield return new WaitForSeconds(5); 
                }

            }
            // Yields one frame between checks, so a change is noticed at most a frame late.
            yield return null;

        }
    }

    /// <summary>
    /// Only codes of exactly two characters get a flag. A country without its own plate style uses
    /// the first style's flag prefab, and a null flag prefab skips that country. Each flag is set
    /// up with the code plus an underscore, and clicking it sets desiredCountry from the entry's
    /// Code, which the request loop then picks up.
    /// </summary>
    void ReloadCountries()
    {
        //Clear list
        utiles.ClearChildren(countriesNumberPlates.transform);


        for (int i = 0; i < GameRules.COUNTRY_INFOS.Length; i++)
        {
            GameRules.CountryInfo ci = GameRules.COUNTRY_INFOS[i];
            if (ci.Code.Length != 2)
            {
                continue;
            }

            GameRules.NumberPlate matchingNumberPlate = null;
            foreach (GameRules.NumberPlate nPlate in GameRules.NUMBERPLATES)
            {
                if (nPlate.Code == ci.Code)
                {
                    matchingNumberPlate = nPlate;
                    break;
                }
            }

            if (matchingNumberPlate == null)
            {
                matchingNumberPlate = GameRules.NUMBERPLATES[0];
            }

            // A failure while building one flag is logged and the loop moves on to the next
            // country.
            try
            {
                GameObject flagPrefab = GetPrefab(matchingNumberPlate.MenuPrefabFlag);
                if (flagPrefab == null)
                {
                    continue;
                }

                var go = Instantiate(flagPrefab) as GameObject;
                go.transform.parent = countriesNumberPlates.transform;
                go.transform.localScale = flagPrefab.transform.localScale;
                // Position and rotation are copied from the prefab, whereas suggestion entries are
                // placed at the local origin.
                go.transform.localPosition = flagPrefab.transform.localPosition;
                go.transform.localRotation = flagPrefab.transform.localRotation;

                var dragCamera = go.GetComponent<UIDragCamera>();
                dragCamera.draggableCamera = countriesNumberPlatesCamera;

                var numberPlateSelect = go.GetComponent<NumberPlateSelect>();
                numberPlateSelect.SetupNumber(ci.Code + "_");
                numberPlateSelect.OnClickEvent += (NumberPlateSelect sender) =>
                {
                    desiredCountry = sender.Code;
                };


            }
            catch (System.Exception exp)
            {
                Debug.LogException(exp, this);
            }
        }

        // After all flags are added, the camera is marked pressed, the table laid out, the sorted
        // child list reloaded, and the clip component notified after one second.
        countriesNumberPlatesCamera.mPressed = true;
        countriesNumberPlates.Reposition();
        countriesNumberPlatesCamera.GetComponent<UIGridSelected>().ReloadSortedChilds();
        countriesNumberPlates.GetComponent<GridScrollFlagClip>().Invoke("OnTableAnimationFinished", 1.0f);

    }

    void Update()
    {
        // Runs every frame while enabled, so the typed text always feeds the next DesiredLoop
        // check.
        desiredNumber = numberPlateInput.text;
    }

    void deleteMsg()
    {
        var pop = GameObject.Find("PopupMessage");
        if (pop != null)
        {
            Destroy(pop);

        }
    }
    
    void Reposition()
    {
        suggestedNumberPlates.Reposition();
        countriesNumberPlates.Reposition();

        suggestedNumberPlates.gameObject.camera.enabled = true;
        countriesNumberPlates.gameObject.camera.enabled = true;
    }
	
    /// <summary>
    /// Compares the plate price with the profile money; an equal amount is enough, e.g. price 100
    /// and money 100 lead to the confirm dialog. Too little money opens a dialog offering the shop
    /// instead.
    /// </summary>
    void Buy(NumberPlate numberPlate)
    {
        this.numberPlate = numberPlate;

        //Check for enough money
        double money = WizardManager.Current.Profile.Money;

        if (numberPlate.money > money)
        {
            GuiManager.ShowMessageTwoButtons("Generic/dialogues/pr_manager",
             gameObject,
             "No Money!",
             "You don't have enough money.\nWould you like to buy some?",
             "Cancel",
             "Shop",
             string.Empty, "Shop", string.Empty);

        }
        else
        {
            GuiManager.ShowMessageTwoButtons2(
                "Buy",
                    "Buy numberplate for " + numberPlate.money.ToString() + "\n Are you sure?",
                    "Cancel", "Buy",
                    Cancel,
                    StartBuy,
                "Generic/dialogues/pr_manager");
        }
    }

    void Shop()
    {
        TelvabexGUI.MainGui.shopButton.OnClick();
    }

    void StartBuy(Action self, object data)
    {
        // Closes the confirm dialog by destroying its root object before the loading indicator is
        // shown and the purchase starts.
        DestroyImmediate(self.transform.root.gameObject, true);
        Manager.Instance.ShowLoading("Number plate buying", false, false, false);
        StartCoroutine(DoBuy(this.numberPlate.number));
    }

    void Cancel(Action self, object data)
    {
        DestroyImmediate(self.transform.root.gameObject, true);

    }

    IEnumerator DoBuy(string numberPlate)
    {
        GuiManager.ShowMessage(gameObject, "Please wait");

        // Checks once a second and goes on only when LastDiffRevisionLock reads -1, before the
        // diff is taken for the request.
        while (WizardManager.Current.LastDiffRevisionLock != -1)
        {
            yield return new WaitForSeconds(1);
        }

        WWWForm form = new WWWForm();
        form.AddField("name", WizardManager.Current.Profile.Name);
        form.AddField("number", numberPlate);
        form.AddField("diff", WizardManager.Current.LastDiff());

        WWW www = new WWW(Config.ProfileServerUrl + "/Api/BuyNumber", form);

        yield return www;

        //Error Validation
        if (www.error == null)
        {
            try
            {
                BuyNumberPlateReply reply = JsonMapper.ToObject<BuyNumberPlateReply>(www.text);
                // Only a reply without error applies the server diff and triggers a suggestion
                // refresh; a failed request, a server error or a parse failure applies nothing.
                if (reply.error == null)
                {
                    WizardManager.Current.ApplyDiff(reply.diff, true);
                    desiredRefresh = true;
                }
            }
            catch (Exception)
            {
            }
        }
        // Runs after every outcome: the loading indicator is hidden, the lock set back to -1 and
        // the popup removed.
        Manager.Instance.HideLoading("Number plate buying");
        WizardManager.Current.LastDiffRevisionLock = -1;
        deleteMsg();
        yield return null;

    }

}
