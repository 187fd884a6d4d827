// Stand-in for the Unity editor's console entries, UnityEditor.LogEntries (Unity is not on these machines): the entries
// the Debug stand-in keeps.
using UnityEngine;

namespace UnityEditor
{
	public static class LogEntries
	{
		public static void Clear() { Debug.entries.Clear(); }

		public static int GetCount() { return Debug.entries.Count; }
	}
}
