/*
 * Custom inspector for DataBlock and its subclasses that supplies the data block's style, colors
 * from Prefs.data and a title taken from the block's id. It also builds the block's right-click
 * menu. In that menu, each item is enabled or disabled from the lock flag, the clipboard contents
 * and the block's position in the list. Every item passes the same menuEvent object through to its
 * callback.
 */
using UnityEngine;
using UnityEditor;
using UnityEngine.UI;

namespace PelreLia
{
    /// <summary>
    /// Passing true also applies this editor to classes derived from DataBlock.
    /// </summary>
    [CustomEditor(typeof(DataBlock), true)]
	public class DataBlockEditor : BlockEditor 
	{
		protected SerializedProperty _id;
		
		/// <summary>
		/// Yields null when there is no serialized object or its target is not a DataBlock.
		/// </summary>
		private DataBlock dataBlock 
		{
			get { return serializedObject == null ? 
				null : serializedObject.targetObject as DataBlock; }
		}

		public override GUIStyle GetBlockStyle()
		{
			return BlockStyles.data;
		}
		
		
		public override Color backgroundColor
		{
			get { return Prefs.data.background; }
		}
		
		
		public override Color borderColor
		{
			get { return Prefs.data.border; }
		}
		
		
		internal override string _GetTitle() 
		{
			return dataBlock.id;
		}


		public override GenericMenu GetContextMenu(object menuEvent, int blockIndex, int blockCount, bool locked)
		{
			GenericMenu menu = new GenericMenu();
			
			// isEnabled is reused, so each assignment governs the items added after it until the
			// next assignment.
			bool isEnabled = true;
			GenericMenu.MenuFunction2 callback = ResetCallback;
			
			menu.AddItem("Reset", false, isEnabled, callback, menuEvent);
			menu.AddSeparator();
			
			isEnabled = !locked;
			callback = RemoveCallback;
			
			menu.AddItem("Remove", false, isEnabled, callback, menuEvent);
			
			callback = InsertNewCallback;
			menu.AddItem("Insert New", false, isEnabled, callback, menuEvent);
			
			callback = CopyCallback;
			menu.AddItem("Copy", false, isEnabled, callback, menuEvent);
			
			// Paste needs an unlocked list and a clipboard block flagged independent.
			isEnabled = !locked && 
				BlockClipboard.block != null &&
				BlockClipboard.block.independent;
			
			callback = PasteCallback;
			menu.AddItem("Paste", false, isEnabled, callback, menuEvent);
			
			isEnabled = !locked;
			
			callback = DuplicateCallback;
			menu.AddItem("Duplicate", false, isEnabled, callback, menuEvent);
			
			callback = RenameCallback;
			menu.AddItem("Rename", false, isEnabled, callback, menuEvent);
			
			menu.AddSeparator();
			
			// Moving up is disabled at index 0 and moving down at the last index, e.g. blockIndex
			// 4 when blockCount is 5.
			isEnabled = !locked && blockIndex > 0;
			callback = MoveToTopCallback;
			menu.AddItem("Move To Top", false, isEnabled, callback, menuEvent);
			
			callback = MoveUpCallback;
			menu.AddItem("Move Up", false, isEnabled, callback, menuEvent);
			
			isEnabled = !locked && blockIndex < blockCount - 1;
			callback = MoveDownCallback;
			menu.AddItem("Move Down", false, isEnabled, callback, menuEvent);
			
			callback = MoveToBottomCallback;
			menu.AddItem("Move To Bottom", false, isEnabled, callback, menuEvent);
			menu.AddSeparator();
	
			// Toggle Description and Help stay enabled even when the list is locked.
			isEnabled = true;
			callback = ToggleDescriptionCallback;
			menu.AddItem("Toggle Description ", false, isEnabled, callback, menuEvent);
			menu.AddSeparator();

			callback = HelpCallback;
			menu.AddItem("Help", false, true, callback, menuEvent);
			
			return menu;
		}
	}
}
