/*
 * A singleton editor utility window that lets the user pick one object from one or more tabs, with
 * a shared search field above the list. Show creates the window at most once at a time, numbers
 * the tabs and picks the starting tab and selection. Each OnGUI draws the toolbar, search field
 * and tab toggles, handles Return, Escape and Tab keys, and hands list drawing to the selected
 * tab. Callers poll IsShowing, GetSelectedObject and GetSelectedObjectName while the window is
 * open. The window closes on a double click reported by the tab, on a confirming key, or, deferred
 * through Update, when it loses focus or the editor selection changes.
 */
using UnityEngine;
using UnityEditor;

namespace PelreLia
{
	internal sealed class ObjectSelector : EditorWindow
	{
		#region Public methods
		public static string caller;
		static private ObjectSelector _instance;
		static public void Show(string title, ObjectSelectorTab[] tabs, ObjectSelectorTab defaultTab, object defaultObject = null, int defaultIndex = 0)
		{
			if(tabs == null || tabs.Length == 0)
			{
				Log.Error("Invalid tabs.");
				return;
			}

			// Unity's bool conversion is false once the window is destroyed, so a new window can
			// open after the old one closes; while one is open, this call is ignored and its
			// arguments are discarded.
			if(_instance) return;

			_instance = ScriptableObject.CreateInstance<ObjectSelector>();
			_instance.titleContent = new GUIContent(title == null ? "" : title);
			_instance.minSize = new Vector2(300, 300f);
			_instance.ShowUtility();
			_instance._tabs = tabs;
			//assign indices
			for(int i = 0; i < tabs.Length; i++)
			{
				// The tab objects are numbered in place; ManageKeys uses these numbers to cycle
				// tabs.
				_instance._tabs[i].index = i;
			}
			if(defaultObject != null)
			{
				int index = _instance.GetTabIndexOf(defaultObject);
				// GetTabIndexOf searches from the last tab, so if several tabs contain the object,
				// the last of them is chosen.
				defaultTab = index >= 0 ? tabs[index] : defaultTab;
			}
			_instance._selectedTab = defaultTab != null ? defaultTab : tabs[0];
			// If the object is not found in the tab, the tab falls back to defaultIndex.
			_instance._selectedTab.SetSelectedObject(defaultObject, defaultIndex);

			InspectorUtils.CacheInspectors();
		}
		static public void Show(string title, ObjectSelectorTab tab, object defaultObject = null, int defaultIndex = 0)
		{
			Show(title, new ObjectSelectorTab[1] { tab }, tab, defaultObject, defaultIndex);
		}
		int GetTabIndexOf(object obj)
		{
			for(int i = _tabs.Length - 1; i >= 0; i--)
			{
				var tab = _tabs[i];
				if(tab.ContainsObject(obj)) return i;
			}
			return -1;

		}

		static public bool IsShowing()
		{
			return _instance != null;
		}
		static public object GetSelectedObject()
		{
			if (_instance == null) return null;
			return _instance._selectedTab.GetSelectedObject();
		}
		static public string GetSelectedObjectName()
		{
			if(_instance == null) return null;
			return _instance._selectedTab.GetSelectedObjectName();
		}

		#endregion

		#region Internal

		void OnFocus()
		{
			_focusSearch = true;
		}
		static private GUILayoutOption[] _layout = new GUILayoutOption[] { GUILayout.ExpandWidth(true) };

		private string _searchText = "";
		void OnGUI()
		{
		
			// The tab reports a click count of 2 after a double click on its selected row, which
			// confirms the choice and closes the window.
			if (_selectedTab == null || _selectedTab.GetClickCount() > 1)
			{
				Close();
				return;
			}
			
			ManageKeys();
			
			Rect toolbarPosition = GUILayoutUtility.GetRect(new GUIContent(""), CustomStyles.none, _layout);
			
			
			GUIStyle style = "ObjectPickerToolbar";
			
			// The toolbar strip takes its height from the background texture of the built-in
			// picker toolbar style.
			toolbarPosition.height = style.normal.background.height;
			
			GUI.DrawTexture(toolbarPosition, style.normal.background);
			// The negative space pulls the search field up over the toolbar strip.
			GUILayout.Space(-10);
			
			_selectedTab.ManageKeyboardEvents();
			
			string searchControl = "ObjectSelector.SearchField";
			string search = SearchField.Draw(searchControl, _searchText);
			if (search != _searchText)
			{
				_searchText = search;
				// The filter is pushed only when the text changes; tab switches push it again
				// because each tab keeps its own copy.
				_selectedTab.SetTextFilter(_searchText);
			}
			// OnFocus sets this flag, and focus is applied once the search control has been drawn
			// in this pass.
			if (_focusSearch)
			{
				BaseGUI.FocusControl(searchControl);
				_focusSearch = false;
			}

			style = "ObjectPickerTab";
			GUILayout.Space(5);
			GUILayout.BeginHorizontal();
			for (int i = 0; i < _tabs.Length; i++)
			{
				toolbarPosition = GUILayoutUtility.GetRect(new GUIContent(_tabs[i].title), style);
				if (GUI.Toggle(toolbarPosition, _tabs[i] == _selectedTab, _tabs[i].title, style))
				{
					if (_selectedTab != _tabs[i])
					{
						_selectedTab = _tabs[i];
						_selectedTab.SetTextFilter(_searchText);
						InspectorUtils.RepaintCachedInspectors();
						// Consuming the event stops later controls in this pass from reacting to
						// the same click.
						Event.current.Use();

					}
				}
				
				
			}
			GUILayout.EndHorizontal();
			
			_selectedTab.DrawList(this);
			
		}
		void ManageKeys()
		{
			Event currentEvent = Event.current;
			if (currentEvent.isKey)
			{
				switch (currentEvent.keyCode)
				{
					case KeyCode.Return:
					case KeyCode.Escape:
					case KeyCode.KeypadEnter:
						// Keys act on KeyUp only, so holding a key does not repeat the action.
						if (currentEvent.type == EventType.KeyUp)
						{
							Close();
							currentEvent.Use();
						}
					break;
					case KeyCode.Tab:
						
						if (currentEvent.type == EventType.KeyUp)
						{
							// Tab moves forward and Shift+Tab moves back, with wraparound: with 3
							// tabs, index 2 + 1 = 3 wraps to 0, and index 0 - 1 = -1 wraps to 2.
							int tabIndex = _selectedTab.index + ((!currentEvent.shift) ? 1 : -1);
							if (tabIndex == _tabs.Length)
							{
								tabIndex = 0;
							}
							else if (tabIndex < 0)
							{
								tabIndex = _tabs.Length - 1;
							}

							_selectedTab = _tabs[tabIndex];
							_selectedTab.SetTextFilter(_searchText);
							currentEvent.Use();
						}
					break;
				}
			}
		}
		void OnDestroy()
		{
			DragAndDropUtils.EndDrop();
			InspectorUtils.RepaintAllInspectors();
		}
		void OnLostFocus()
		{
			// Closing is only flagged here and done in Update rather than inside the focus
			// callback.
			_closeWindow = true;
		}
		void OnSelectionChange()
		{
			_closeWindow = true;
		}
		void Update()
		{
			if (_closeWindow) Close();
		}

		ObjectSelectorTab[] _tabs;
		ObjectSelectorTab _selectedTab;

		bool _focusSearch;
		bool _closeWindow;

		#endregion
	}
}
