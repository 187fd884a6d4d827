// Stand-in for Unity's UnityEngine.Debug (Unity is not on these machines): messages go to the console, and are kept as
// the editor console's entries (UnityEditor.LogEntries).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		internal static readonly List<string> entries = new List<string>();

		static void Write(string text) { entries.Add(text); Console.WriteLine(text); }

		public static void Log(object message) { Write("" + message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Write("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { Write("Exception: " + exception); }
	}
}
