/*
 * Shares GUIStyle objects among the editor's custom controls. Four styles are built from
 * EditorStyles when the class initializes and are returned unchanged. innerButton and renameField
 * are built on their first read and cached. focusedLabel resets its text color on every read, so
 * it follows whichever skin is active.
 */
using UnityEditor;
using UnityEngine;

namespace PelreLia
{
	internal sealed class ControlStyles
	{
		private static UnityEngine.GUIStyle 			_innerButton;
		private static GUIStyle 						_renameField;
		private static GUIStyle 						_focusedLabel 		= GetLabelStyle();
		private static UnityEngine.GUIStyle				_footButtonStyle 	= GetFootButtonStyle();
		private static GUIStyle							_windowBackground 	= GetWindowBackgroundStyle();
		private static GUIStyle							_descriptionStyle 	= GetDescriptionStyle();

		/// <summary>
		/// Fetches the built-in inspector skin anew on every read.
		/// </summary>
		private static GUISkin inspectorSkin { get { return EditorGUIUtility.GetBuiltinSkin(EditorSkin.Inspector); } }

		public static GUIStyle	focusedLabel
		{
			get
			{
				// White on the Pro skin, otherwise an opaque blue given as 0-255 channels.
				_focusedLabel.normal.textColor = EditorGUIUtility.isProSkin == true ? Color.white : ColorUtils.CreateColor(0, 50, 230, 255);
				return _focusedLabel;
			}
		}

		private static GUIStyle GetLabelStyle()
		{
			var style = new GUIStyle(EditorStyles.label);
			return style;
		}

		public static GUIStyle footButtonStyle { get { return _footButtonStyle; } }

		private static GUIStyle GetFootButtonStyle()
		{
			var style = new GUIStyle(EditorStyles.miniLabel);
			// RectOffset order is left, right, top, bottom: 4 pixels of right padding and 2 top
			// and bottom, with no margin.
			style.padding = new RectOffset(0, 4, 2, 2);
			style.margin = new RectOffset(0, 0, 0, 0);
			style.alignment = TextAnchor.MiddleLeft;
			return style;
		}

		public static GUIStyle windowBackgroundStyle { get { return _windowBackground; } }

		private static GUIStyle GetWindowBackgroundStyle()
		{
			var style = new GUIStyle(EditorStyles.label);
			style.padding = new RectOffset(1, 1, 1, 0);
			style.margin = new RectOffset(0, 0, 0, 0);

			return style;
		}

		public static GUIStyle descriptionStyle { get { return _descriptionStyle; } }

		private static GUIStyle GetDescriptionStyle()
		{
			var style = new GUIStyle(EditorStyles.textArea);
			// A 14-pixel left indent with wrapping off, so long lines stay on one line.
			style.padding = new RectOffset(14, 0, 0, 0);
			style.margin = new RectOffset(0, 0, 0, 0);
			style.wordWrap = false;
			return style;
		}

		public static GUIStyle innerButton
		{
			get
			{
				if(_innerButton == null)
				{
					// Built from a built-in style name; a fixedHeight of 0 lets height follow
					// content, and a 3-pixel border on each side fixes the unstretched edges.
					_innerButton = new GUIStyle("CN EntryBackEven");
					_innerButton.fixedHeight = 0.0f;
					_innerButton.border = new RectOffset(3, 3, 3, 3);
				}
				return _innerButton;
			}
		}

		public static GUIStyle renameField
		{
			get
			{
				if(_renameField == null)
				{
					_renameField = new GUIStyle(EditorStyles.textField);
					// 22-point text with a 6-pixel margin on every side.
					_renameField.fontSize = 22;
					_renameField.margin = new RectOffset(6, 6, 6, 6);
				}
				return _renameField;
			}
		}
	}
}
