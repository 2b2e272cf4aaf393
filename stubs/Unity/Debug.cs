// Stand-in for the Unity engine (UnityEngine): the log, written to the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Writes "[Log] ...", "[Warning] ...", "[Error] ...", "[Exception] ..." lines to Console.Out and keeps them.</summary>
	public static class Debug
	{
		/// <summary>Every line written since the last Engine.Reset.</summary>
		public static readonly List<string> Lines = new List<string>();

		static void Write(string kind, object message)
		{
			string line = "[" + kind + "] " + message;
			Lines.Add(line);
			Console.Out.WriteLine(line);
		}

		public static void Log(object message) { Write("Log", message); }
		public static void LogWarning(object message, Object context = null) { Write("Warning", message); }
		public static void LogError(object message) { Write("Error", message); }
		public static void LogException(Exception exception, Object context = null) { Write("Exception", exception); }

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}
}
