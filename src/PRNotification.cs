/*
 * Shows one PRManager notification as an icon and a text key, and acts on it when clicked. Awake
 * finds the Icon and Label children, and Setup must run before a click so that a notification is
 * present. OnClick branches on the notification's Action: LoadMarket and LoadCalendar open those
 * screens and close the PRManager UI, while LoadCar and LoadDriver set up a calendar-event game
 * restricted to the notified item. Every action needs a PRManagerListener in the scene.
 */
using UnityEngine;

public class PRNotification : MonoBehaviour 
{
  public UITextureDynamic Icon;
  public UILabelDynamic Text;

  private PRManager.Notification MyNotification;

  private int garage;
  private int game;
  private int lastUnlockedHood;

  void Awake()
  {
    Icon =utiles.findChildByName<UITextureDynamic>(this,"Icon");
    Text = utiles.findChildByName<UILabelDynamic>(this, "Label");
  }
	
	void Start () 
  {
		
	}

  public void Setup(PRManager.Notification notif)
  {
    MyNotification = notif;
    // Icon is checked because Awake may not have found a child named Icon.
    if (Icon)
    {
      Icon.File = notif.Icon;
    }
    Text.TextKey = notif.Text;
  }
	
  void OnClick()
  {
    Debug.Log("Trigger " + MyNotification.ID);

    TelvabexProfile.ProfileV0 profile = WizardManager.Current.Profile;
    int driverIndex = -1;
    int carIndex = -1;

    PRManagerListener listener = FindObjectOfType(typeof(PRManagerListener)) as PRManagerListener;
    // Without the listener nothing happens, not even closing the GUI.
    if (listener == null)
    {
      Debug.LogError("PRManageListener not found!");
      return;
    }

    if (MyNotification.Action == "LoadMarket")
    {
      TelvabexGUI.MainGui.onMarketClicked(null, null);

      // Close PRManager UI.
      listener.RemovePRManagerGUI();

      // The notification indicator and slider are hidden only when this instance is the object
      // named NotifTab.
      if (gameObject.name == "NotifTab")
      {
        listener.PRManagerNotification(false);
        listener.HideSlider();
      }

      PRManagerGUI gui = FindObjectOfType(typeof(PRManagerGUI)) as PRManagerGUI;
      if (gui != null)
      {
        gui.Close();
      }
    }
    else if (MyNotification.Action == "LoadCalendar")
    {
      TelvabexGUI.MainGui.onCalendarClicked(null, MyNotification.ID);

      // Close PRManager UI.
      listener.RemovePRManagerGUI();

      if (gameObject.name == "NotifTab")
      {
        listener.PRManagerNotification(false);
        listener.HideSlider();
      }

      PRManagerGUI gui = FindObjectOfType(typeof(PRManagerGUI)) as PRManagerGUI;
      if (gui != null)
      {
        gui.Close();
      }
    }
    else if (MyNotification.Action == "LoadDriver" ||
        MyNotification.Action == "LoadCar")
    {
      if (MyNotification.Action == "LoadCar")
      {
        carIndex = profile.Garage.GetCarIndex(MyNotification.Data);
      }
      else if (MyNotification.Action == "LoadDriver")
      {
        TelvabexProfile.DriverItemV0 driver = profile.GetDriverByKey(MyNotification.Data);
        if (driver != null)
        {
          // A found driver switches play to Crew; a missing one falls back to Solo and leaves both
          // indices at -1.
          driverIndex = profile.Garage.GetIndexOfDriver(driver);
          profile.playType = TelvabexProfile.ProfileV0.PlayType.Crew;
        }
        else
        {
          Debug.LogError("Can not find driver " + MyNotification.Data);
          carIndex = -1;
          profile.playType = TelvabexProfile.ProfileV0.PlayType.Solo;
        }
      }

      garage = 0;
      game = 0;

      // At this stage, let's assume the driver/car is always in CalendarEvent
      // game mode, and let's use the unlock level to decide which hood to go.
      lastUnlockedHood = profile.MarketPlace.GetItem(MyNotification.Data).Level - 1;

      // Enter Calendar mode.
      for (int i = 0; i < profile.Areas[lastUnlockedHood].Garages.Count; i++)
      {
        // The first garage of type CalendarEvent is used; if none matches, garage stays 0, and
        // game is always 0. For example, an item of level 3 searches area index 2.
        if (profile.Areas[lastUnlockedHood].Garages[i].Type == TelvabexProfile.GameMode.CalendarEvent)
        {
          garage = i; game = 0;
          break;
        }
      }
      TelvabexProfile.GamePropertyV0 gameProperty = profile.Areas[lastUnlockedHood].Garages[garage].Games[game];
      if (gameProperty != null)
      {
        // The chosen game is re-randomized and given career AI, then its MarketRestriction is
        // replaced with a new list holding only the notified item's key.
        gameProperty.RandomizeGameProperty();
        gameProperty.SetupCareerAI();

        gameProperty.MarketRestriction = new System.Collections.Generic.List<string>();
        gameProperty.MarketRestriction.Add(MyNotification.Data);

        // LoadCar passes its car with no driver, LoadDriver its driver with no car; null
        // selections only when neither is found.
        if (driverIndex != -1 || carIndex != -1)
        {
          WizardManager.Current.SetCurrentGame(
            new int[] { driverIndex }, new int[] { carIndex }, lastUnlockedHood, garage, game, true, System.DateTime.UtcNow);
        }
        else
        {
          WizardManager.Current.SetCurrentGame(null, null, lastUnlockedHood, garage, game, true, System.DateTime.UtcNow);
        }

        // The TeamVSTeam created here takes the prepared game as its overrideGame.
        TeamVSTeam teamVSTeam = TeamVSTeam.Create();

        if (gameProperty != null)
        {
          teamVSTeam.overrideGame = gameProperty;
        }
      }
      else
      {
        Debug.LogError("GamePropertyV0 not found");
      }

      // Close PRManager UI.
      PRManagerGUI gui = FindObjectOfType(typeof(PRManagerGUI)) as PRManagerGUI;
      // Unlike the other two branches, this one closes only the PRManagerGUI and leaves the
      // listener's GUI, indicator and slider as they are.
      if (gui != null)
      {
        gui.Close();
      }
    }
  }

	void OnSelectItem ()
	{
		
	}

	void OnUnSelectItem()
	{
		
	}
}
