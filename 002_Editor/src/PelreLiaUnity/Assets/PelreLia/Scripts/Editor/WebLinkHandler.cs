/*
 * Opens the URL on the first line of a double-clicked .weblink asset; returning false leaves any
 * other asset to the editor's other open handlers.
 */
using UnityEditor;
using UnityEditor.Callbacks;
using System.IO;

namespace PelreLia
{
	/// <summary>
	/// Link to the web.
	/// </summary>
	internal class WebLinkHandler
	{
		[OnOpenAsset(1)]
		public static bool OpenWebLink (int instanceID , int line)
		{
			var obj = EditorUtility.InstanceIDToObject(instanceID);
			string assetPath = AssetDatabase.GetAssetPath(obj);
			
			if(assetPath.EndsWith(".weblink"))
			{
				var lines = File.ReadAllLines(assetPath);
				// An empty file opens nothing and falls through to false.
				if(lines.Length > 0)
				{
					UnityEngine.Application.OpenURL(lines[0].Replace("\n", ""));
					return true;
				}
			}
			
			return false;
		}
	}
}
