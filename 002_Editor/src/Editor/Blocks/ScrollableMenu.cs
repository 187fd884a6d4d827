/*
 * Shows a searchable, scrollable list of entries in an editor window, where an entry whose object
 * is null acts as a section title and every other named entry is a selectable option. The
 * constructor builds a space-free search string for each option. SetTextFilter moves the selection
 * to the first option whose search string starts with the filter, or else to the first that
 * contains it. Draw lays out titles and matching options, records where each option landed on
 * non-Layout events, then handles navigation keys. The cursor methods rely on those recorded
 * positions and on the scroll bounds captured in the last Draw, so keyboard navigation only
 * scrolls correctly after at least one non-Layout Draw.
 */
namespace PelreLia {
    using System;
    using UnityEditor;
    using UnityEngine;

    internal sealed class ScrollableMenu {
        /// <summary>Option height in pixels. It is also used as a vertical gap for titles.</summary>
        private static float _OPTION_HEIGHT = 20f;

        /// <summary>
        /// Used for every filter match, so matching ignores case under the current culture.
        /// </summary>
        private static StringComparison COMPARISON = StringComparison.CurrentCultureIgnoreCase;

        private string[] _names;

        /// <summary>
        /// Entry i's name with spaces removed, or null for titles and unnamed entries; a null here
        /// keeps the entry out of search and keyboard navigation.
        /// </summary>
        private string[] _searchables;

        private object[] _objects;

        /// <summary>
        /// Y offset and height of each entry as last drawn, in scroll-content coordinates; values
        /// for entries hidden by the filter keep their older numbers.
        /// </summary>
        private float[] _positions;

        private float[] _heights;

        /// <summary>
        /// Index into the entry arrays; may become -1 when a search matches nothing, which
        /// GetSelectedType turns into null.
        /// </summary>
        private int _selected = 0;

        private Vector2 _scrollPosition = Vector2.zero;

        /// <summary>
        /// Visible vertical range of the scroll view from the last Draw; the cursor methods test
        /// recorded positions against it.
        /// </summary>
        private float _scrollTop;

        private float _scrollBottom;

        private float _scrollHeight;

        private float _totalHeight;

        private string _trimmedTextFilter = "";

        /// <summary>
        /// Set by DrawItem on a multi-click; nothing in this class resets it.
        /// </summary>
        internal bool doubleClicked;

        /// <summary>Constructor.</summary>
        /// <param name="names"></param>
        /// <param name="objects"></param>
        public ScrollableMenu(string[] names, object[] objects) {
            // Names are copied but the objects array is kept by reference, and objects must be at
            // least as long as names or the loop below goes out of range.
            _names = new string[names.Length];
            _objects = objects;
            _searchables = new string[names.Length];
            for (int i = 0; i < names.Length; i++) {
                _names[i] = names[i];
                // For example "Set Position" becomes "SetPosition", which the filter "set pos"
                // (trimmed to "setpos") matches.
                _searchables[i] = _names[i] == null || _objects[i] == null ? null : _names[i].Replace(" ", "");
            }
            _positions = new float[names.Length];
            _heights = new float[names.Length];
        }

        /// <summary>Get the selected option.</summary>
        public int GetSelected() {
            return _selected;
        }

        /// <summary>Get the type corresponding to the selected option.</summary>
        public System.Type GetSelectedType() {
            return _selected < 0 ? null : _objects[_selected] as System.Type;
        }

        /// <summary>Set the selected option.</summary>
        /// <param name="selected">Option selected index. Value is clamped.</param>
        public void SetSelected(int selected) {
            // Clamps into the entry range: with 5 entries, 7 becomes 4 and -2 becomes 0; with no
            // entries the result is -1.
            _selected = selected < 0 ? 0 : selected >= _names.Length ? _names.Length - 1 : selected;
        }

        /// <summary>Scroll vertically to y.</summary>
        /// <param name="y">Vertical coordinate to scroll to.</param>
        public void ScrollTo(float y) {
            _scrollPosition.y = y;
        }

        /// <summary>Get vertical coordinate of the view.</summary>
        public float GetScroll() {
            return _scrollPosition.y;
        }

        /// <summary>Set search text.</summary>
        /// <param name="textFilter">Text to search.</param>
        /// <param name="initSearch">If true indicates the first and search after showing window.</param>
        public void SetTextFilter(string textFilter, bool initSearch) {
            // Remove spaces to search considering each word a subpart
            _trimmedTextFilter = textFilter.Replace(" ", "");
            // any is the first entry containing the filter, begin the first starting with it; the
            // loop stops at the first prefix match. With filter "pos", "SetPosition" at 1 and
            // "PositionX" at 3, any is 1 and begin is 3, so 3 is selected.
            int any = -1, begin = -1;
            for (int i = 0; i < _searchables.Length; i++) {
                string searchable = _searchables[i];
                if (searchable == null) {
                    continue;
                }
                int index = searchable.IndexOf(_trimmedTextFilter, COMPARISON);
                if (index >= 0) {
                    if (any < 0) {
                        any = i;
                    }
                    if (index == 0) {
                        begin = i;
                        break;
                    }
                }
            }
            // The first search after showing keeps the current selection; later searches with no
            // match set it to -1.
            if (!initSearch) {
                _selected = begin >= 0 ? begin : any;
            }
        }

        /// <summary>Entry point for rendering in the GUI: <see cref="EditorWindow.OnGUI"/>.</summary>
        /// <param name="window">The EditorWindow.</param>
        public void Draw(EditorWindow window, float bottomGap = 0) {
            Event current = Event.current;
            Rect window_position = window.position;
            _scrollPosition = EditorGUILayout.BeginScrollView(_scrollPosition);
            // Area available for scrolling =
            // window height - 30 (search bar) - (additional gap) -1 (don't know why, for consistency)
            window_position.Set(0, 31, window_position.width, window_position.height - 30 - bottomGap - 1);
            _scrollTop = _scrollPosition.y;
            _scrollHeight = window_position.height;
            // Last visible pixel row of the scroll area in content coordinates.
            _scrollBottom = _scrollTop + window_position.height - 1;
            // Rects from the Layout pass are not final, so option positions and the total height
            // are only recorded on other events.
            bool layout = current.type == EventType.Layout;
            if (!layout) {
                _totalHeight = 0;
            }

            // Draw all the options
            int lockedBlock = -1;
            // lockedBlock holds the latest title still waiting for its first matching option.
            for (int i = 0; i < _names.Length; i++) {
                if (_names[i] == null) {
                    continue;
                }

                // Titles are displayed without being included as options, so they are ignored.
                if (_objects[i] == null) {
                    // Store title index to draw it later if it has options that pass the filter
                    lockedBlock = i;
                    continue;
                }

                // Ignore options which don't match the search filter.
                if (_trimmedTextFilter != "" && _searchables[i] != null &&
                    _searchables[i].IndexOf(_trimmedTextFilter, COMPARISON) < 0
                ) {
                    continue;
                }

                // Don't draw a title if there are no matching options below
                if (lockedBlock >= 0) {
                    // Title
                    Rect position = DrawTitle(lockedBlock);
                    _positions[lockedBlock] = position.y;
                    _heights[lockedBlock] = position.height;
                    _totalHeight += position.height;
                    lockedBlock = -1;
                }

                // Option
                Rect rect = DrawItem(i, window, bottomGap);
                if (!layout) {
                    _positions[i] = rect.y;
                    _heights[i] = rect.height;
                    _totalHeight += rect.height;
                }
            }

            BaseGUI.Space(1);
            EditorGUILayout.EndScrollView();

            if (!layout) {
                // Keys are handled after the list so they use the positions recorded in this same
                // pass.
                ManageKeyboardEvents();
            }
        }

        /// <summary>Draw an option.</summary>
        private Rect DrawItem(int i, EditorWindow window, float bottomGap) {
            bool selected = i == _selected;
            GUIStyle style = SelectorStyles.typeItem;
            // Changes the shared item style's normal state before each label, so only the selected
            // option takes the focused look.
            style.normal = selected ? style.onFocused : style.onNormal;
            GUILayout.Label(_names[i], style);
            Rect lastRect = GUILayoutUtility.GetLastRect();
            Rect rect = lastRect;
            // The hit rect is moved down one pixel and given the fixed option height, whatever
            // height the label got.
            rect.y += 1;
            rect.height = _OPTION_HEIGHT;
            // Only options overlapping the visible scroll range react to clicks.
            bool isItemVisible = lastRect.y + rect.height >= _scrollPosition.y &&
                lastRect.y <= _scrollPosition.y + window.position.height;
            if (isItemVisible) {
                Event e = Event.current;
                if (e.type == EventType.MouseDown && rect.Contains(e.mousePosition)) {
                    _selected = i;
                    if (e.clickCount > 1) {
                        doubleClicked = true;
                    }
                    window.Repaint();
                    // Consumes the click so no other control handles it.
                    e.Use();
                }
            }
            return rect;
        }

        /// <summary>Draw a separator.</summary>
        private Rect DrawTitle(int i) {
            BaseGUI.Space(1f);
            GUILayout.Label(_names[i], SelectorStyles.separatorLabel);
            Rect rect = GUILayoutUtility.GetLastRect();
            BaseGUI.BaseSeparator();
            BaseGUI.Space(3f);
            // Shifted up two pixels and given the option height so the recorded title position
            // matches the space it takes.
            rect.y -= 2;
            rect.height = _OPTION_HEIGHT;
            return rect;
        }

        /// <summary>Create the GenericMenu with the help option for an entry.</summary>
        private GenericMenu CreateMenu(int blockIndex) {
            // Titles get no menu.
            if (_objects[blockIndex] == null) {
                return null;
            }
            GenericMenu menu = new GenericMenu();
            GenericMenu.MenuFunction2 callback = HelpCallback;
            // HelpCallback casts the entry's object to System.Type, so a Help item only works for
            // entries whose object is a Type.
            menu.AddItem("Help", false, true, callback, _objects[blockIndex]);
            return menu;
        }

        public static void HelpCallback(object o) {
            HelpUtils.ShowHelpForType((System.Type) o);
        }

        /// <summary>Manage navigation and selection keys. Also provide continuous input by pressing and holding the key.</summary>
        public void ManageKeyboardEvents() {
            Event e = Event.current;
            // Only KeyDown events of the keys below are consumed; any other key stays for the
            // window.
            if (!e.isKey || e.type != EventType.KeyDown) {
                return;
            }
            switch (e.keyCode) {
            case KeyCode.UpArrow:
                CursorUp();
                e.Use();
                break;
            case KeyCode.DownArrow:
                CursorDown();
                e.Use();
                break;
            case KeyCode.Home:
                CursorHome();
                e.Use();
                break;
            case KeyCode.End:
                CursorEnd();
                e.Use();
                break;
            case KeyCode.PageUp:
                PageUp();
                e.Use();
                break;
            case KeyCode.PageDown:
                PageDown();
                e.Use();
                break;
            }
        }

        /// <summary>Cursor up navigation.</summary>
        private void CursorUp() {
            // Walks upward to the nearest option matching the filter, skipping titles; if it lies
            // outside the view, scrolls so its top sits at the view top.
            if (_selected > 0) {
                for (int i = _selected - 1; i >= 0; i--) {
                    if (_searchables[i] != null && _searchables[i].IndexOf(_trimmedTextFilter, COMPARISON) >= 0) {
                        _selected = i;
                        if (_positions[i] + _heights[i] > _scrollBottom || _positions[i] < _scrollTop) {
                            _scrollPosition.y = _positions[i] - 1;
                        }
                        break;
                    }
                }
                // Reaching index 0 scrolls fully up; when the list starts with a title, a scroll
                // within one option height of the top also goes to 0 so the title shows.
                if (_selected == 0) {
                    _scrollPosition.y = 0;
                }
                else if (_objects[0] == null && _scrollPosition.y <= _OPTION_HEIGHT) {
                    _scrollPosition.y = 0;
                }
            }
        }
        
        /// <summary>Cursor down navigation.</summary>
        private void CursorDown() {
            if (_selected < _names.Length - 1) {
                for (int i = _selected + 1; i < _names.Length; i++) {
                    if (_searchables[i] != null && _searchables[i].IndexOf(_trimmedTextFilter, COMPARISON) >= 0) {
                        _selected = i;
                        if (_positions[i] + _heights[i] > _scrollBottom || _positions[i] < _scrollTop) {
                            // Aligns the option's bottom with the view bottom: position 400,
                            // height 20 and view height 300 give 400 - 300 + 20 - 1 = 119.
                            _scrollPosition.y = _positions[i] - _scrollHeight + _heights[i] - 1;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>Home navigation.</summary>
        private void CursorHome() {
            for (int i = 0; i <= _names.Length - 1; i++) {
                if (_searchables[i] != null && _searchables[i].IndexOf(_trimmedTextFilter, COMPARISON) >= 0) {
                    _selected = i;
                    if (_positions[i] < _scrollTop || _positions[i] + _heights[i] > _scrollBottom) {
                        // When the list starts with a title, scrolls to the title's position
                        // instead so the heading stays visible.
                        _scrollPosition.y = _positions[_objects[0] == null ? 0 : i] - 1;
                    }
                    break;
                }
            }
            if (_selected == 0) {
                _scrollPosition.y = 0;
            }
        }

        /// <summary>End navigation.</summary>
        private void CursorEnd() {
            for (int i = _names.Length - 1; i >= 0; i--) {
                if (_searchables[i] != null && _searchables[i].IndexOf(_trimmedTextFilter, COMPARISON) >= 0) {
                    _selected = i;
                    if (_positions[i] + _heights[i] > _scrollBottom || _positions[i] < _scrollTop) {
                        _scrollPosition.y = _positions[i] - _scrollHeight + _heights[i] - 1;
                    }
                    break;
                }
            }
            if (_selected == 0) {
                _scrollPosition.y = 0;
            }
        }

        /// <summary>Page up navigation.</summary>
        private void PageUp() {
            if (_selected > 0) {
                // Page size comes from the focused window's height minus fixed margins: height 500
                // gives 434, and 434 / 20 rounds to 22 steps of CursorUp.
                float pageHeight = (int) EditorWindow.focusedWindow.position.height - 30 - 35 - 1;
                int itemsPerPage = Mathf.RoundToInt(pageHeight / _OPTION_HEIGHT);
                for (int i = 0; i < itemsPerPage; i++) {
                    CursorUp();
                }
            }
        }

        /// <summary>Page down navigation.</summary>
        private void PageDown() {
            if (_selected < _names.Length - 1) {
                float pageHeight = (int) EditorWindow.focusedWindow.position.height - 30 - 35 - 1;
                int itemsPerPage = Mathf.RoundToInt(pageHeight / _OPTION_HEIGHT);
                for (int i = 0; i < itemsPerPage; i++) {
                    CursorDown();
                }
                // After stepping down, the view is moved a further page minus one option.
                _scrollPosition.y += pageHeight - _OPTION_HEIGHT;
            }
        }
    }
}
