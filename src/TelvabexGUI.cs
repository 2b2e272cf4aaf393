using UnityEngine;

/// <summary>
/// The game's main GUI: the scene sets its buttons; the click handlers ask for a screen.
/// </summary>
public static class TelvabexGUI
{
	/// <summary>
	/// The main GUI's buttons and handlers (static, as the callers reach them through the type).
	/// </summary>
	public static class MainGui
	{
		public static Action shopButton;
		public static Action buyHoodButton;
		public static CameraRotate cameraRotate;
		public static GameObject onlineGui;
		public static GameObject mechanicButton;
		public static GameObject driverButton;
		/// <summary>Set by the scene: a closed PDA is inactive, which FindObjectOfType does not see.</summary>
		public static PdaGUI pdaGui;

		/// <summary>The last screen asked for: "Market", "Calendar" or "Race".</summary>
		public static string LastScreen;

		public static void ToggleMechanicButton(bool show)
		{
			if (mechanicButton)
				mechanicButton.SetActive(show);
		}

		public static void ToggleDriverButton(bool show)
		{
			if (driverButton)
				driverButton.SetActive(show);
		}

		public static void onMarketClicked(Action self, object data)
		{
			Open("Market");
		}

		public static void onCalendarClicked(Action self, object data)
		{
			Open("Calendar");
		}

		public static void onRaceClicked(Action self, object data)
		{
			Open("Race");
		}

		/// <summary>Opens the mechanic screen with camera rotation off; once it shows, the mechanic camera takes over
		/// (a refusal gives rotation back, closing switches back to "Main Camera").</summary>
		public static void onMechanicClicked(Action self, object data)
		{
			cameraRotate.enabled = false;
			MechanicGUI mechanic = Object.FindObjectOfType(typeof(MechanicGUI)) as MechanicGUI;
			mechanic.Show();
			if (mechanic.isShowing)
				(Object.FindObjectOfType(typeof(GarageCameraManager)) as GarageCameraManager).SwitchToCamera("MechanicCamera", 0.5f, CameraTransitionType.Moving);
		}

		/// <summary>Opens the PDA with camera rotation off; its close button gives rotation back.</summary>
		public static void onPdaClicked(Action self, object data)
		{
			cameraRotate.enabled = false;
			pdaGui.Show();
		}

		/// <summary>Buys the unlock of hood data (zero-based, so market tier data + 1) in the in-app store;
		/// once paid the hood is unlocked and OnBuyHood fires.</summary>
		public static void buyHoodClicked(Action self, object data)
		{
			int hood = (int)data;
			GoogleInAppManager.Purchase("Unlock_Next_Hood_" + (hood + 1), (id, paid) =>
			{
				if (!paid)
					return;
				Wizard w = WizardManager.Current;
				w.Profile.LastUnlockedHood = hood;
				w.Save();
				w.Profile.OnBuyHoodFire(hood);
			});
		}

		static void Open(string screen)
		{
			LastScreen = screen;
			Debug.Log("Screen requested: " + screen);
		}
	}
}
