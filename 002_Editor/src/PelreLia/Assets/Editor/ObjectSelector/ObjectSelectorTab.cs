/*
 * Holds one tab of the object selector: a list of candidate objects with display names, suffixes
 * and icons, drawn as a filterable, scrollable list. CreateInstance optionally filters the input
 * through an accept delegate, removes empty entries while keeping any caller names aligned,
 * derives names and suffixes, and can prepend a None row. DrawList runs on every GUI event; it
 * skips filtered rows, records clicks as the selection, and stores row positions and visible-row
 * indices. ManageKeyboardEvents uses those positions to move the selection with the arrow keys and
 * keep it in view. The icon and suffix styles are static and shared by all tabs, and
 * CreateInstance rebuilds them, so it must run before any DrawList.
 */
using System;
using UnityEngine;
using UnityEditor;

namespace PelreLia
{
	internal sealed class ObjectSelectorTab
	{
		#region Public

		static public ObjectSelectorTab CreateInstance(string title, Component caller, object[] objects, AcceptObjectDelegate objectAccepted, string[] names = null, bool useNone = true)
		{
			ObjectSelectorTab result = new ObjectSelectorTab();
			result.title = title;
			
			result._objects = new object[objects.Length];

			object prev = null;
			if(objectAccepted != null)
			{
				for (int i = 0; i < objects.Length; i++)
				{
					// With a delegate, adjacent repeats are dropped: [A, A, B] becomes [A, null,
					// B]. After a rejected entry prev becomes null, so in [A, rejected, A] both
					// A's are kept.
					result._objects[i] = objects[i] != null && objects[i] != prev && objectAccepted(objects[i], caller) ? objects[i] : null;
					prev = result._objects[i];
				}
			}
			else
			{
				for (int i = 0; i < objects.Length; i++)
				{
					// Without a delegate, every non-null object is kept, repeats included.
					result._objects[i] = objects[i] != null ? objects[i] : null;
				}
			}

			if (names != null)
			{
				// Names of surviving objects are packed in the same order RemoveNulls keeps, so
				// names[i] stays paired with _objects[i]. For example, objects [A, null, B] with
				// names [a, x, b] give [a, b, null].
				string[] keptNames = new string[result._objects.Length];
				int kept = 0;
				// If names is shorter than objects, the missing slots stay null and fall back to
				// automatic names below.
				for (int i = 0; i < result._objects.Length && i < names.Length; i++)
				{
					if (result._objects[i] != null) keptNames[kept++] = names[i];
				}
				names = keptNames;
			}

			result._objects = RemoveNulls(result._objects);
			
			result._names = new string[result._objects.Length];
			result._suffixes = new string[result._objects.Length];
			result._positions = new float[result._objects.Length];
			for (int i = 0; i < result._names.Length; i++)
			{
				// A null name slot gets both its name and its suffix from ObjectSelectorUtils; an
				// explicit name gets an empty suffix.
				bool autoName = names == null || names[i] == null;
				result._names[i] = autoName ? ObjectSelectorUtils.GetObjectDisplayName(result._objects[i]) : names[i];
				result._suffixes[i] = autoName ? ObjectSelectorUtils.GetObjectSuffix(result._objects[i]) : "";
			}

			result._useNone = useNone;
			if (useNone)
			{
				// The None row is a null object at index 0, so every parallel array shifts by one.
				ArrayUtility.Insert(ref result._objects, 0, null);
				ArrayUtility.Insert(ref result._names, 0, "None");
				ArrayUtility.Insert(ref result._suffixes, 0, "");
				ArrayUtility.Insert(ref result._positions, 0, 0);
			}
			
			// These styles are static, so every call rebuilds them for all tabs.
			_iconStyle = new GUIStyle(CustomStyles.none);
			_iconStyle.fixedHeight = 14;
			_suffixStyle = new GUIStyle(SelectorStyles.menuItem);
			_suffixStyle.alignment = TextAnchor.MiddleRight;
			RectOffset old = _suffixStyle.padding;
			_suffixStyle.padding = new RectOffset(old.left, old.right + 6, old.top, old.bottom);
			_suffixStyle.onFocused.background = null;
			_suffixStyle.onNormal.background = null;
			_suffixStyle.fontSize = 9;
			_suffixStyle.fontStyle = FontStyle.Normal;
			// The sizes array is built after the None insert so that its length matches the other
			// arrays.
			result._suffixSizes = new Vector2[result._objects.Length];
			GUIContent content = new GUIContent();
			for (int i = 0; i < result._names.Length; i++)
			{
				content.text = result._suffixes[i];
				result._suffixSizes[i] = _suffixStyle.CalcSize(content);
			}

			return result;
		}
		/// <summary>
		/// Counts the non-null entries first, then copies them into an exact-size array, keeping
		/// their order.
		/// </summary>
		static object[] RemoveNulls(object[] objects)
		{
			int count = 0;
			for (int i = 0; i < objects.Length; i++)
			{
				if(objects[i] != null) count++;

			}
			object[] result = new object[count];
			int index = 0;
			for (int i = 0; i < objects.Length; i++)
			{
				if (objects[i] != null) result[index++] = objects[i];

			}
			return result;
		}
		static public ObjectSelectorTab CreateInstance(string title, Component caller, object[] objects, bool useNone = true)
		{
			return CreateInstance(title, caller, objects, null, null, useNone);
		}
		
		public object GetSelectedObject()
		{
			// Clamps the stored index into range and writes it back; an empty list returns null.
			if(_selected < 0)
			{
				_selected = 0;
			}
			else if(_selected >= _objects.Length)
			{
				_selected = _objects.Length - 1;
			}
			return _objects.Length > 0 ? _objects[_selected] : null;
		}
		public string GetSelectedObjectName()
		{
			if (_objects.Length == 0) return null;
			if (_selected < 0)
			{
				_selected = 0;
			}
			else if (_selected >= _objects.Length)
			{
				_selected = _objects.Length - 1;
			}
			return _names[_selected];
		}
		public void SetSelectedObject(object obj, int defaultIndex = 0)
		{
			if (obj == null)
			{
				_selected = defaultIndex;
			}
			else
			{
				// The defaultIndex fallback is not range-checked here; the getters clamp it later.
				int index = ArrayUtility.IndexOf(_objects, obj);
				_selected = index >= 0 ? index : defaultIndex;
			}

			// DrawList reads this flag once to scroll the new selection into view.
			_scrollUpdateRequired = true;
		}
		#endregion

		#region Internal

		private int _selected = 0;
		private Vector2 _scrollPosition = Vector2.zero;
		public string title;
		
		public int index;
		object[] _objects;
		string[] _names;
		string[] _suffixes;
		Vector2[] _suffixSizes;
		float[] _positions;
		int _firstVisible;
		int _firstVisibleNext;
		int _lastVisible;
		int _lastVisiblePrev;
		float _optionHeight;
		Rect _selectedRect;
		bool _scrollUpdateRequired;
		bool _useNone;
		static float OPTION_HEIGHT = 16;
		static GUIStyle _iconStyle;
		static GUIStyle _suffixStyle;
		static private StringComparison _comparison = StringComparison.CurrentCultureIgnoreCase;
		static GUILayoutOption[] _optionLayout = new GUILayoutOption[] { GUILayout.ExpandWidth(true) };

		string _textFilter = "";
		/// <summary>
		/// Receives a candidate object and the caller component; returning false drops the
		/// candidate from the tab.
		/// </summary>
		public delegate bool AcceptObjectDelegate(object obj, Component owner);
		public void DrawList(EditorWindow selectorWindow)
		{
			Rect selectorPosition = selectorWindow.position;
			if (_scrollUpdateRequired)
			{
				// Example with a window height of 300: maxNoScroll = 300 - 44 - 16 - 19 = 221. Row
				// 10 sits at 160, which is within that, so the scroll stays at 0. Row 20 sits at
				// 320, so the scroll jumps to 320.
				float selectedScrollPosition = _selected * OPTION_HEIGHT;
				float maxNoScroll = selectorPosition.height - 44 - OPTION_HEIGHT - 19;
				_scrollPosition.y = selectedScrollPosition <= maxNoScroll ? 0 : selectedScrollPosition;
				_scrollUpdateRequired = false;
			}
			_scrollPosition = EditorGUILayout.BeginScrollView(_scrollPosition);

			GUIStyle style = SelectorStyles.menuItem;

			// From here on, selectorPosition holds the list viewport height that the visibility
			// checks below use.
			selectorPosition.Set(0, 44, selectorPosition.width, selectorPosition.height - 44 - 2 - 19 );

			float pos = 0;
			for (int i = 0; i < _names.Length; i++)
			{
				// After the first handler calls Use, the event type becomes Used, so the repeated
				// calls in this loop act at most once per key press.
				ManageKeyboardEvents();
				// Null entries are skipped, except the None row at index 0.
				bool isNone = _objects[i] == null && (!_useNone || i > 0);
				if (isNone) continue;
				// Matching ignores case under the current culture; the None row is always shown.
				if (_textFilter != "" && (!_useNone || i > 0) && _names[i].IndexOf(_textFilter, _comparison) < 0) continue;

				Rect r = GUILayoutUtility.GetRect(GUIContent.none, style, _optionLayout);

				bool selected = i == _selected;
				if (selected)
				{
					GUI.DrawTexture(r, style.onFocused.background);
				}
				style.normal = selected ? style.onFocused : style.onNormal;
				Rect r2 = r;
				// The name label is narrowed by the suffix width so it does not run into the
				// right-aligned suffix.
				r2.width -= _suffixSizes[i].x;
				GUI.Label(r2, _names[i], style);
				_suffixStyle.normal = selected ? _suffixStyle.onFocused : _suffixStyle.onNormal;
				GUI.Label(r, _suffixes[i], _suffixStyle);
				object o = _objects[i];
				if (o != null)
				{
					GUIContent content = null;
					if (o as Texture != null)
					{
						content = new GUIContent(AssetPreview.GetMiniThumbnail(o as Texture));
					}
					else
					{
						content = BaseGUI.GetObjectContentExt(o as UnityEngine.Object, o.GetType());
					}
					if (content != null && content.image != null)
					{
						var r3 = GetRectForIcon(content.image);
						r3.x = r.x + 6;
						r3.y += r.y + 1;
						content.text = "";
						GUI.Label(r3, content, _iconStyle);
					}
				}
				// RepeatButton returns true while the mouse is held. The row rect is converted to
				// window coordinates (plus 44, minus the scroll) for ManageDoubleClick. Clearing
				// keyboardControl takes focus away from the search field.
				if (GUI.RepeatButton(r, "", CustomStyles.none))
				{
					if (_clickCount == 0) _clickCount = 1;
					_selectedRect = r;
					_selectedRect.y += 44 - _scrollPosition.y;
					GUIUtility.keyboardControl = 0;
					_selected = i;
					selectorWindow.Repaint();
					InspectorUtils.RepaintCachedInspectors();
				}

				// Rects with a height of 1 or less are not yet laid out, so position tracking
				// waits for a real pass.
				if (r.height > 1)
				{
					// The visible-row fields record which row spans the top edge, one row below
					// the top, the bottom edge, and one row above the bottom.
					_positions[i] = pos;
					_optionHeight = r.height;
					float scrollPos = _scrollPosition.y;
					if (scrollPos >= pos && scrollPos <= pos + _optionHeight)
					{
						_firstVisible = i;
					}
					scrollPos = _scrollPosition.y + _optionHeight;
					if (scrollPos >= pos && scrollPos <= pos + _optionHeight)
					{
						_firstVisibleNext = i;
					}
					scrollPos = _scrollPosition.y + selectorPosition.height - 1;
					if (scrollPos >= pos && scrollPos <= pos + _optionHeight)
					{
						_lastVisible = i;
					}
					scrollPos = _scrollPosition.y + selectorPosition.height - 1 - _optionHeight;
					if (scrollPos >= pos && scrollPos <= pos + _optionHeight)
					{
						_lastVisiblePrev = i;
					}
					pos += _optionHeight;

				}
			}
			EditorGUILayout.EndScrollView();

			ManageDoubleClick();
		}
		/// <summary>
		/// Icons wider than tall are scaled to a width of 15 and centered in the 16-pixel row: for
		/// a 32x16 image, the height is 7.5 and y = 8 - 3.75 = 4.25.
		/// </summary>
		private Rect GetRectForIcon(Texture image)
		{
			Rect rect = new Rect(0, 0, 16, 16);
			if (image.width > image.height)
			{
				rect.width = 15;
				float newHeight = (rect.width * image.height) / image.width;
				rect.height = newHeight;
				rect.y = 8 - newHeight / 2;
			}

			return rect;
		}
		public void SetTextFilter(string textFilter)
		{
			_textFilter = textFilter;
		}
		public void ManageKeyboardEvents()
		{

			Event currentEvent = Event.current;
			StringComparison compare = StringComparison.CurrentCultureIgnoreCase;

			if (currentEvent.isKey && currentEvent.type == EventType.KeyDown)
			{

				switch (currentEvent.keyCode)
				{

					case KeyCode.DownArrow:

						// If the selection is off-screen, the view first jumps to one row above
						// it.
						if (_selected < _firstVisible || _selected > _lastVisible)
						{
							_scrollPosition.y = _positions[_selected] - _optionHeight;

						}

						if (_selected < _names.Length - 1)
						{
							int pos = _selected;
							pos++;
							while (pos <= _names.Length - 1)
							{
								// Going down, only rows with an object that matches the filter are
								// chosen, so the None row is never picked. The view scrolls one
								// row when the selection was on the next-to-last visible row.
								if (_objects[pos] != null && _names[pos].IndexOf(_textFilter, compare) >= 0)
								{

									if (_selected == _lastVisiblePrev)
									{
										_scrollPosition.y += _optionHeight;
									}

									_selected = pos;

									break;

								}
								pos++;
							}
						}

						InspectorUtils.RepaintCachedInspectors();

						currentEvent.Use();

						break;

					case KeyCode.UpArrow:

						if (_selected < _firstVisible || _selected > _lastVisible)
						{
							_scrollPosition.y = _positions[_selected] - _optionHeight;
						}

						if (_selected > 0)
						{
							int pos = _selected;
							pos--;
							while (pos >= 0)
							{
								// Going up, the None row at index 0 is always a valid stop,
								// whatever the filter.
								if ((_useNone && pos == 0) || (_objects[pos] != null && _names[pos].IndexOf(_textFilter, compare) >= 0))
								{
									if (_selected == _firstVisibleNext)
									{
										_scrollPosition.y -= _optionHeight;
									}

									_selected = pos;

									break;
								}
								pos--;
							}

							// Reaching the first row resets the scroll to the top.
							if (_selected == 0)
							{
								_scrollPosition.y = 0;
							}
	
						}
						else
						{
							EditorApplication.Beep();
						}
						
						InspectorUtils.RepaintCachedInspectors();

						currentEvent.Use();

						break;
				}

			}
		}
		void ManageDoubleClick()
		{
			Event currentEvent = Event.current;

			// Only a double click inside the last clicked row's rect counts.
			if (currentEvent.clickCount > 1 && _selectedRect.Contains(currentEvent.mousePosition))
			{
				_clickCount = 2;
			}
		}
		public int GetClickCount()
		{
			return _clickCount;
		}
		private int _clickCount = 0;
		public bool ContainsObject(object obj)
		{
			return ArrayUtility.Contains(_objects, obj);
		}
		public int GetObjectCount()
		{
			// The count excludes the None row.
			return _objects.Length - (_useNone ? 1 : 0);
		}
		#endregion
	}
}
