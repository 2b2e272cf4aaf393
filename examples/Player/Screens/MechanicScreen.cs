/*
 * Builds four roots, garageCamera, mainGui, mechanic and driver, and stores several of their parts
 * in TelvabexGUI.MainGui fields. Those fields are shared with other screens that set the same
 * members. Button gives each button a sprite named after it and a BoxCollider, and only some
 * buttons get click handlers here. The last step reads the profile's primary driver and pushes it
 * into the driver board, so the profile must already be loaded when Build runs.
 */
using TelvabexProfile;
using UnityEngine;

/// <summary>
/// The garage's mechanic: the main GUI's buttons, badges, chat, clan and news, the camera with its rotation,
/// the mechanic screen with its four tab anchors and the suspension panel, and the driver panel with its board.
/// </summary>
[Screen("mechanic")]
public static class MechanicScreen
{
	public static void Build()
	{
		GameObject cam = Scene.Make("garageCamera");
		cam.AddComponent<GarageCameraManager>();
		TelvabexGUI.MainGui.cameraRotate = cam.AddComponent<CameraRotate>();
		Scene.Make<Camera>("Main Camera", cam);
		// The mechanic camera starts disabled while the main camera stays on.
		Scene.Make<Camera>("MechanicCamera", cam).enabled = false;

		GameObject main = Scene.Make("mainGui");
		Action mechanicButton = Button("mechanicButton", main);
		TelvabexGUI.MainGui.mechanicButton = mechanicButton.gameObject;
		TelvabexGUI.MainGui.driverButton = Button("driverButton", main).gameObject;
		Scene.Make<Badges>("badges", main);
		Scene.Make<ChatGui>("chat", main);
		Scene.Make<PRManagerListener>("prManager", main);
		Scene.Make<PRManagerGUI>("news", main);
		ClanGui clan = Scene.Make<ClanGui>("clan", main);
		clan.widget = Scene.Make("clanWidget", clan.gameObject).transform;
		TelvabexGUI.MainGui.onlineGui = Scene.Make("onlineGui", main);
		TelvabexGUI.MainGui.onlineGui.SetActive(false);

		MechanicGUI mech = Scene.Make<MechanicGUI>("mechanic");
		mech.gui1 = Scene.Make("mechanicPanel", mech.gameObject);
		// The panel and everything under it start inactive, so Player.Find cannot reach these
		// buttons until something activates the panel.
		mech.gui1.SetActive(false);
		mech.closeButton = Button("closeButton", mech.gui1);
		mech.upgradeButton = Button("upgradeButton", mech.gui1);
		mech.tuneButton = Button("tuneButton", mech.gui1);
		mech.plateButton = Button("plateButton", mech.gui1);
		mech.customizeButton = Button("customizeButton", mech.gui1);
		mech.raceButton = Button("raceButton", mech.gui1);
		// Of the panel's buttons, only race gets a handler here; close, upgrade, tune, plate and
		// customize stay unwired.
		mech.raceButton.OnClicked += mech.onRaceButtonClicked;
		// Only the Upgrade anchor is kept, because the suspension panel is built under it; the
		// other three anchors are placeholders found by name.
		GameObject upgrade = Scene.Make("AnchorCenterTable(Upgrade)", mech.gui1);
		Scene.Make("AnchorCenterTable(Tuning)", mech.gui1);
		Scene.Make("AnchorBottomTable(NumberPlate)", mech.gui1);
		Scene.Make("AnchorBottomTable(Customize)", mech.gui1);
		mechanicButton.OnClicked += TelvabexGUI.MainGui.onMechanicClicked;

		SuspensionItemInfo susp = Scene.Make<SuspensionItemInfo>("suspension", upgrade);
		foreach (string name in new[] { "nameLabel", "descLabel", "priceLabel", "xpLabel" })
			Scene.Make<UILabelDynamic>(name, susp.gameObject);
		foreach (string name in new[] { "bg", "lockIcon", "priceIcon", "focusIcon" })
			Scene.Make<UITextureDynamic>(name, susp.gameObject);
		foreach (string name in new[] { "Buy", "Equip", "Prev", "Next" })
		{
			// Each button is both an Action and a UIButtonMessage sending its capitalised name to
			// the panel: "buyButton" sends "Buy", "nextButton" sends "Next".
			UIButtonMessage message = Button(name.ToLower() + "Button", susp.gameObject).gameObject.AddComponent<UIButtonMessage>();
			message.target = susp.gameObject;
			message.functionName = name;
		}
		// Five slots, each with a lit and a dark icon sprite.
		susp.slots = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			susp.slots[i] = Scene.Make("slot" + i, susp.gameObject);
			Scene.Make<UISprite>("icon", susp.slots[i]).spriteName = "slot_lit";
			Scene.Make<UISprite>("icon_d", susp.slots[i]).spriteName = "slot_dark";
		}
		// Each of the three info widgets sends "Activate" to the suspension panel.
		CarStiffnessInfo stiffness = Scene.Make<CarStiffnessInfo>("stiffnessInfo", susp.gameObject);
		stiffness.target = susp.gameObject;
		stiffness.funcName = "Activate";
		CarWidthInfo width = Scene.Make<CarWidthInfo>("widthInfo", susp.gameObject);
		width.target = susp.gameObject;
		width.funcName = "Activate";
		CarTractionInfo traction = Scene.Make<CarTractionInfo>("tractionInfo", susp.gameObject);
		traction.target = susp.gameObject;
		traction.funcName = "Activate";

		DriverGUI driver = Scene.Make<DriverGUI>("driver");
		driver.gui = Scene.Make("driverPanel", driver.gameObject);
		driver.gui.AddComponent<UISprite>().spriteName = "driver_panel";
		driver.gui.AddComponent<BoxCollider>();
		DriverBoard board = Scene.Make<DriverBoard>("driverBoard", driver.gui);
		board.powerBar = Scene.Make<UISlider>("powerBar", board.gameObject);
		board.power_dBar = Scene.Make<UISlider>("power_dBar", board.gameObject);
		board.gripBar = Scene.Make<UISlider>("gripBar", board.gameObject);
		board.grip_dBar = Scene.Make<UISlider>("grip_dBar", board.gameObject);
		board.weightBar = Scene.Make<UISlider>("weightBar", board.gameObject);
		board.weight_dBar = Scene.Make<UISlider>("weight_dBar", board.gameObject);
		GarageV0 garage = WizardManager.Current.Profile.Garage;
		// An out-of-range index, such as -1 or any index into an empty driver list, yields null,
		// and the three board updates receive that null.
		DriverItemV0 primary = garage.PrimaryDriver >= 0 && garage.PrimaryDriver < garage.Drivers.Count ? garage.Drivers[garage.PrimaryDriver] : null;
		board.UpdateAccuracyInfo(primary);
		board.UpdateAggressionInfo(primary);
		board.UpdateReflexesInfo(primary);
	}

	static Action Button(string name, GameObject parent)
	{
		Action button = Scene.Make<Action>(name, parent);
		button.gameObject.AddComponent<UISprite>().spriteName = name;
		button.gameObject.AddComponent<BoxCollider>();
		return button;
	}
}
