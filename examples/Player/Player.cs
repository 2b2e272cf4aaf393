/*
 * Runs a named screen and scripted commands against it, for console play. Screens maps each
 * ScreenAttribute name to that class's public Build method, found by reflection over this
 * assembly. Build resets the engine, invokes the screen's builder and runs one frame. Execute then
 * handles one command per line. Commands that act on objects run Engine.Frame afterwards so
 * components react; wait only advances WallClock. Find resolves object paths for the commands, and
 * all output goes to Out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Marks a static class with a static Build() method as a screen the Player can build by name.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ScreenAttribute : Attribute
{
	/// <summary>
	/// Key under which Player.Screens stores the class's Build method, and the name given on the
	/// command line.
	/// </summary>
	public string Name;

	public ScreenAttribute(string name)
	{
		Name = name;
	}
}

/// <summary>
/// Does what a scene and the player's hands would: builds a named screen on the stand-in engine and
/// carries out typed commands (click, type, send, set, tap, wait, show, profile, quit).
/// </summary>
public static class Player
{
	/// <summary>
	/// Every command's output, including errors, show and profile, is written here, so replacing it
	/// redirects all of it.
	/// </summary>
	public static TextWriter Out = Console.Out;

	/// <summary>
	/// Built once when Player is first used; ToDictionary throws if two screen classes share a
	/// name, and a class without a public Build maps to null.
	/// </summary>
	public static readonly Dictionary<string, MethodInfo> Screens = typeof(Player).Assembly.GetTypes()
		.Where(t => t.GetCustomAttribute<ScreenAttribute>() != null)
		.ToDictionary(t => t.GetCustomAttribute<ScreenAttribute>().Name, t => t.GetMethod("Build"));

	/// <summary>
	/// Starts a fresh world, builds the screen and runs its first frame; env PLAYER_NAME plays as that player.
	/// </summary>
	public static void Build(string screen)
	{
		// Reset comes first so each build starts from the engine's reset state before the profile
		// name is applied and the screen is made.
		Engine.Reset();
		if (Environment.GetEnvironmentVariable("PLAYER_NAME") is string name)
		{
			WizardManager.Current.Profile.Name = name;
		}
		// Builders are static and take no arguments, hence the null target and null argument list;
		// an unknown name throws KeyNotFoundException.
		Screens[screen].Invoke(null, null);
		// One frame lets the freshly made components run before the first command arrives.
		Engine.Frame();
	}

	/// <summary>
	/// Carries out one command line; false on quit.
	/// </summary>
	public static bool Execute(string line)
	{
		// Runs of spaces collapse, and free-text arguments are re-joined with single spaces: "type
		// box   hi   there" gives w = [type, box, hi, there] and the text "hi there".
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
		{
			return true;
		}
		try
		{
			// A missing argument, as in a bare "click", indexes past w and is reported below as an
			// error line instead of ending the loop.
			switch (w[0])
			{
			case "quit":
				Engine.Quit();
				return false;
			case "click":
				// DontRequireReceiver makes a click on an object without an OnClick handler do
				// nothing.
				Find(w[1]).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				Engine.Frame();
				break;
			case "type":
				Find(w[1]).GetComponent<UIInput>().text = string.Join(" ", w.Skip(2));
				Engine.Frame();
				break;
			case "send":
				// With four or more words, everything after the message name goes as one string
				// argument; with exactly three, the message carries no argument.
				if (w.Length > 3)
				{
					Find(w[1]).SendMessage(w[2], string.Join(" ", w.Skip(3)), SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					Find(w[1]).SendMessage(w[2], SendMessageOptions.DontRequireReceiver);
				}
				Engine.Frame();
				break;
			case "set":
				Set(Find(w[1]), w[2], w[3], string.Join(" ", w.Skip(4)));
				Engine.Frame();
				break;
			case "tap":
				// Without a name the hovered object is cleared, so the tap lands on nothing; the
				// tap is always finger 0 at the origin.
				UICamera.hoveredObject = w.Length > 1 ? Find(w[1]) : null;
				FingerGestures.FireTap(0, new Vector2(0, 0));
				Engine.Frame();
				break;
			case "wait":
				// The invariant culture makes "0.5" parse the same under any system locale; no
				// frame is run here.
				WallClock.Pass(float.Parse(w[1], CultureInfo.InvariantCulture));
				break;
			case "show":
				// Without a name, every object with no parent is printed as the root of its own
				// tree.
				foreach (GameObject go in w.Length > 1 ? new[] { Find(w[1]) } : Engine.AllObjects.Where(o => o.transform.parent == null).ToArray())
				{
					Show(go.transform, "");
				}
				break;
			case "profile":
				ProfilePrinter.Print(Out);
				break;
			default:
				Out.WriteLine("unknown command: " + w[0]);
				break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentException || e is FormatException || e is NullReferenceException)
		{
			Out.WriteLine("error: " + e.Message);
		}
		return true;
	}

	/// <summary>
	/// The active object with that name, or at that a/b/c path; NAME/.. is its parent, NAME#N its N-th child (from 1).
	/// </summary>
	public static GameObject Find(string name)
	{
		// The last '#' is split off first and the left part is resolved recursively: "list#3#1"
		// finds "list#3", which is list's third child, and takes that object's first child. A
		// leading '#' (hash 0) goes to GameObject.Find unchanged.
		int hash = name.LastIndexOf('#');
		if (hash > 0)
		{
			// The command counts children from 1, so "#1" is GetChild(0).
			return Find(name.Substring(0, hash)).transform.GetChild(int.Parse(name.Substring(hash + 1)) - 1).gameObject;
		}
		if (name.EndsWith("/.."))
		{
			return Find(name.Substring(0, name.Length - 3)).transform.parent.gameObject;
		}
		// GameObject.Find only sees active objects, so hidden panels cannot be addressed until
		// something activates them.
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			throw new ArgumentException("no active object " + name);
		}
		return go;
	}

	/// <summary>
	/// Assigns a field or property of the first component on go whose short type name matches.
	/// Instance fields are tried first, public or not, then properties. Strings are stored as
	/// given. Vector3 values split on spaces or commas, so "1,2,3" gives (1,2,3). Other types go
	/// through Convert.ChangeType.
	/// </summary>
	static void Set(GameObject go, string component, string field, string value)
	{
		Component c = go.GetComponents<Component>().First(k => k.GetType().Name == component);
		const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		FieldInfo f = c.GetType().GetField(field, flags);
		PropertyInfo p = f == null ? c.GetType().GetProperty(field, flags) : null;
		// When neither a field nor a property matches, p is null and this line throws
		// NullReferenceException, which Execute prints.
		Type type = f != null ? f.FieldType : p.PropertyType;
		float[] xyz = type == typeof(Vector3) ? value.Split(' ', ',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray() : null;
		object v = type == typeof(string) ? value : xyz != null ? new Vector3(xyz[0], xyz[1], xyz[2]) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		if (f != null)
		{
			f.SetValue(c, v);
		}
		else
		{
			p.SetValue(c, v);
		}
	}

	/// <summary>
	/// Prints one line per active object: its name, then each component's description, separated by
	/// two spaces. Children follow, indented two more spaces. An inactive object hides its whole
	/// subtree.
	/// </summary>
	static void Show(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf)
		{
			return;
		}
		List<string> parts = new List<string> { t.name };
		foreach (Component c in t.gameObject.GetComponents<Component>())
		{
			string d = Describe(c);
			if (d != null)
			{
				parts.Add(d);
			}
		}
		Out.WriteLine(indent + string.Join("  ", parts));
		foreach (Transform child in t)
		{
			Show(child, indent + "  ");
		}
	}

	/// <summary>
	/// Returns null for enabled components of unlisted types, so they are left out of show. A
	/// disabled Behaviour of an unlisted type still appears as its type name plus " (off)".
	/// </summary>
	static string Describe(Component c)
	{
		string off = c is Behaviour b && !b.enabled ? " (off)" : "";
		switch (c)
		{
		case UILabel l:
			return "label \"" + l.text + "\"" + off;
		case UILabelDynamic ld:
			return "text \"" + ld.Text + "\"" + off;
		case UISprite s:
			return "sprite " + s.spriteName + " " + Rgba(s.color) + off;
		case UISlider sl:
			return "slider " + sl.sliderValue.ToString("0.##", CultureInfo.InvariantCulture) + off;
		case UIInput i:
			return "input \"" + i.text + "\"" + off;
		case UITextureDynamic td:
			return "texture " + td.File + off;
		case Rigidbody r:
			return "at " + Xyz(r.transform.position) + " speed " + r.velocity.magnitude.ToString("0.##", CultureInfo.InvariantCulture);
		case Shake sh:
			return "shake at " + Xyz(sh.transform.localPosition) + off;
		case Animation an:
			// Clip names are cut at the first ':' ("run:loop" becomes "run"), and only the playing
			// clips are listed; none gives "stopped".
			return "animation " + (string.Join(" ", an.clips.Select(k => k.Split(':')[0]).Where(an.IsPlaying)) is string p && p != "" ? p : "stopped") + off;
		case billboard _:
		case RotateTowards _:
			return "facing " + Xyz(c.transform.forward) + off;
		case AudioSource au:
			// A null clip makes the name empty, giving just "audio" plus the playing and off
			// flags.
			return "audio " + au.clip?.name + (au.isPlaying ? " playing" : "") + off;
		default:
			return off == "" ? null : c.GetType().Name + off;
		}
	}

	static string Xyz(Vector3 v)
	{
		// At most two decimals with trailing zeros dropped and a dot as separator: (1.5,0,2.25).
		return string.Format(CultureInfo.InvariantCulture, "({0:0.##},{1:0.##},{2:0.##})", v.x, v.y, v.z);
	}

		static string Rgba(Color c)
	{
		return string.Format(CultureInfo.InvariantCulture, "rgba({0:0.##},{1:0.##},{2:0.##},{3:0.##})", c.r, c.g, c.b, c.a);
	}
}
