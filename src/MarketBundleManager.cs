/*
 * Builds a paged, drag-scrolled market list in one table, either from the profile's shield and
 * bundle items or from number plates fetched from the profile server. Load collects packages, with
 * shields first and then bundles that have more than one car and a nonzero level, and ShowPackages
 * turns each run of MaxItemsInPage packages into a page with a grid, a drag-camera link, a
 * callback and a collider. Both layouts hide the drag camera while they build and schedule
 * Reposition half a second later, which lays out the table and shows the camera again. Buying a
 * plate waits for the diff revision lock, posts the purchase, applies the returned diff and
 * reloads the plates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TelvabexProfile;
using static TelvabexProfile.ProfileV0.Market;
using TelvabexProfile.Wizard;

public class MarketBundleManager : MonoBehaviour
{
    /// <summary>
    /// Pairs a marketplace item with the prefab that displays it. Type is "Shield" or "Bundle" and
    /// picks the branch in ShowPackages; a package with any other Type is skipped there but still
    /// takes a slot on its page.
    /// </summary>
    public class Package
    {
        public string Type;
        public GameObject ItemPrefab;
        public Item Item;
    };
    
    public UITable Table;

    public GameObject NumberPlateItem;

    public GameObject ShieldItemPrefab;

    public GameObject BundleItemPrefab;
    
    public UIDraggableCamera DragCamera;

    /// <summary>
    /// Ceiling of the item count over MaxItemsInPage from the latest layout; for example, 7
    /// packages at 6 per page give 2 pages.
    /// </summary>
    private int TotalPages;

    private List<NumberPlate> NumberPlateItems;

    private List<Package> Packages;

    /// <summary>
    /// ShowPackages resets this to 6, or to 2 in scenes whose name contains "_IPhone".
    /// LoadNumberPlates reads the current value, which is 6 until ShowPackages has run.
    /// </summary>
    private int MaxItemsInPage = 6;

	void Start () 
    {
        // Only the plate fetch starts here; the shield and bundle list is built when Load is
        // called.
        StartCoroutine(LoadNumberPlatesFromServer());
	}

    public void Load()
    {
        // A new list on each call keeps repeated Load calls from piling up packages. Calling
        // LoadShields before LoadBundles puts every shield ahead of every bundle in display order.
        Packages = new List<Package>();

        LoadShields();

        LoadBundles();

        ShowPackages();
    }

    private void LoadShields()
    {
        List<Item> items = WizardManager.Current.Profile.MarketPlace.GetAllItemsByCategory(Category.Shield);
        foreach (Item i in items)
        {           
            Package package = new Package();
            package.Type = "Shield";
            package.ItemPrefab = ShieldItemPrefab;
            package.Item = i;

            Packages.Add(package);
        }
    }

    private void LoadBundles()
    {
        List<Item> items = WizardManager.Current.Profile.MarketPlace.GetAllItemsByCategory(Category.Bundle);
        foreach (Item i in items)
        {
            // The cast assumes each item in the Bundle category carries BundleItem data.
            BundleItem bundle = (BundleItem)i.Data;
            // Bundles with zero or one car, or with level 0, are left out of the list.
            if (bundle.Cars.Count <= 1 || i.Level == 0) 
                continue;
            Package package = new Package();
            package.Type = "Bundle";
            package.ItemPrefab = BundleItemPrefab;
            package.Item = i;

            Packages.Add(package);
        }
    }
    
    private void ShowPackages()
    {
        // Reset on every call, so the page size always matches the current scene.
        MaxItemsInPage = 6;

        if (Application.loadedLevelName.Contains("_IPhone"))
        {
            MaxItemsInPage = 2;            
        }

        // Clearing the table here also makes any later LoadNumberPlates return without building,
        // because it skips a table that already has children.
        utiles.ClearChildren(Table.transform);

        // Kept hidden until Reposition re-enables it after layout.
        DragCamera.gameObject.SetActive(false);

        // Float division, then ceiling: 13 packages at 6 per page give 2.17, which rounds up to 3
        // pages. With 0 packages there are 0 pages, so no page objects are made.
        float pages = (float)Packages.Count / (float)MaxItemsInPage;
        TotalPages = Mathf.CeilToInt(pages);

        GameObject page = null;

        // Page buttons are rebuilt to match the new page count before the pages themselves are
        // created.
        utiles.findChildByName<PageButtons>(this, "PageButtons").BuildPages(TotalPages);

        for (int index = 0; index < TotalPages; index++)
        {
            // Marks whether this page has placed an item yet; only the first item on each page
            // gets a "scrollFocus" child.
            bool first= false;
            page = new GameObject("Page" + (index + 1).ToString());
            page.layer = transform.root.gameObject.layer;
                        
            page.transform.parent = Table.transform;
            page.transform.localPosition = Vector3.zero;

            page.transform.localScale = new Vector3(1, 1, 1);
            
            // Two columns of 0.48 by 0.23 cells hold 6 items as 3 rows. Phone scenes use one
            // column of taller 0.35 cells, so 2 items make 2 rows.
            UIGrid grid = page.AddComponent<UIGrid>();
            grid.cellWidth = 0.48f;
            grid.cellHeight = 0.23f;
            grid.arrangement = UIGrid.Arrangement.Horizontal;
            grid.maxPerLine = 2;

            if (Application.loadedLevelName.Contains("_IPhone"))
            {
                grid.maxPerLine = 1;
                grid.cellHeight = 0.35f;
            }

            UIDragCamera uiDragCamera = page.AddComponent<UIDragCamera>();
            uiDragCamera.draggableCamera = DragCamera;

            uiDragCamera.shoudFade = false;
            uiDragCamera.dragDir = UIGridSelected.Alighnment.Horizental;

            UIGridCallBack uiGridCallBack = page.AddComponent<UIGridCallBack>();

            // Gives the page a collider area. In phone scenes it is narrower and centred at x 0 to
            // match the single column.
            BoxCollider boxCollider = page.AddComponent<BoxCollider>();
            if (Application.loadedLevelName.Contains("_IPhone"))
            {
                boxCollider.center = new Vector3(0, -0.21f, -5f);
                boxCollider.size = new Vector3(0.7f, 0.65f, 1f);
            }
            else
            {
                boxCollider.center = new Vector3(0.25f, -0.21f, -5f);
                boxCollider.size = new Vector3(1f, 0.65f, 1f);
            }

            // Takes this page's slice of the list: with 6 per page, page index 1 covers packages 6
            // to 11. The break stops early on a last, partly filled page.
            for (int i = index * MaxItemsInPage; i < (index + 1) * MaxItemsInPage; i++)
            {
                if (i >= Packages.Count)
                    break;

                Package package = Packages[i];

                if (package.Type.CompareTo("Shield") == 0)
                {
                    GameObject shield = (GameObject)Instantiate(package.ItemPrefab);
                    // The global index in front of the item name keeps object names distinct when
                    // two packages share a name.
                    shield.name = i.ToString() + package.Item.Name;
                    shield.transform.parent = page.transform;
                    shield.transform.localPosition = Vector3.zero;
                    // Reparenting changes local scale, so the prefab's scale is applied again
                    // afterwards.
                    shield.transform.localScale = package.ItemPrefab.transform.localScale;

                    shield.GetComponent<ShieldItemBehav>().SetupShieldItem(package.Item);

                    shield.GetComponent<UIDragCamera>().draggableCamera = DragCamera;

                    // Any UIPanel on the instance is destroyed so the item is not a separate panel
                    // inside the page.
                    UIPanel uiPanel = shield.GetComponent<UIPanel>();
                    if (uiPanel != null)
                    {
                        Destroy(uiPanel);
                    }

                    if (!first)
                    {
                        first = true;
                        // Only an empty marker object. Reposition finds it by name and moves it
                        // outside phone scenes.
                        GameObject scrollFocus = new GameObject("scrollFocus");
                        scrollFocus.transform.parent = shield.transform;
                        scrollFocus.transform.localPosition = Vector3.zero;
                    }                   
                }
                else if (package.Type.CompareTo("Bundle") == 0)
                {
                    GameObject bundle = (GameObject)Instantiate(package.ItemPrefab);
                    bundle.name = i.ToString() + package.Item.Name;
                    bundle.transform.parent = page.transform;
                    bundle.transform.localPosition = Vector3.zero;
                    bundle.transform.localScale = package.ItemPrefab.transform.localScale;

                    bundle.GetComponent<MarketItemButton>().SetupItem(package.Item, Category.Bundle);

                    bundle.GetComponent<UIDragCamera>().draggableCamera = DragCamera;

                    UIPanel uiPanel = bundle.GetComponent<UIPanel>();
                    if (uiPanel != null)
                    {
                        Destroy(uiPanel);
                    }

                    if (!first)
                    {
                        first = true;
                        GameObject scrollFocus = new GameObject("scrollFocus");
                        scrollFocus.transform.parent = bundle.transform;
                        scrollFocus.transform.localPosition = Vector3.zero;
                    }                   
                }              
            }

            // Runs once per page, after that page's items have been added.
            DragCamera.GetComponent<UIGridSelected>().Reload();
       
            // The grid does the actual layout on its own update, not immediately.
            grid.repositionNow = true;
        }

        // Called by name, so the method must stay named Reposition. The half-second delay lets the
        // per-page grids finish their layout before the table is repositioned.
        Invoke("Reposition", 0.5f);
    }

    /// <summary>
    /// Posts the profile name to the unique-numbers endpoint and waits for the reply before doing
    /// anything else.
    /// </summary>
    IEnumerator LoadNumberPlatesFromServer()
    {
        ShowNumberPlateMessage("Loading...");

        WWWForm form = new WWWForm();
        form.AddField("name", WizardManager.Current.Profile.Name);
        WWW www = new WWW(Config.ProfileServerUrl + "/Api/UniqueNumbers", form);
        yield return www;
        // Cleared before parsing, so a network error or a bad reply leaves it null and
        // LoadNumberPlates shows "No server connection"; an empty list builds no pages.
        NumberPlateItems = null;

        // The reply is parsed only when there is no transport error.
        if (www.error == null)
        {
            try
            {
                // A reply that fails to parse counts as no reply, so no partial list is shown.
                NumberPlateItems = new List<NumberPlate>();

                UniqueNumbersReply reply = LitJson.JsonMapper.ToObject<UniqueNumbersReply>(www.text);
                foreach (NumberPlate np in reply.numbers)
                {
                    NumberPlateItems.Add(np);
                }
            }
            catch (System.Exception) { NumberPlateItems = null; }
        }

        // Runs whether or not the fetch succeeded; LoadNumberPlates reports the null case itself.
        LoadNumberPlates();

        yield return null;
    }

    void ShowNumberPlateMessage(string msg)
    {
        Debug.Log(msg);
    }

    /// <summary>
    /// Builds plate pages in the shared table. Each plate whose code matches a prefab becomes a
    /// clickable item that sends its number to BuyNumber.
    /// </summary>
    private void LoadNumberPlates()
    {
        if (NumberPlateItems == null)
        {
            ShowNumberPlateMessage("No server connection");
            return;
        }

        // If the table already holds pages, for example from ShowPackages, nothing is built.
        // DoBuyNumberPlate clears the table before fetching again so that the rebuild goes
        // through.
        if (Table.transform.childCount > 0)
            return;

        DragCamera.gameObject.SetActive(false);

        // Page count and the slice below both use MaxItemsInPage.
        float pages = (float)NumberPlateItems.Count / (float)MaxItemsInPage;
        TotalPages = Mathf.CeilToInt(pages);

        GameObject page = null;

        for (int index = 0; index < TotalPages; index++)
        {
            page = new GameObject("Page" + (index + 1).ToString());
            page.transform.parent = Table.transform;
            page.transform.localPosition = Vector3.zero;

            page.transform.localScale = new Vector3(1, 1, 1);

            UIGrid grid = page.AddComponent<UIGrid>();
            grid.cellWidth = 0.25f;
            grid.cellHeight = 0.25f;
            grid.arrangement = UIGrid.Arrangement.Horizontal;
            grid.maxPerLine = 2;

            UIDragCamera uiDragCamera = page.AddComponent<UIDragCamera>();
            uiDragCamera.draggableCamera = DragCamera;

            uiDragCamera.shoudFade = false;
            uiDragCamera.dragDir = UIGridSelected.Alighnment.Horizental;

            BoxCollider boxCollider = page.AddComponent<BoxCollider>();

            // Only the centre is set; the size keeps its default value.
            boxCollider.center = new Vector3(0.23f, -0.21f, -10.00f);

            UIGridCallBack uiGridCallBack = page.AddComponent<UIGridCallBack>();

            for (int i = index * MaxItemsInPage; i < (index + 1) * MaxItemsInPage; i++)
            {
                if (i >= NumberPlateItems.Count)
                    break;

                NumberPlate np = NumberPlateItems[i];
                
                // Each plate number is turned into a code and matched against every registered
                // prefab. A plate with no match adds nothing but still uses a slot in the slice,
                // so a page can show fewer items. A code that matches several prefabs adds several
                // items.
                string npCode =  GameRules.NumberPlateCode(np.number);   

                foreach(NumbersPlatesPrefabs.NPPrefab platePrefab in NumbersPlatesPrefabs.Instance.NumbersPlates)
                {
                    if (platePrefab.Code.Equals(npCode))
                    {
                        GameObject item = (GameObject)Instantiate(NumberPlateItem);
                        item.transform.parent = page.transform;
                        item.transform.localPosition = new Vector3(0, 0, -10);
                        item.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

                        utiles.findChildByName<UILabelDynamic>(item, "labelPrice").TextKey = np.money.ToString();

                        // When the item is clicked, it calls BuyNumber on this object with the
                        // plate number.
                        UIButtonMessageParam buttonMessage = item.AddComponent<UIButtonMessageParam>();
                        buttonMessage.target = this.gameObject;
                        buttonMessage.functionName = "BuyNumber";
                        buttonMessage.parameter = np.number;

                        GameObject platePreview = (GameObject)Instantiate(platePrefab.UIPrefab);
                        platePreview.transform.parent = item.transform;
                        platePreview.transform.localPosition = Vector3.zero;
                        NumberPlateSelect npSelect = platePreview.GetComponent<NumberPlateSelect>();
                        npSelect.SetupNumber(np.number);

                        // The preview's collider is destroyed so the preview is display-only
                        // inside the item.
                        Destroy(platePreview.collider);

                        UIPanel uiPanel = item.GetComponent<UIPanel>();
                        if (uiPanel != null)
                        {
                            Destroy(uiPanel);
                        }
                    }
                }
            }

            grid.repositionNow = true;
        }
        Invoke("Reposition", 0.5f);
    }

    /// <summary>
    /// Runs after a layout pass. It repositions the table, moves each page's scrollFocus marker to
    /// x 0.8231 outside phone scenes, and then re-enables the drag camera that the layout methods
    /// hid.
    /// </summary>
    void Reposition()
    {
        Table.Reposition();
        if (!Application.loadedLevelName.Contains("_IPhone"))
        {
            foreach(Transform child in Table.transform)
            {
                // A page has at most one marker, and a page with no items has none.
                Transform scrollFocus = utiles.findChildByName<Transform>(child.gameObject, "scrollFocus");
                if (scrollFocus != null)
                {                    
                    scrollFocus.localPosition = new Vector3(0.8231f, 0f, 0f);
                }
            }
        }
        DragCamera.gameObject.SetActive(true);
    }

    public void OnNumberPlateClicked(string data)
    {
        // Expects "a-b"; data without a '-' throws at parts[1].
        var parts = data.Split('-');
        // Anything after the second part is ignored, so "a-b-c" passes "a" and "b". The popup is
        // given this object and "BuyNumber" as its callback.
        utiles.findChildByName<AlertSellPopup>(this, "AlertSellPopup").BuyNumberPlateMessage(parts[0], parts[1], this.gameObject, "BuyNumber");
    }

    /// <summary>
    /// Both the plate buttons and the sell popup call this method. It runs the purchase as a
    /// coroutine.
    /// </summary>
    void BuyNumber(string num)
    {
        StartCoroutine(DoBuyNumberPlate(num));
    }

    IEnumerator DoBuyNumberPlate(string numberPlate)
    {
        // Checks once a second until LastDiffRevisionLock is -1 before sending anything.
        while (WizardManager.Current.LastDiffRevisionLock != -1)
        {
            yield return new WaitForSeconds(1f);
        }

        WWWForm form = new WWWForm();
        form.AddField("name", WizardManager.Current.Profile.Name);
        form.AddField("number", numberPlate);
        // The profile's pending diff is sent with the purchase.
        form.AddField("diff", WizardManager.Current.LastDiff());

        WWW www = new WWW(Config.ProfileServerUrl + "/Api/BuyNumber", form);
        yield return www;

        if (www.error == null)
        {
            try
            {
                BuyNumberPlateReply reply = LitJson.JsonMapper.ToObject<BuyNumberPlateReply>(www.text);
                // If the reply has no error, its diff is applied and the plate list is fetched and
                // rebuilt. If the reply does carry an error, nothing is shown.
                if (reply.error == null)
                {
                    WizardManager.Current.ApplyDiff(reply.diff, true);

                    utiles.ClearChildren(Table.transform);
                    StartCoroutine(LoadNumberPlatesFromServer());
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError(e.Message);
            }
        }
        // Set back to -1 whenever the request finishes, including transport errors and parse
        // exceptions.
        WizardManager.Current.LastDiffRevisionLock = -1;
        yield return null;
    }
}
