/*
 * Drives the garage mechanic panel, which shows one of four anchored sub-tables (upgrade, tuning,
 * number plate, customize) selected by tab buttons. Start subscribes to wizard diffs, finds helper
 * components by type when they are unassigned, hooks the tab and close buttons, and looks up the
 * anchors by child name. Show refuses when there is no primary car or the car is a special one;
 * otherwise it hides badges, chat and the PR GUI, turns on gui1 and gui2, and clicks the upgrade
 * tab. HideAll reverses this and moves the garage camera back to "Main Camera". Start must run
 * before Show or HideAll, since both use the anchors.
 */
using UnityEngine;
using TelvabexProfile;

public class MechanicGUI : MonoBehaviour
{
	private GameObject SelectedGUIObj = null;

	// child game objects
	public GameObject gui1 = null;
	public GameObject gui2 = null;
	
	// actions
	public Action raceButton = null;
	public UILabel raceButtonLabel = null;
	public Action closeButton = null;
	public Action upgradeButton = null;
	public Action tuneButton = null;
	public Action plateButton = null;
	public Action customizeButton = null;

	// current tab
	Action currentTab = null;
	// current anchors game objects
	Transform anchorUpgrade;
	Transform anchorTuning;
	Transform anchorNumber;
	Transform anchorCustomize;
	
	// visibility
	public bool isShowing = false;
	
	// wizard
	public Wizard wiz = null;
	
	GarageCameraManager gcm = null;
	public Badges badgeGui = null;
	public ChatGui chatGui = null;
	public PRManagerListener prm = null;

	void OnDestroy()
	{
		// The handler is left subscribed while the application is quitting.
		if(!WizardManager.ApplicationIsQuiting)
			WizardManager.Current.OnApplyDiff -= updateWizard;
	}
	
	void Start()
	{
		// Keeps wiz pointing at WizardManager.Current after each diff; OnDestroy removes this
		// handler.
		WizardManager.Current.OnApplyDiff += updateWizard;
		
		if(wiz == null)
			updateWizard();
		
		if(gcm == null)
			gcm = FindObjectOfType(typeof(GarageCameraManager)) as GarageCameraManager;
		
		if(badgeGui == null)
			badgeGui = FindObjectOfType(typeof(Badges)) as Badges;
		
		if(chatGui == null)
			chatGui = FindObjectOfType(typeof(ChatGui)) as ChatGui;
		
		if(prm == null)
			prm = FindObjectOfType(typeof(PRManagerListener)) as PRManagerListener;
		
		
		// Only these five buttons are hooked here, and a null button is skipped.
		if(closeButton != null)
			closeButton.OnClicked += onCloseButtonClicked;
		if(upgradeButton != null)
			upgradeButton.OnClicked += onUpgradeButtonClicked;
		if(tuneButton != null)
			tuneButton.OnClicked += onTuneButtonClicked;
		if(plateButton != null)
			plateButton.OnClicked += onPlateButtonClicked;
		if(customizeButton != null)
			customizeButton.OnClicked += onCustomizeClicked;
	
		// The anchors are found by exact child name; if a child is renamed its field stays null
		// and the tab handlers throw NullReferenceException.
		anchorUpgrade = utiles.findChildByName<Transform>(gameObject, "AnchorCenterTable(Upgrade)");
		anchorTuning = utiles.findChildByName<Transform>(gameObject, "AnchorCenterTable(Tuning)");
		anchorNumber = utiles.findChildByName<Transform>(gameObject, "AnchorBottomTable(NumberPlate)");
		anchorCustomize = utiles.findChildByName<Transform>(gameObject, "AnchorBottomTable(Customize)");
	}
	
	private void updateWizard()
	{
		wiz = WizardManager.Current;
	}
	
	////////////////////////////////
	// handle changing portraits
	private void showCurrentTab(Action tab)
	{
		currentTab = tab;
	}
	
	private void onCloseButtonClicked(Action self, object data)
	{
		// enabling camera rotation
		if(TelvabexGUI.MainGui.cameraRotate != null)
			TelvabexGUI.MainGui.cameraRotate.EnableAll(this);

		HideAll();
	}

	/// <summary>
	/// Hides all four anchors without showing any.
	/// </summary>
	private void onServiceButtonClicked(Action self, object data)
	{
		currentTab = self;
		
		// deactivate all
		anchorUpgrade.gameObject.SetActive(false);
		anchorTuning.gameObject.SetActive(false);
		anchorNumber.gameObject.SetActive(false);
		anchorCustomize.gameObject.SetActive(false);
	}	

	/// <summary>
	/// Each tab handler hides the other three anchors and then shows its own, so at most one anchor
	/// is active.
	/// </summary>
	private void onUpgradeButtonClicked(Action self, object data)
	{
		currentTab = self;
		// disable older
		anchorTuning.gameObject.SetActive(false);
		anchorNumber.gameObject.SetActive(false);
		anchorCustomize.gameObject.SetActive(false);
		// activate upgrade
		anchorUpgrade.gameObject.SetActive(true);
	}

	private void onTuneButtonClicked(Action self, object data)
	{
		currentTab = self;
		// disable older
		anchorUpgrade.gameObject.SetActive(false);
		anchorNumber.gameObject.SetActive(false);
		anchorCustomize.gameObject.SetActive(false);
		// activate tuning
		anchorTuning.gameObject.SetActive(true);
	}

	private void onPlateButtonClicked(Action self, object data)
	{
		currentTab = self;
		// disable older
		anchorUpgrade.gameObject.SetActive(false);
		anchorTuning.gameObject.SetActive(false);
		anchorCustomize.gameObject.SetActive(false);
		// activate plate
		anchorNumber.gameObject.SetActive(true);
	}

	private void onCustomizeClicked(Action self, object data)
	{
		currentTab = self;
		// disable older
		anchorUpgrade.gameObject.SetActive(false);
		anchorTuning.gameObject.SetActive(false);
		anchorNumber.gameObject.SetActive(false);
		// activate customize
		anchorCustomize.gameObject.SetActive(true);
	}
	
	// race action
	public void onRaceButtonClicked(Action self, object data)
	{
		HideAll();
		TelvabexGUI.MainGui.onRaceClicked(null,null);
	}
	
	private void onSellCarClicked(Action self, object data)
	{
	}
	
	// the rest
	private void OnEnable()
	{
	}
	
	private void OnDisable()
	{
	}
	
	////////////////////////////////
	// show/hide
	public void Show()
	{
		if(wiz == null)
			updateWizard();
		if(wiz != null)
		{
			// A PrimaryCar of -1 means there is no primary car, so the panel is not shown.
			int carIndex = wiz.Profile.Garage.PrimaryCar;
			if(carIndex == -1) 
				{
				Debug.Log("MechanicGUI:: primary car is -1");
				return;
				}
			
			TelvabexProfile.Car car = wiz.Profile.Garage.Cars[carIndex];
			// The key is matched by substring; a key containing "Premium_", "Boss_" or "Police_"
			// gets the alert, camera rotation is re-enabled, and isShowing stays false.
			if(car.ToLastVersion().Key.Contains ("Premium_") || car.ToLastVersion().Key.Contains ("Boss_")|| car.ToLastVersion().Key.Contains ("Police_"))
			{
				GuiManager.ShowOKMessage2("Alert!", "Cannot upgrade special cars", "OK", null, "Generic/dialogues/dialouge_03","OKmessageButton", false, null);

				// enabling camera rotation
				if(TelvabexGUI.MainGui.cameraRotate != null)
					TelvabexGUI.MainGui.cameraRotate.EnableAll(this);


				return;
			}
		}
	
			
		isShowing = true;
		
		// The lookups are repeated here because these components may not have existed when Start
		// ran.
		if(badgeGui == null)
			badgeGui = FindObjectOfType(typeof(Badges)) as Badges;
		if(badgeGui)
			badgeGui.HideBadge();
		
		if(chatGui == null)
			chatGui = FindObjectOfType(typeof(ChatGui)) as ChatGui;
		if(chatGui)
			chatGui.HideChat();
		
		if(prm == null)
			prm = FindObjectOfType(typeof(PRManagerListener)) as PRManagerListener;
		if(prm)
			prm.RemovePRManagerGUI();


       
		if(gui1) gui1.SetActive(true);
		if(gui2) gui2.SetActive(true);
		
		// make upgrade active
		currentTab = upgradeButton;
		// Opens the upgrade tab first; upgradeButton must be assigned or this throws.
		currentTab.OnClick();
		// The clan widget stays hidden while the panel is open; HideAll restores it only when
		// onlineGui is inactive.
		ClanGui.Instanse.widget.gameObject.SetActive(false);
	}
	
	public void HideAll()
	{
        isShowing = false;
		// need to bring these back
		if(badgeGui == null)
			badgeGui = FindObjectOfType(typeof(Badges)) as Badges;
		if(badgeGui)
			badgeGui.ShowBadge();
		
		if(chatGui == null)
			chatGui = FindObjectOfType(typeof(ChatGui)) as ChatGui;
		if(chatGui)
			chatGui.ShowChat();



		anchorUpgrade.gameObject.SetActive(false);
		anchorTuning.gameObject.SetActive(false);
		anchorNumber.gameObject.SetActive(false);
		anchorCustomize.gameObject.SetActive(false);
		
		if(gui1) gui1.SetActive(false);
		if(gui2) gui2.SetActive(false);
		
		// Returns to the main camera with a 0.1 s move; SwitchToCamera ignores the call if "Main
		// Camera" is already the pending target.
		if(gcm == null)
			gcm = FindObjectOfType(typeof(GarageCameraManager)) as GarageCameraManager;
		if(gcm)
			gcm.SwitchToCamera("Main Camera", 0.1f, CameraTransitionType.Moving);
		
		if(!TelvabexGUI.MainGui.onlineGui.activeSelf)
		{
			ClanGui.Instanse.widget.gameObject.SetActive(true);
		}
    
	}

}
