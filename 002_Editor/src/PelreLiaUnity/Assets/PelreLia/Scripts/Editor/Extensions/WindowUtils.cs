using UnityEngine;
using UnityEditor;

namespace PelreLia
{
	internal static class WindowUtils
	{
		/// <summary>
		/// Returns the open window in case is open.
		/// </summary>
		public static T FindWindow<T>() where T : EditorWindow
		{
			var windows = Resources.FindObjectsOfTypeAll(typeof(T)) as T[];
			// When several instances exist, the first one found is returned. With none, default(T)
			// is null.
			return (windows.Length == 0)? default(T) : windows[0];
		}
		
		/// <summary>
		/// Returns all the open windows.
		/// </summary>
		public static T[] GetWindows<T>() where T : EditorWindow
		{
			return Resources.FindObjectsOfTypeAll(typeof(T)) as T[];
		}
		
		/// <summary>
		/// Creates a new window.
		/// </summary>
		public static T CreateWindow<T>(Texture icon, string title) where T : EditorWindow
		{
			T window = ScriptableObject.CreateInstance<T>();
			window.titleContent = new GUIContent(title, icon);
			return window;
		}

		/// <summary>
		/// Returns the direct window associated to an behaviour.
		/// </summary>
		public static GFWindow GetWindow(this GFBehaviour behaviour)
		{
			if(behaviour == null) return null;

			var openedWindows = GetWindows<GFWindow>();
			
			for(var i = 0; i < openedWindows.Length; i++)
			{
				// Returns the first open window bound to this behaviour. Null is returned when the
				// behaviour is null or no window matches.
				if(openedWindows[i] != null && openedWindows[i].behaviour == behaviour)
				{
					return openedWindows[i];
				}
			}

			return null;
		}
		
		/// <summary>
		/// Find the main (container) window.
		/// </summary>
        public static ScriptableObject GetMainWindow()
        {
            var windows = Resources.FindObjectsOfTypeAll<ScriptableObject>();

            for(var i = 0; i < windows.Length; i ++)
            {
                var window = windows[i];
                if(window == null) continue;
                // Matched by class name because the editor's container window type is not public.
                // Any ScriptableObject class with this name, in any namespace, matches, and the
                // first one found is returned.
                if(window.GetType().Name == "ContainerWindow")
                {
                    return window;
                }
            }

            return null;
        }
	}
}
