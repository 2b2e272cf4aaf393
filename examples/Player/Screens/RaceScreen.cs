/*
 * Builds the race scene in dependency order, starting with the AssignmentConeLogic whose Session
 * both cars are registered into. The HUD's CloseShaveManager is made first because Car gives each
 * car's CheckCloseShave a reference to it. Box makes every collider, whether it is a trigger or
 * solid. Car must add both players before MainPlayer is chosen, and the door trigger is wired to
 * the entry trigger before any car exists.
 */
using PelriVio;
using UnityEngine;

/// <summary>
/// A race start: two players' cars in the garage behind its door, an entry trigger that opens it, a close
/// shave spot with its HUD, a shaking camera, a billboard, an aimer, a blinking wreck and the radio.
/// </summary>
[Screen("race")]
public static class RaceScreen
{
	public static void Build()
	{
		GameSession session = Scene.Make<AssignmentConeLogic>("race").Session;
		Shake shake = Scene.Make<Shake>("MainCamera");
		shake.gameObject.AddComponent<Camera>();
		shake.tag = "MainCamera";
		shake.transform.localPosition = new Vector3(0, 3, -10);
		// Shakes only sideways and up, since z is 0.
		shake.shakeAmount = new Vector3(0.2f, 0.2f, 0);
		Scene.Make<Camera>("MainConeCamera").transform.localPosition = new Vector3(30, 10, 0);

		GameObject hud = Scene.Make("hud");
		CloseShaveManager shaves = hud.AddComponent<CloseShaveManager>();
		shaves.meter = Scene.Make<UISlider>("meter", hud);
		// The meter starts empty and the label starts hidden until CloseShaveManager.ShowLabel
		// turns it on.
		shaves.meter.sliderValue = 0;
		shaves.label = Scene.Make<UILabel>("closeShaveLabel", hud).gameObject;
		shaves.label.GetComponent<UILabel>().text = "Close shave!";
		shaves.label.SetActive(false);

		GameObject garage = Scene.Make("garage");
		Animation door = Scene.Make<Animation>("Door_Opening", garage);
		door.clips.AddRange(new[] { "OpenDoor:2", "CloseDoor:2" });
		DoorTrigger doorTrigger = Box("doorTrigger", garage, Vector3.zero, new Vector3(14, 4, 10), true).gameObject.AddComponent<DoorTrigger>();
		// A root trigger at x 5.5, just inside the garage box's +7 edge, aimed at the door
		// trigger's object with "OpenDoor" and tag "body".
		EntryTrigger entry = Box("entryTrigger", null, new Vector3(5.5f, 0, 0), new Vector3(1, 4, 10), true).gameObject.AddComponent<EntryTrigger>();
		entry.tagToCheck = "body";
		entry.target = doorTrigger.gameObject;
		entry.funcName = "OpenDoor";
		Box("closeShave", null, new Vector3(30, 0, 2.5f), new Vector3(4, 2, 4), true).gameObject.tag = "CloseShave";

		CarOwner car = Car("car", 0, 2, shaves, session);
		Scene.Make<CloseShaveLaser>("laser", car.gameObject);
		Car("rival", 1, -3, shaves, session);
		// Players[0] is the "car" player because Car adds players in call order.
		session.MainPlayer = session.Players[0];
		// The 14-wide door box spans x -7 to 7, so both cars, at x 2 and -3, start inside it.
		doorTrigger.AddOccupant(car);

		RotateTowards aimer = Scene.Make<RotateTowards>("aimer");
		aimer.transform.localPosition = new Vector3(10, 5, -10);
		aimer.target = car.transform;
		Scene.Make<billboard>("sign").transform.localPosition = new Vector3(20, 2, 5);

		GameObject wreck = Scene.Make("wreck");
		wreck.transform.localPosition = new Vector3(60, 0, 20);
		wreck.AddComponent<BlinkCar>();
		Box("collider", wreck, Vector3.zero, new Vector3(4, 1, 2), false);
		Scene.Make<MeshRenderer>("mesh", wreck);
		Scene.Make<Projector>("shadow", wreck);

		GameObject radio = Scene.Make("radio");
		// RadioChanger is added to an inactive object, so its Awake runs only on SetActive(true),
		// after audios is set.
		radio.SetActive(false);
		radio.AddComponent<AudioSource>();
		radio.AddComponent<RadioChanger>().audios = new[] { "Radio/track1", "Radio/track2", "Radio/track3" };
		radio.SetActive(true);
	}

	static BoxCollider Box(string name, GameObject parent, Vector3 at, Vector3 size, bool trigger)
	{
		// A null parent makes the box a root object, and at is its local position.
		BoxCollider box = Scene.Make<BoxCollider>(name, parent);
		box.transform.localPosition = at;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>A player with one car: the car's body collider sits two levels below its CarOwner.</summary>
	static CarOwner Car(string name, int user, float x, CloseShaveManager shaves, GameSession session)
	{
		CarOwner owner = Scene.Make<CarOwner>(name);
		// CarIndex keeps its default 0, which matches this car's place as the only entry in
		// CarsData.
		owner.UserIndex = user;
		owner.transform.localPosition = new Vector3(x, 0, 0);
		owner.gameObject.AddComponent<Rigidbody>();
		// Every car reports to the same HUD manager.
		owner.gameObject.AddComponent<CheckCloseShave>().closeShaveManager = shaves;
		Box("body", Scene.Make("model", owner.gameObject), Vector3.zero, new Vector3(4, 1, 2), false);
		GameSession.PlayerData player = new GameSession.PlayerData { Index = user };
		player.CarsData.Add(new GameSession.CarData { owner = owner });
		session.Players.Add(player);
		return owner;
	}
}
