/*
 * Exercises the race screen's scripts by pushing the car and the rival with set commands, waiting,
 * and then reading the dump, the profile and a few components directly. It covers close shaves,
 * the garage door, entry triggers, the laser meter, the forwarders, camera shake and facing, the
 * spline, the blinking wreck and the radio. Scene.Make adds extra objects to the built scene, and
 * Engine.Frame and Engine.MouseDown step it by hand.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The race scripts, hosted through the Player's race screen.
/// </summary>
public class RaceTests : WorldTest
{
	[Fact]
	public void Race_ShaveScoresOnce_DoorOpensThenClosesAfterLastCar_EntryOnce_WreckGoes_RadioMovesOn()
	{
		Build("race");
		// The car drives through at 15 first, and the rival follows later. The door must open for
		// the first car and close only after the rival, the last car, has passed.
		string shown = Run("set car Rigidbody velocity 15 0 0", "wait 0.5", "show garage", "wait 2", "show hud",
			"set rival Rigidbody velocity 15 0 0", "wait 1", "show garage", "wait 2", "show", "profile");

		Assert.Contains("Door_Opening  animation OpenDoor", shown);
		Assert.Contains("closeShaveLabel  label \"Close shave!\"", shown);
		Assert.Contains("Door_Opening  animation CloseDoor", shown);
		// Although both cars pass, the close shave is counted once, since the rival is another
		// player's car.
		Assert.Equal(1, shown.Split("closeShaveLabel").Length - 1);
		// The trailing space keeps WallTapper from also matching the WallTapperAchievement keys.
		foreach (string key in new[] { "WallTapper ", "WallTapperAchievement1 ", "WallTapperAchievement2 ", "WallTapperAchievement3 " })
		{
			Assert.Contains("achievement " + key + "1/", shown);
		}
		// The entry trigger is gone after firing, and the cone focus was updated once.
		Assert.DoesNotContain("entryTrigger", shown);
		Assert.Equal(1, GameSessionManager.Current.ConeFocusUpdates);
		Assert.DoesNotContain("wreck", shown);
		Assert.Contains("radio  audio Radio/track2 playing", shown);
	}

	[Fact]
	public void CloseShave_TooSlow_SlowedInside_OrAnotherPlayersCar_CountsNothing()
	{
		Build("race");
		// Three passes that must not count: the car at 8, too slow; the car at 15 that drops to 9
		// inside before speeding up again; and the rival's car at 15.
		string shown = Run("set car Transform localPosition 20 0 0", "set car Rigidbody velocity 8 0 0", "wait 2",
			"set car Transform localPosition 20 0 0", "set car Rigidbody velocity 15 0 0", "wait 0.5",
			"set car Rigidbody velocity 9 0 0", "set car Rigidbody velocity 15 0 0", "wait 1",
			"set rival Transform localPosition 20 0 0", "set rival Rigidbody velocity 15 0 0", "wait 1.5", "show hud", "profile");

		Assert.DoesNotContain("closeShaveLabel", shown);
		Assert.DoesNotContain("WallTapper", shown);
	}

	[Fact]
	public void Laser_FillsMeterByDistance_PastTheCarsOwnCollider()
	{
		Build("race");
		// The laser sits 4 units from the car's centre, outside the car's own collider. At that
		// distance the meter reads 0.8.
		string shown = Run("set closeShave Transform localPosition 30 0 4", "set car Transform localPosition 30 0 0", "show hud/meter");

		Assert.Contains("meter  slider 0.8", shown);
	}

	[Fact]
	public void Door_OpensAtGameSpeed_AndDoesNothingBeforeAnOccupant()
	{
		Build("race");
		Animation door = GameObject.Find("Door_Opening").GetComponent<Animation>();
		// A door trigger with no car inside must not start the OpenDoor animation.
		Scene.Make<DoorTrigger>("emptyDoor").OpenDoor();
		Assert.False(door.IsPlaying("OpenDoor"));

		// With the game running at double speed, the door animation plays at speed 2.
		GameSessionManager.Current.GameTimeSpeed = 2;
		Run("send doorTrigger OpenDoor");
		Assert.Equal(2, door["OpenDoor"].speed);
	}

	[Fact]
	public void EntryTrigger_StartsTargetOpposite_FiresOnceOnNamedColliderOnly()
	{
		Build("race");
		// MAIN is created active and target inactive. After one frame, each trigger has set its
		// target to the opposite of its function.
		GameObject target = Scene.Make("target"), main = Scene.Make("MAIN");
		target.SetActive(false);
		EntryTrigger disable = Entry("disable", "body", target), enable = Entry("enable", "nobody", null);
		Run("wait 0.02");
		Assert.True(target.activeSelf);
		Assert.False(main.activeSelf);

		// Moving the car into both triggers fires only the one watching the "body" collider. That
		// trigger turns its own object off so it can't fire again, and the one watching "nobody"
		// stays.
		Run("set car Transform localPosition 40 0 0");
		Assert.False(target.activeSelf);
		Assert.False(disable.gameObject.activeSelf);
		Assert.True(enable.gameObject.activeSelf);
		Assert.False(main.activeSelf);
	}

	static EntryTrigger Entry(string func, string name, GameObject target)
	{
		// Each trigger box sits at x 40, where the tests move the car.
		BoxCollider box = Scene.Make<BoxCollider>(func);
		box.isTrigger = true;
		box.transform.localPosition = new Vector3(40, 0, 0);
		EntryTrigger e = box.gameObject.AddComponent<EntryTrigger>();
		e.funcName = func;
		e.tagToCheck = name;
		e.target = target;
		return e;
	}

	/// <summary>Gets the forwarded messages.</summary>
	class Got : MonoBehaviour
	{
		/// <summary>
		/// Records the last object passed by each forwarded message.
		/// </summary>
		public GameObject hit, down;
		void OnGameObjectCollision(GameObject g) { hit = g; }
		void OnGameObjectMouseDown(GameObject g) { down = g; }
	}

	[Fact]
	public void Forwarders_PassHitAndClickWithTheirObject()
	{
		Build("race");
		Got got = Scene.Make<Got>("got");
		ForwardOnCollision wall = Scene.Make<ForwardOnCollision>("wall");
		// The wall's collider is at x 40, so moving the car to x 39 makes them touch.
		wall.gameObject.AddComponent<BoxCollider>().transform.localPosition = new Vector3(40, 0, 0);
		wall.to = new[] { got.gameObject };
		ForwardOnMouseDown button = Scene.Make<ForwardOnMouseDown>("button");
		button.to = new[] { got.gameObject };

		Run("set car Transform localPosition 39 0 0");
		Engine.MouseDown(button.gameObject);
		Assert.Same(wall.gameObject, got.hit);
		Assert.Same(button.gameObject, got.down);
	}

	[Fact]
	public void Shake_MovesAboutItsStart_BillboardAndAimerFaceAway()
	{
		Build("race");
		Transform cam = GameObject.Find("MainCamera").transform;
		Vector3 sum = Vector3.zero;
		float most = 0;
		// Over 500 frames, the camera's offset from its start (0, 3, -10) never leaves the z
		// plane. Its mean stays under a fifth of its largest swing, so it shakes about the start
		// rather than drifting.
		for (int i = 0; i < 500; i++)
		{
			Engine.Frame();
			Vector3 off = cam.localPosition - new Vector3(0, 3, -10);
			Assert.Equal(0f, off.z);
			sum += off;
			most = Math.Max(most, off.magnitude);
		}
		Assert.True(most > 0.05f && (sum / 500).magnitude < most / 5);

		Transform sign = GameObject.Find("sign").transform, aimer = GameObject.Find("aimer").transform;
		// The sign's forward points from the camera toward the sign, so it faces away from the
		// camera.
		Assert.True((sign.forward - (sign.position - cam.position).normalized).magnitude < 0.01f);
		Run("set car Transform localPosition 20 0 0");
		// After the car moves to (20, 0, 0), the aimer's forward points at it.
		Assert.True((aimer.forward - (new Vector3(20, 0, 0) - aimer.position).normalized).magnitude < 0.01f);
		Time.timeScale = 0;
		Engine.Frame();
		Assert.True((sign.forward - (sign.position - new Vector3(30, 10, 0)).normalized).magnitude < 0.01f);
	}

	[Fact]
	public void Spline_PassesThroughItsPointsInOrder()
	{
		// With four points, the parameters 0, 1/3, 2/3 and 1 must hit each point in order. Unity's
		// Vector3 == compares within a small tolerance.
		CatmullRomSplines spline = new CatmullRomSplines();
		Vector3[] points = { new Vector3(1, 0, 0), new Vector3(0, 2, 0), new Vector3(0, 0, 3), new Vector3(-1, 1, 0) };
		foreach (Vector3 p in points)
		{
			spline.AddPoint(p);
		}
		for (int i = 0; i < points.Length; i++)
		{
			spline.GetInterpolatedPoint(i / 3f, out Vector3 v);
			Assert.True(v == points[i]);
		}
		// At 0.9 the curve is still short of the last point.
		spline.GetInterpolatedPoint(0.9f, out Vector3 late);
		Assert.True((late - points[3]).magnitude > 0.1f);
	}

	[Fact]
	public void BlinkCar_TurnsCollidersOffAtOnce_OnItsRootToo_TogglesBody_GoesAfterSixSteps()
	{
		Build("race");
		GameObject wreck = GameObject.Find("wreck"), mesh = GameObject.Find("wreck/mesh");
		GameObject car = Scene.Make("blinker");
		// The blinker has a collider on its root and another on a child body that has a renderer.
		BoxCollider root = car.AddComponent<BoxCollider>(), body = Scene.Make<BoxCollider>("body", car);
		body.gameObject.AddComponent<MeshRenderer>();
		car.AddComponent<BlinkCar>();
		// After 0.3 s, every collider is off, including the wreck's and the blinker's root
		// collider, while each object is still active.
		Run("wait 0.3");
		Assert.True(mesh.activeSelf && car.activeSelf && body.gameObject.activeSelf);
		Assert.False(wreck.transform.Find("collider").GetComponent<BoxCollider>().enabled || root.enabled || body.enabled);
		// By 0.8 s the wreck's mesh has toggled off. By 2.9 s the wreck is still there, and by 3.1
		// s both it and the blinker are gone.
		Run("wait 0.5");
		Assert.False(mesh.activeSelf);
		Run("wait 2.1");
		Assert.True(wreck.activeSelf);
		Run("wait 0.2");
		Assert.False(wreck.activeSelf || car.activeSelf);
	}

	[Fact]
	public void Radio_WrapsAfterLastTrack_MovesOnClick_NextRunStartsOnSaved()
	{
		// A saved index of 2 starts on track3. The radio then wraps to track1, and a click moves
		// on to track2.
		PlayerPrefs.SetInt("SelectedRadio", 2);
		Build("race");
		string shown = Run("show radio", "wait 6.1", "show radio", "click radio", "show radio");
		Assert.Contains("audio Radio/track3 playing\nradio  audio Radio/track1 playing\nradio  audio Radio/track2", shown.Replace("\r", ""));

		// The next run starts on the saved index, which is now track2.
		Build("race");
		Assert.Contains("audio Radio/track2 playing", Run("show radio"));
		// An index of 7 is past the three tracks, so play falls back to track1 and the saved value
		// is reset to 0.
		PlayerPrefs.SetInt("SelectedRadio", 7);
		Build("race");
		Assert.Contains("audio Radio/track1 playing", Run("show radio"));
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedRadio"));
	}
}
