using System.IO;
using LitJson;
using TelvabexProfile;
using UnityEngine;

/// <summary>
/// The game's start. The first use of Current creates the manager on a GameObject "WizardManager"
/// that outlives scene loads, and loads the player's saved profile (profile.json in
/// Application.persistentDataPath) or else the new player's (Resources "NewPlayer"), with the
/// market catalogue (Resources "Market"). A destroyed manager makes the next use load afresh.
/// </summary>
public class WizardManager : MonoBehaviour
{
	static WizardManager instance;
	Wizard wizard;

	/// <summary>Set when the application quits; objects torn down then must not reach Current.</summary>
	public static bool ApplicationIsQuiting;

	public static bool HasCurrent
	{
		get { return instance && !ApplicationIsQuiting; }
	}

	public static Wizard Current
	{
		get
		{
			if (!instance)
			{
				GameObject go = new GameObject("WizardManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<WizardManager>();
				instance.wizard = Load(Path.Combine(Application.persistentDataPath, "profile.json"));
			}
			return instance.wizard;
		}
	}

	static Wizard Load(string path)
	{
		string json = File.Exists(path) ? File.ReadAllText(path) : Resources.Load<TextAsset>("NewPlayer").text;
		ProfileV0 profile = JsonMapper.ToObject<ProfileV0>(json);
		profile.MarketPlace = ProfileV0.Market.Load(Resources.Load<TextAsset>("Market").text);
		return new Wizard { Profile = profile, SavePath = path };
	}

	void OnApplicationQuit()
	{
		ApplicationIsQuiting = true;
	}
}
