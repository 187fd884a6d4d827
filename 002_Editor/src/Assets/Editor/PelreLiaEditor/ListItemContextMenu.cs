/*
 * Builds the right-click menu for one entry of an editor list and carries out the chosen edit on
 * two parallel serialized arrays: a values array and a variables array that share the same
 * indexes. CreateMenu packs both properties, the element type and the item index into one
 * ListItemContextMenuEvent, and every menu entry receives that object. Each callback unpacks it
 * and picks a branch by element type so the matching typed getter and setter are used. It then
 * applies the same index operation to the variables array, saves the serialized object and raises
 * ListControl.modified. Enums go through the int branch, and any type not listed is handled as an
 * object reference.
 */
using UnityEditor;
using UnityEngine;

namespace PelreLia
{
	/// <summary>
	/// Holds no state of its own: all members are static, and everything a callback needs arrives
	/// through its object argument.
	/// </summary>
	internal class ListItemContextMenu
	{
		/// <summary>
		/// Returns a new menu on each call. listSize is used only to decide the flag for the two
		/// downward moves, and itemIndex is expected to lie in 0..listSize-1 because the move
		/// callbacks index from it.
		/// </summary>
		public static GenericMenu CreateMenu(SerializedProperty valuesProperty, SerializedProperty variablesProperty, System.Type type, int itemIndex, int listSize)
		{
			GenericMenu menu = new GenericMenu();

			// One event object is shared by every entry, so whichever entry is picked acts on the
			// same properties, type and index captured here.
			ListItemContextMenuEvent eventData = new ListItemContextMenuEvent(valuesProperty, variablesProperty, type, itemIndex);

			GenericMenu.MenuFunction2 restCallback = new GenericMenu.MenuFunction2(ResetCallback);
			// Reset, Remove and Insert get the same flags at any position, since each works on any
			// valid index.
			menu.AddItem("Reset Item", false, true, restCallback, eventData);
			menu.AddSeparator();

			GenericMenu.MenuFunction2 removeCallback = new GenericMenu.MenuFunction2(RemoveCallback);
			menu.AddItem("Remove Item", false, true, removeCallback, eventData);

			GenericMenu.MenuFunction2 insertCallback = new GenericMenu.MenuFunction2(InsertCallback);
			menu.AddItem("Insert Item", false, true, insertCallback, eventData);
			menu.AddSeparator();

			// False only for the first item. At index 0 there is nothing above to swap with, and
			// MoveItem does not check that itemIndex - 1 is in range.
			bool state = itemIndex > 0;
			GenericMenu.MenuFunction2 moveToTopCallback = new GenericMenu.MenuFunction2(MoveToTopCallback);
			menu.AddItem("Move To Top", false, state, moveToTopCallback, eventData);

			GenericMenu.MenuFunction2 moveUpCallback = new GenericMenu.MenuFunction2(MoveUpCallback);
			menu.AddItem("Move Up", false, state, moveUpCallback, eventData);

			// Reused for both downward entries. With listSize 5 the flag is true for indexes 0 to
			// 3 and false for index 4, and a one-item list gets false for all four move entries.
			state = itemIndex < listSize - 1;
			GenericMenu.MenuFunction2 moveDownCallback = new GenericMenu.MenuFunction2(MoveDownCallback);
			menu.AddItem("Move Down", false, state, moveDownCallback, eventData);

			GenericMenu.MenuFunction2 moveToBottomCallback = new GenericMenu.MenuFunction2(MoveToBottomCallback);
			menu.AddItem("Move To Bottom", false, state, moveToBottomCallback, eventData);

			return menu;
		}

		/// <summary>
		/// Overwrites the item in place with a per-type default and unlinks its variable, leaving
		/// the list length unchanged.
		/// </summary>
		private static void ResetCallback(object o)
		{
			// o must be the ListItemContextMenuEvent built in CreateMenu. Any other object makes
			// the cast yield null, and the next member access throws; the same holds in every
			// callback below.
			ListItemContextMenuEvent eventData = o as ListItemContextMenuEvent;

			if (eventData.listType == typeof(string))
			{
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, "");
			}
			else if (eventData.listType == typeof(int) || eventData.listType.IsEnum)
			{
				// Enums are stored through their integer value here, so resetting an enum item
				// writes 0 whatever members the enum defines.
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, 0);
			}
			else if (eventData.listType == typeof(float))
			{
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, 0.0f);
			}
			else if (eventData.listType == typeof(bool))
			{
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, false);
			}
			else if (eventData.listType == typeof(Vector2))
			{
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, Vector2.zero);
			}
			else if (eventData.listType == typeof(Vector3))
			{
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, Vector3.zero);
			}
			else if (eventData.listType == typeof(Vector4))
			{
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, Vector4.zero);
			}
			else if (eventData.listType == typeof(Rect))
			{
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, RectExt.zero);
			}
			else if (eventData.listType == typeof(Color))
			{
				// Colors reset to opaque black (0,0,0,1) rather than to an all-zero color.
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, Color.black);
			}
			else if (eventData.listType == typeof(AnimationCurve))
			{
				// A fresh AnimationCurve with no keys is stored, not null.
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, new AnimationCurve());
			}
			else if (eventData.listType == typeof(Bounds))
			{
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, BoundsExt.zero);
			}
			else if (eventData.listType == typeof(Quaternion))
			{
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, Quaternion.identity);
			}
			else
			{
				// Every type not matched above is treated as an object reference and cleared to
				// null.
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, (Object)null);
			}

			// The variables array is cleared at the same index whatever the element type, so a
			// reset item keeps no variable link.
			eventData.variablesProperty.SetArrayElementAtIndex(eventData.itemIndex, (Object)null);
			// Save writes the changes. Refresh follows only in this callback; none of the others
			// call it.
			eventData.serializedObject.Save();
			eventData.serializedObject.Refresh();
			// Every callback ends by setting this shared static flag after saving.
			ListControl.modified = true;
		}

		/// <summary>
		/// Inserts a default value before the chosen item. With values [a, b, c] and itemIndex 1
		/// the result is [a, d, b, c], where d is the per-type default from the branches below.
		/// </summary>
		private static void InsertCallback(object o)
		{
			ListItemContextMenuEvent eventData = o as ListItemContextMenuEvent;

			// The type checks and default values mirror ResetCallback, so a newly inserted item
			// equals what Reset would write into that slot.
			if (eventData.listType == typeof(string))
			{
				eventData.valuesProperty.InsertArrayElementAtIndex(eventData.itemIndex, "");
			}
			else if (eventData.listType == typeof(int) || eventData.listType.IsEnum)
			{
				eventData.valuesProperty.InsertArrayElementAtIndex(eventData.itemIndex, 0);
			}
			else if (eventData.listType == typeof(float))
			{
				eventData.valuesProperty.InsertArrayElementAtIndex(eventData.itemIndex, 0.0f);
			}
			else if (eventData.listType == typeof(bool))
			{
				eventData.valuesProperty.InsertArrayElementAtIndex(eventData.itemIndex, false);
			}
			else if (eventData.listType == typeof(Vector2))
			{
				eventData.valuesProperty.InsertArrayElementAtIndex(eventData.itemIndex, Vector2.zero);
			}
			else if (eventData.listType == typeof(Vector3))
			{
				eventData.valuesProperty.InsertArrayElementAtIndex(eventData.itemIndex, Vector3.zero);
			}
			else if (eventData.listType == typeof(Vector4))
			{
				eventData.valuesProperty.InsertArrayElementAtIndex(eventData.itemIndex, Vector4.zero);
			}
			else if (eventData.listType == typeof(Rect))
			{
				eventData.valuesProperty.InsertArrayElementAtIndex(eventData.itemIndex, RectExt.zero);
			}
			else if (eventData.listType == typeof(Color))
			{
				eventData.valuesProperty.InsertArrayElementAtIndex(eventData.itemIndex, Color.black);
			}
			else if (eventData.listType == typeof(AnimationCurve))
			{
				eventData.valuesProperty.InsertArrayElementAtIndex(eventData.itemIndex, new AnimationCurve());
			}
			else if (eventData.listType == typeof(Bounds))
			{
				eventData.valuesProperty.InsertArrayElementAtIndex(eventData.itemIndex, BoundsExt.zero);
			}
			else if (eventData.listType == typeof(Quaternion))
			{
				eventData.valuesProperty.InsertArrayElementAtIndex(eventData.itemIndex, Quaternion.identity);
			}
			else
			{
				eventData.valuesProperty.InsertArrayElementAtIndex(eventData.itemIndex, (Object)null);
			}

			// A null is inserted at the same index in the variables array, so both arrays grow by
			// one and stay aligned item for item.
			eventData.variablesProperty.InsertArrayElementAtIndex(eventData.itemIndex, (Object)null);
			eventData.serializedObject.Save();
			ListControl.modified = true;
		}

		/// <summary>
		/// Deletes the item from both arrays at the same index; for example, [a, b, c] with
		/// itemIndex 0 becomes [b, c] in each. No element type is needed, so there is no type
		/// branch here.
		/// </summary>
		private static void RemoveCallback(object o)
		{
			ListItemContextMenuEvent eventData = o as ListItemContextMenuEvent;
			eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
			eventData.variablesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
			eventData.serializedObject.Save();
			ListControl.modified = true;
		}

		/// <summary>
		/// Swaps the item with its neighbour at itemIndex + offset in both arrays. With [a, b, c],
		/// itemIndex 2 and offset -1, the values become [a, c, b]. The neighbour index is not
		/// range-checked here, so callers rely on the flags set in CreateMenu to keep it inside the
		/// list.
		/// </summary>
		private static void MoveItem(object o, int offset)
		{
			ListItemContextMenuEvent eventData = o as ListItemContextMenuEvent;

			if (eventData.listType == typeof(string))
			{
				// The neighbour is read into a local before it is overwritten. Writing first would
				// lose it and leave two copies of the current item.
				string value = eventData.valuesProperty.GetStringAtIndex(eventData.itemIndex + offset);
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex + offset, eventData.valuesProperty.GetStringAtIndex(eventData.itemIndex));
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, value);
			}
			else if (eventData.listType == typeof(int) || eventData.listType.IsEnum)
			{
				// Enum items are swapped through their int value, the same way Reset and Insert
				// treat them.
				int value = eventData.valuesProperty.GetIntAtIndex(eventData.itemIndex + offset);
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex + offset, eventData.valuesProperty.GetIntAtIndex(eventData.itemIndex));
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, value);
			}
			else if (eventData.listType == typeof(float))
			{
				float value = eventData.valuesProperty.GetFloatAtIndex(eventData.itemIndex + offset);
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex + offset, eventData.valuesProperty.GetFloatAtIndex(eventData.itemIndex));
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, value);
			}
			else if (eventData.listType == typeof(bool))
			{
				bool value = eventData.valuesProperty.GetBoolAtIndex(eventData.itemIndex + offset);
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex + offset, eventData.valuesProperty.GetBoolAtIndex(eventData.itemIndex));
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, value);
			}
			else if (eventData.listType == typeof(Vector2))
			{
				Vector2 value = eventData.valuesProperty.GetVector2AtIndex(eventData.itemIndex + offset);
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex + offset, eventData.valuesProperty.GetVector2AtIndex(eventData.itemIndex));
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, value);
			}
			else if (eventData.listType == typeof(Vector3))
			{
				Vector3 value = eventData.valuesProperty.GetVector3AtIndex(eventData.itemIndex + offset);
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex + offset, eventData.valuesProperty.GetVector3AtIndex(eventData.itemIndex));
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, value);
			}
			else if (eventData.listType == typeof(Vector4))
			{
				Vector4 value = eventData.valuesProperty.GetVector4AtIndex(eventData.itemIndex + offset);
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex + offset, eventData.valuesProperty.GetVector4AtIndex(eventData.itemIndex));
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, value);
			}
			else if (eventData.listType == typeof(Rect))
			{
				Rect value = eventData.valuesProperty.GetRectAtIndex(eventData.itemIndex + offset);
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex + offset, eventData.valuesProperty.GetRectAtIndex(eventData.itemIndex));
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, value);
			}
			else if (eventData.listType == typeof(Color))
			{
				Color value = eventData.valuesProperty.GetColorAtIndex(eventData.itemIndex + offset);
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex + offset, eventData.valuesProperty.GetColorAtIndex(eventData.itemIndex));
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, value);
			}
			else if (eventData.listType == typeof(AnimationCurve))
			{
				AnimationCurve value = eventData.valuesProperty.GetAnimationCurveAtIndex(eventData.itemIndex + offset);
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex + offset, eventData.valuesProperty.GetAnimationCurveAtIndex(eventData.itemIndex));
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, value);
			}
			else if (eventData.listType == typeof(Bounds))
			{
				Bounds value = eventData.valuesProperty.GetBoundsAtIndex(eventData.itemIndex + offset);
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex + offset, eventData.valuesProperty.GetBoundsAtIndex(eventData.itemIndex));
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, value);
			}
			else if (eventData.listType == typeof(Quaternion))
			{
				Quaternion value = eventData.valuesProperty.GetQuaternionAtIndex(eventData.itemIndex + offset);
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex + offset, eventData.valuesProperty.GetQuaternionAtIndex(eventData.itemIndex));
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, value);
			}
			else
			{
				// Unmatched types swap object references, using the same read-first order.
				Object value = eventData.valuesProperty.GetObjectAtIndex(eventData.itemIndex + offset);
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex + offset, eventData.valuesProperty.GetObjectAtIndex(eventData.itemIndex));
				eventData.valuesProperty.SetArrayElementAtIndex(eventData.itemIndex, value);
			}

			// The variables swap uses the same read-first order. Because of the as cast, an entry
			// there that is not a Variable ends up null rather than moved.
			Variable variable = eventData.variablesProperty.GetObjectAtIndex(eventData.itemIndex + offset) as Variable;
			eventData.variablesProperty.SetArrayElementAtIndex(eventData.itemIndex + offset, eventData.variablesProperty.GetObjectAtIndex(eventData.itemIndex));
			eventData.variablesProperty.SetArrayElementAtIndex(eventData.itemIndex, (Object)variable);
			eventData.serializedObject.Save();
			ListControl.modified = true;
		}

		/// <summary>
		/// Offset -1 swaps with the item above; CreateMenu sets a false flag for this entry at
		/// index 0.
		/// </summary>
		private static void MoveUpCallback(object o)
		{
			MoveItem(o, -1);
		}

		/// <summary>
		/// Offset 1 swaps with the item below; CreateMenu sets a false flag for this entry at the
		/// last index.
		/// </summary>
		private static void MoveDownCallback(object o)
		{
			MoveItem(o, 1);
		}

		/// <summary>
		/// Moves the item to index 0 by removing it and inserting it at the front, so each item
		/// above it shifts down one place instead of being swapped: [a, b, c] with itemIndex 2
		/// becomes [c, a, b].
		/// </summary>
		private static void MoveToTopCallback(object o)
		{
			ListItemContextMenuEvent eventData = o as ListItemContextMenuEvent;

			if (eventData.listType == typeof(string))
			{
				// The value is read before removal, since removing the element discards it.
				string value = eventData.valuesProperty.GetStringAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.InsertArrayElementAtIndex(0, value);
			}
			else if (eventData.listType == typeof(int) || eventData.listType.IsEnum)
			{
				int value = eventData.valuesProperty.GetIntAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.InsertArrayElementAtIndex(0, value);
			}
			else if (eventData.listType == typeof(float))
			{
				float value = eventData.valuesProperty.GetFloatAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.InsertArrayElementAtIndex(0, value);
			}
			else if (eventData.listType == typeof(bool))
			{
				bool value = eventData.valuesProperty.GetBoolAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.InsertArrayElementAtIndex(0, value);
			}
			else if (eventData.listType == typeof(Vector2))
			{
				Vector2 value = eventData.valuesProperty.GetVector2AtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.InsertArrayElementAtIndex(0, value);
			}
			else if (eventData.listType == typeof(Vector3))
			{
				Vector3 value = eventData.valuesProperty.GetVector3AtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.InsertArrayElementAtIndex(0, value);
			}
			else if (eventData.listType == typeof(Vector4))
			{
				Vector4 value = eventData.valuesProperty.GetVector4AtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.InsertArrayElementAtIndex(0, value);
			}
			else if (eventData.listType == typeof(Rect))
			{
				Rect value = eventData.valuesProperty.GetRectAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.InsertArrayElementAtIndex(0, value);
			}
			else if (eventData.listType == typeof(Color))
			{
				Color value = eventData.valuesProperty.GetColorAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.InsertArrayElementAtIndex(0, value);
			}
			else if (eventData.listType == typeof(AnimationCurve))
			{
				AnimationCurve value = eventData.valuesProperty.GetAnimationCurveAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.InsertArrayElementAtIndex(0, value);
			}
			else if (eventData.listType == typeof(Bounds))
			{
				Bounds value = eventData.valuesProperty.GetBoundsAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.InsertArrayElementAtIndex(0, value);
			}
			else if (eventData.listType == typeof(Quaternion))
			{
				Quaternion value = eventData.valuesProperty.GetQuaternionAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.InsertArrayElementAtIndex(0, value);
			}
			else
			{
				Object value = eventData.valuesProperty.GetObjectAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.InsertArrayElementAtIndex(0, value);
			}

			// The variables array is rotated the same way so each value keeps its variable. As in
			// MoveItem, an entry that is not a Variable is moved as null.
			Variable variable = eventData.variablesProperty.GetObjectAtIndex(eventData.itemIndex) as Variable;
			eventData.variablesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
			eventData.variablesProperty.InsertArrayElementAtIndex(0, (Object)variable);
			eventData.serializedObject.Save();
			ListControl.modified = true;
		}

		/// <summary>
		/// Moves the item to the end by removing it and appending it. [a, b, c] with itemIndex 0
		/// becomes [b, c, a], and each item below it moves up one place.
		/// </summary>
		private static void MoveToBottomCallback(object o)
		{
			ListItemContextMenuEvent eventData = o as ListItemContextMenuEvent;

			if (eventData.listType == typeof(string))
			{
				string value = eventData.valuesProperty.GetStringAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				// After removal the list is one shorter, so appending puts the item back at index
				// listSize - 1.
				eventData.valuesProperty.AddArrayElement(value);
			}
			else if (eventData.listType == typeof(int) || eventData.listType.IsEnum)
			{
				int value = eventData.valuesProperty.GetIntAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.AddArrayElement(value);
			}
			else if (eventData.listType == typeof(float))
			{
				float value = eventData.valuesProperty.GetFloatAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.AddArrayElement(value);
			}
			else if (eventData.listType == typeof(bool))
			{
				bool value = eventData.valuesProperty.GetBoolAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.AddArrayElement(value);
			}
			else if (eventData.listType == typeof(Vector2))
			{
				Vector2 value = eventData.valuesProperty.GetVector2AtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.AddArrayElement(value);
			}
			else if (eventData.listType == typeof(Vector3))
			{
				Vector3 value = eventData.valuesProperty.GetVector3AtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.AddArrayElement(value);
			}
			else if (eventData.listType == typeof(Vector4))
			{
				Vector4 value = eventData.valuesProperty.GetVector4AtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.AddArrayElement(value);
			}
			else if (eventData.listType == typeof(Rect))
			{
				Rect value = eventData.valuesProperty.GetRectAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.AddArrayElement(value);
			}
			else if (eventData.listType == typeof(Color))
			{
				Color value = eventData.valuesProperty.GetColorAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.AddArrayElement(value);
			}
			else if (eventData.listType == typeof(AnimationCurve))
			{
				AnimationCurve value = eventData.valuesProperty.GetAnimationCurveAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.AddArrayElement(value);
			}
			else if (eventData.listType == typeof(Bounds))
			{
				Bounds value = eventData.valuesProperty.GetBoundsAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.AddArrayElement(value);
			}
			else if (eventData.listType == typeof(Quaternion))
			{
				Quaternion value = eventData.valuesProperty.GetQuaternionAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.AddArrayElement(value);
			}
			else
			{
				Object value = eventData.valuesProperty.GetObjectAtIndex(eventData.itemIndex);
				eventData.valuesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
				eventData.valuesProperty.AddArrayElement(value);
			}

			// Done in the same remove-then-append order on the variables array so both arrays stay
			// aligned after the move.
			Variable variable = eventData.variablesProperty.GetObjectAtIndex(eventData.itemIndex) as Variable;
			eventData.variablesProperty.RemoveArrayElementAtIndex(eventData.itemIndex);
			eventData.variablesProperty.AddArrayElement((Object)variable);
			eventData.serializedObject.Save();
			ListControl.modified = true;
		}
	}
}
