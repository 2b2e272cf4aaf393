// Stand-in for the Unity engine (UnityEngine): the running application.
using System;
using System.IO;

namespace UnityEngine
{
	/// <summary>The application: its one level, and the folder for saved data (the host may set it).</summary>
	public static class Application
	{
		static string dataPath = Environment.GetEnvironmentVariable("GAME_DATA_DIR")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TelvabexGarage");

		public static string loadedLevelName { get { return "Garage"; } }

		/// <summary>Default: env GAME_DATA_DIR, else LocalApplicationData/TelvabexGarage. Created when read.</summary>
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; }
		}
	}
}
