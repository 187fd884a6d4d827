/*
 * Draws a serialized array property as a vertical list with one editable row per element. The
 * element type decides which field control each row uses, and fieldType chooses between
 * alternatives such as Text or Tag, and Numeric or Layer. When a second array of Variable
 * references is passed, each row can be bound to the Variable at the same index. After each row is
 * drawn, the binding the field reports through the shared Control.variable is written back to that
 * array. Each row sits in a vertical block opened by BeginItem and closed by EndItem, which also
 * draws a gear button that opens a per-item menu when a menu factory is supplied. Layout state
 * shared with the field controls (indents, label width mode, last label rect) is saved before the
 * rows are drawn and put back afterwards.
 */
using System;
using UnityEngine;
using UnityEditor;


namespace PelreLia {

internal sealed class ListControl : Control {
    /// <summary>
    /// Builds the label for one row from both arrays, the element type, the row index and the list
    /// size; the label text also becomes part of the row's control name.
    /// </summary>
    public delegate GUIContent CreateItemLabelDelegate(SerializedProperty valuesProperty, SerializedProperty variablesProperty, Type type, int itemIndex, int listSize);
    /// <summary>
    /// Builds the menu shown when a row's gear button is clicked; rows get a gear only when such a
    /// factory is given.
    /// </summary>
    public delegate GenericMenu CreateMenuDelegate(SerializedProperty valuesProperty, SerializedProperty variablesProperty, Type type, int itemIndex, int listSize);

    public static bool modified;


    /// <summary>
    /// Passes no variables array, so every row uses the plain field overloads and nothing is bound
    /// to Variables.
    /// </summary>
    public static void Draw(string controlName, SerializedProperty valuesProperty, Type listType, FieldType fieldType, GUIStyle blockStyle, CreateItemLabelDelegate createLabel, CreateMenuDelegate createMenu) {
        Draw(controlName, valuesProperty, null, listType, fieldType, blockStyle, createLabel, createMenu);
    }
    
    public static void Draw(string controlName, SerializedProperty valuesProperty, SerializedProperty variablesProperty, Type listType, FieldType fieldType, GUIStyle blockStyle, CreateItemLabelDelegate createLabel, CreateMenuDelegate createMenu) {
        // A null property, a property that is not an array, or a null element type logs an error
        // and draws nothing.
        if (valuesProperty == null || !valuesProperty.isArray || listType == null) {
            Log.Error("Invalid list " + valuesProperty);
            return;
        }
        // The caller's last label rect is kept here and put back at the end, so the row labels
        // drawn below do not replace it.
        Rect lastRect = GetLastLabelRect();
        int listSize = valuesProperty.arraySize;
        // An empty list draws only a separator line and returns before any shared indent state is
        // touched.
        if (listSize == 0) {
            BaseGUI.Separator();
            SetLastLabelRect(lastRect);
            return;
        }
        // Pulls the first row up by one pixel.
        BaseGUI.Space(-1);
        float savedLeftIndent = Control.leftIndent;
        float savedRightIndent = Control.rightIndent;
        float savedLabelRightIndent = Control.labelRightIndent;
        // Without a custom label builder, rows get the compact index labels from CreateItemLabel,
        // which also narrows the label column.
        if (createLabel == null) {
            createLabel = CreateItemLabel;
        }
        // Reserves 20 pixels on the right of each row when a menu exists, room for the 15-pixel
        // gear that EndItem draws at the row's right edge.
        Control.rightIndent = (createMenu != null ? 20 : 0);
        if (listType == typeof(string)) {
            for (int i = 0; i < listSize; ++i) {
                BeginItem(blockStyle);
                SerializedProperty prop = valuesProperty.GetArrayElementAtIndex(i);
                string value = prop.stringValue;
                GUIContent label = createLabel(valuesProperty, variablesProperty, listType, i, listSize);
                // The controlName argument is replaced for each row by the property's control
                // name, then '#', then the label text, so every row gets its own name for focus
                // tracking.
                controlName = GetControlName(prop) + "#" + label.text;
                // Rows use the plain overloads when no variables array was given.
                if (variablesProperty == null) {
                    // Only Text and Tag are handled for strings; any other fieldType draws no
                    // field but still opens and closes the row block.
                    switch (fieldType) {
                        case FieldType.Text:
                            prop.stringValue = TextField.Draw(controlName, label, value, prop.prefabOverride);
                            break;

                        case FieldType.Tag:
                            prop.stringValue = TagField.Draw(controlName, label, value, prop.prefabOverride);
                            break;
                    }
                }
                else {
                    // The variables array is read at the same index, so it must hold at least as
                    // many elements as the values array.
                    SerializedProperty prop1Variable = variablesProperty.GetArrayElementAtIndex(i);
                    Variable variable = prop1Variable.objectReferenceValue as Variable;
                    switch (fieldType) {
                        case FieldType.Text:
                            prop.stringValue = TextField.Draw(controlName, label, value, prop.prefabOverride, variable);
                            break;

                        case FieldType.Tag:
                            prop.stringValue = TagField.Draw(controlName, label, value, prop.prefabOverride, variable);
                            break;
                    }
                    // The field's Draw starts from the passed variable and may replace or clear
                    // it, so writing Control.variable back stores whatever binding the row ends up
                    // with.
                    prop1Variable.objectReferenceValue = Control.variable;
                }
                EndItem(valuesProperty, variablesProperty, listType, i, listSize, createMenu);
            }
        }
        else if (listType == typeof(int)) {
            // Integer and float rows use a label indent of the label width minus 20, e.g. 130 for
            // a 150-pixel label width; the previous indent is put back after the loop.
            Control.labelRightIndent = EditorGUIUtility.labelWidth - 20f;
            for (int i = 0; i < listSize; ++i) {
                BeginItem(blockStyle);
                SerializedProperty prop = valuesProperty.GetArrayElementAtIndex(i);
                int value = prop.intValue;
                GUIContent label = createLabel(valuesProperty, variablesProperty, listType, i, listSize);
                controlName = GetControlName(prop) + "#" + label.text;
                if (variablesProperty == null) {
                    // Only Numeric and Layer are handled for ints; other field types leave the row
                    // empty.
                    switch (fieldType) {
                        case FieldType.Numeric:
                            prop.intValue = IntField.Draw(controlName, label, value, prop.prefabOverride);
                            break;

                        case FieldType.Layer:
                            prop.intValue = LayerField.Draw(controlName, label, value, prop.prefabOverride);
                            break;
                    }
                }
                else {
                    SerializedProperty prop1Variable = variablesProperty.GetArrayElementAtIndex(i);
                    Variable variable = prop1Variable.objectReferenceValue as Variable;
                    switch (fieldType) {
                        case FieldType.Numeric:
                            prop.intValue = IntField.Draw(controlName, label, value, prop.prefabOverride, variable);
                            break;

                        case FieldType.Layer:
                            prop.intValue = LayerField.Draw(controlName, label, value, prop.prefabOverride, variable);
                            break;
                    }
                    prop1Variable.objectReferenceValue = Control.variable;
                }
                EndItem(valuesProperty, variablesProperty, listType, i, listSize, createMenu);
            }
            Control.labelRightIndent = savedLabelRightIndent;
        }
        else if (listType == typeof(float)) {
            Control.labelRightIndent = EditorGUIUtility.labelWidth - 20f;
            for (int i = 0; i < listSize; ++i) {
                BeginItem(blockStyle);
                SerializedProperty prop = valuesProperty.GetArrayElementAtIndex(i);
                float value = prop.floatValue;
                GUIContent label = createLabel(valuesProperty, variablesProperty, listType, i, listSize);
                controlName = GetControlName(prop) + "#" + label.text;
                if (variablesProperty == null) {
                    prop.floatValue = FloatField.Draw(controlName, label, value, prop.prefabOverride);
                }
                else {
                    SerializedProperty prop1Variable = variablesProperty.GetArrayElementAtIndex(i);
                    Variable variable = prop1Variable.objectReferenceValue as Variable;
                    prop.floatValue = FloatField.Draw(controlName, label, value, prop.prefabOverride, variable);
                    prop1Variable.objectReferenceValue = Control.variable;
                }
                EndItem(valuesProperty, variablesProperty, listType, i, listSize, createMenu);
            }
            Control.labelRightIndent = savedLabelRightIndent;
        }
        else if (listType == typeof(bool)) {
            for (int i = 0; i < listSize; ++i) {
                BeginItem(blockStyle);
                SerializedProperty prop = valuesProperty.GetArrayElementAtIndex(i);
                // Bools are stored as ints: any nonzero value reads as true and is written back as
                // 1, so a stored 5 comes back as 1.
                bool value = prop.intValue != 0;
                GUIContent label = createLabel(valuesProperty, variablesProperty, listType, i, listSize);
                controlName = GetControlName(prop) + "#" + label.text;
                if (variablesProperty == null) {
                    // Only Bool and Toggle are handled for bools; other field types leave the row
                    // empty.
                    switch (fieldType) {
                        case FieldType.Bool:
                            prop.intValue = BoolField.Draw(controlName, label, value, prop.prefabOverride) ? 1 : 0;
                            break;

                        case FieldType.Toggle:
                            prop.intValue = ToggleField.Draw(controlName, label, value, prop.prefabOverride) ? 1 : 0;
                            break;
                    }
                }
                else {
                    SerializedProperty prop1Variable = variablesProperty.GetArrayElementAtIndex(i);
                    Variable variable = prop1Variable.objectReferenceValue as Variable;
                    switch (fieldType) {
                        case FieldType.Bool:
                            prop.intValue = BoolField.Draw(controlName, label, value, prop.prefabOverride, variable) ? 1 : 0;
                            break;

                        case FieldType.Toggle:
                            prop.intValue = ToggleField.Draw(controlName, label, value, prop.prefabOverride, variable) ? 1 : 0;
                            break;
                    }
                    prop1Variable.objectReferenceValue = Control.variable;
                }
                EndItem(valuesProperty, variablesProperty, listType, i, listSize, createMenu);
            }
        }
        else if (listType == typeof(Vector2)) {
            for (int i = 0; i < listSize; ++i) {
                BeginItem(blockStyle);
                SerializedProperty prop = valuesProperty.GetArrayElementAtIndex(i);
                Vector2 value = prop.vector2Value;
                GUIContent label = createLabel(valuesProperty, variablesProperty, listType, i, listSize);
                controlName = GetControlName(prop) + "#" + label.text;
                if (variablesProperty == null) {
                    prop.vector2Value = Vector2Field.Draw(controlName, label, value, prop.prefabOverride);
                }
                else {
                    SerializedProperty prop1Variable = variablesProperty.GetArrayElementAtIndex(i);
                    Variable variable = prop1Variable.objectReferenceValue as Variable;
                    prop.vector2Value = Vector2Field.Draw(controlName, label, value, prop.prefabOverride, variable);
                    prop1Variable.objectReferenceValue = Control.variable;
                }
                EndItem(valuesProperty, variablesProperty, listType, i, listSize, createMenu);
            }
        }
        else if (listType == typeof(Vector3)) {
            for (int i = 0; i < listSize; ++i) {
                BeginItem(blockStyle);
                SerializedProperty prop = valuesProperty.GetArrayElementAtIndex(i);
                Vector3 value = prop.vector3Value;
                GUIContent label = createLabel(valuesProperty, variablesProperty, listType, i, listSize);
                controlName = GetControlName(prop) + "#" + label.text;
                if (variablesProperty == null) {
                    prop.vector3Value = Vector3Field.Draw(controlName, label, value, prop.prefabOverride);
                }
                else {
                    SerializedProperty prop1Variable = variablesProperty.GetArrayElementAtIndex(i);
                    Variable variable = prop1Variable.objectReferenceValue as Variable;
                    prop.vector3Value = Vector3Field.Draw(controlName, label, value, prop.prefabOverride, variable);
                    prop1Variable.objectReferenceValue = Control.variable;
                }
                EndItem(valuesProperty, variablesProperty, listType, i, listSize, createMenu);
            }
        }
        else if (listType == typeof(Vector4)) {
            for (int i = 0; i < listSize; ++i) {
                BeginItem(blockStyle);
                SerializedProperty prop = valuesProperty.GetArrayElementAtIndex(i);
                Vector4 value = prop.vector4Value;
                GUIContent label = createLabel(valuesProperty, variablesProperty, listType, i, listSize);
                controlName = GetControlName(prop) + "#" + label.text;
                if (variablesProperty == null) {
                    prop.vector4Value = Vector4Field.Draw(controlName, label, value, prop.prefabOverride);
                }
                else {
                    SerializedProperty prop1Variable = variablesProperty.GetArrayElementAtIndex(i);
                    Variable variable = prop1Variable.objectReferenceValue as Variable;
                    prop.vector4Value = Vector4Field.Draw(controlName, label, value, prop.prefabOverride, variable);
                    prop1Variable.objectReferenceValue = Control.variable;
                }
                EndItem(valuesProperty, variablesProperty, listType, i, listSize, createMenu);
            }
        }
        else if (listType == typeof(Rect)) {
            for (int i = 0; i < listSize; ++i) {
                BeginItem(blockStyle);
                SerializedProperty prop = valuesProperty.GetArrayElementAtIndex(i);
                Rect value = prop.rectValue;
                GUIContent label = createLabel(valuesProperty, variablesProperty, listType, i, listSize);
                controlName = GetControlName(prop) + "#" + label.text;
                if (variablesProperty == null) {
                    prop.rectValue = RectField.Draw(controlName, label, value, prop.prefabOverride);
                }
                else {
                    SerializedProperty prop1Variable = variablesProperty.GetArrayElementAtIndex(i);
                    Variable variable = prop1Variable.objectReferenceValue as Variable;
                    prop.rectValue = RectField.Draw(controlName, label, value, prop.prefabOverride, variable);
                    prop1Variable.objectReferenceValue = Control.variable;
                }
                EndItem(valuesProperty, variablesProperty, listType, i, listSize, createMenu);
            }
        }
        else if (listType == typeof(Color)) {
            for (int i = 0; i < listSize; ++i) {
                BeginItem(blockStyle);
                SerializedProperty prop = valuesProperty.GetArrayElementAtIndex(i);
                Color value = prop.colorValue;
                GUIContent label = createLabel(valuesProperty, variablesProperty, listType, i, listSize);
                controlName = GetControlName(prop) + "#" + label.text;
                if (variablesProperty == null) {
                    prop.colorValue = ColorField.Draw(controlName, label, value, prop.prefabOverride);
                }
                else {
                    SerializedProperty prop1Variable = variablesProperty.GetArrayElementAtIndex(i);
                    Variable variable = prop1Variable.objectReferenceValue as Variable;
                    prop.colorValue = ColorField.Draw(controlName, label, value, prop.prefabOverride, variable);
                    prop1Variable.objectReferenceValue = Control.variable;
                }
                EndItem(valuesProperty, variablesProperty, listType, i, listSize, createMenu);
            }
        }
        else if (listType.IsEnum) {
            for (int i = 0; i < listSize; ++i) {
                BeginItem(blockStyle);
                // Enum rows get one extra pixel of space above the field.
                BaseGUI.Space(1);
                SerializedProperty prop = valuesProperty.GetArrayElementAtIndex(i);
                // The stored int is turned into a boxed value of the list's enum type, so the enum
                // field shows the matching member or flag combination.
                Enum value = (Enum) Enum.ToObject(listType, prop.intValue);
                GUIContent label = createLabel(valuesProperty, variablesProperty, listType, i, listSize);
                controlName = GetControlName(prop) + "#" + label.text;
                // Enums that EnumUtils reports as masks are edited as flag sets, others as a
                // single choice.
                bool flags = EnumUtils.IsMaskEnum(listType);
                if (variablesProperty == null) {
                    // The edited enum is converted back to its int form for storage.
                    prop.intValue = Convert.ToInt32(EnumField.Draw(controlName, label, value, prop.prefabOverride, flags));
                }
                else {
                    SerializedProperty prop1Variable = variablesProperty.GetArrayElementAtIndex(i);
                    Variable variable = prop1Variable.objectReferenceValue as Variable;
                    prop.intValue = Convert.ToInt32(EnumField.Draw(controlName, label, value, prop.prefabOverride, variable, flags));
                    prop1Variable.objectReferenceValue = Control.variable;
                }
                EndItem(valuesProperty, variablesProperty, listType, i, listSize, createMenu);
            }
        }
        else if (listType == typeof(AnimationCurve)) {
            for (int i = 0; i < listSize; ++i) {
                BeginItem(blockStyle);
                SerializedProperty prop = valuesProperty.GetArrayElementAtIndex(i);
                AnimationCurve value = prop.animationCurveValue;
                GUIContent label = createLabel(valuesProperty, variablesProperty, listType, i, listSize);
                controlName = GetControlName(prop) + "#" + label.text;
                if (variablesProperty == null) {
                    prop.animationCurveValue = CurveField.Draw(controlName, label, value, prop.prefabOverride);
                }
                else {
                    SerializedProperty prop1Variable = variablesProperty.GetArrayElementAtIndex(i);
                    Variable variable = prop1Variable.objectReferenceValue as Variable;
                    prop.animationCurveValue = CurveField.Draw(controlName, label, value, prop.prefabOverride, variable);
                    prop1Variable.objectReferenceValue = Control.variable;
                }
                EndItem(valuesProperty, variablesProperty, listType, i, listSize, createMenu);
            }
        }
        else if (listType == typeof(Bounds)) {
            for (int i = 0; i < listSize; ++i) {
                BeginItem(blockStyle);
                SerializedProperty prop = valuesProperty.GetArrayElementAtIndex(i);
                Bounds value = prop.boundsValue;
                GUIContent label = createLabel(valuesProperty, variablesProperty, listType, i, listSize);
                controlName = GetControlName(prop) + "#" + label.text;
                if (variablesProperty == null) {
                    prop.boundsValue = BoundsField.Draw(controlName, label, value, prop.prefabOverride);
                }
                else {
                    SerializedProperty prop1Variable = variablesProperty.GetArrayElementAtIndex(i);
                    Variable variable = prop1Variable.objectReferenceValue as Variable;
                    prop.boundsValue = BoundsField.Draw(controlName, label, value, prop.prefabOverride, variable);
                    prop1Variable.objectReferenceValue = Control.variable;
                }
                EndItem(valuesProperty, variablesProperty, listType, i, listSize, createMenu);
            }
        }
        else if (listType == typeof(Quaternion)) {
            for (int i = 0; i < listSize; ++i) {
                BeginItem(blockStyle);
                SerializedProperty prop = valuesProperty.GetArrayElementAtIndex(i);
                Quaternion value = prop.quaternionValue;
                GUIContent label = createLabel(valuesProperty, variablesProperty, listType, i, listSize);
                controlName = GetControlName(prop) + "#" + label.text;
                if (variablesProperty == null) {
                    // Quaternions are edited as four raw components (x, y, z, w) and written back
                    // as entered, with no normalization here.
                    var value4 = new Vector4(value.x, value.y, value.z, value.w);
                    value4 = Vector4Field.Draw(controlName, label, value4, prop.prefabOverride);
                    prop.quaternionValue = new Quaternion(value4.x, value4.y, value4.z, value4.w);
                }
                else {
                    SerializedProperty prop1Variable = variablesProperty.GetArrayElementAtIndex(i);
                    Variable variable = prop1Variable.objectReferenceValue as Variable;
                    var value4 = new Vector4(value.x, value.y, value.z, value.w);
                    value4 = Vector4Field.Draw(controlName, label, value4, prop.prefabOverride, variable);
                    prop.quaternionValue = new Quaternion(value4.x, value4.y, value4.z, value4.w);
                    prop1Variable.objectReferenceValue = Control.variable;
                }
                EndItem(valuesProperty, variablesProperty, listType, i, listSize, createMenu);
            }
        }
        else {
            // Any other element type is treated as an object reference, and listType is passed as
            // the type the object field accepts.
            for (int i = 0; i < listSize; ++i) {
                BeginItem(blockStyle);
                SerializedProperty prop = valuesProperty.GetArrayElementAtIndex(i);
                UnityEngine.Object value = prop.objectReferenceValue;
                GUIContent label = createLabel(valuesProperty, variablesProperty, listType, i, listSize);
                controlName = GetControlName(prop) + "#" + label.text;
                if (variablesProperty == null) {
                    prop.objectReferenceValue = ObjectField.Draw(controlName, label, value, listType, prop.prefabOverride);
                }
                else {
                    SerializedProperty prop1Variable = variablesProperty.GetArrayElementAtIndex(i);
                    Variable variable = prop1Variable.objectReferenceValue as Variable;
                    prop.objectReferenceValue = ObjectField.Draw(controlName, label, value, listType, prop.prefabOverride, variable);
                    prop1Variable.objectReferenceValue = Control.variable;
                }
                EndItem(valuesProperty, variablesProperty, listType, i, listSize, createMenu);
            }
        }
        // Put back the indents saved before the rows, undoing changes made by CreateItemLabel and
        // the int and float branches.
        Control.leftIndent = savedLeftIndent;
        Control.rightIndent = savedRightIndent;
        Control.labelRightIndent = savedLabelRightIndent;
        // Fixed label width is switched off rather than restored, since CreateItemLabel may have
        // turned it on for the rows.
        Control.useFixedLabelWidth = false;
        SetLastLabelRect(lastRect);
    }


    /// <summary>
    /// Opens the row's vertical block; EndItem must be called for each BeginItem to close it.
    /// </summary>
    static void BeginItem(GUIStyle blockStyle) {
        EditorGUILayout.BeginVertical(blockStyle);
    }


    /// <summary>
    /// Besides building the label, this sets shared layout state: labels shift 12 pixels left and
    /// use a fixed 20-pixel width, so rows show a short index next to the field; Draw resets this
    /// after the last row.
    /// </summary>
    static GUIContent CreateItemLabel(SerializedProperty valuesProperty, SerializedProperty variablesProperty, Type type, int itemIndex, int listSize) {
        leftIndent = -12;
        useFixedLabelWidth = true;
        fixedLabelWidth = 20;
        // The text is the row index offset by List.BASE_INDEX; e.g. with an offset of 1, the third
        // row (index 2) shows "3".
        GUIContent label = new GUIContent(string.Empty + (itemIndex + List.BASE_INDEX));
        return label;
    }


    static void EndItem(SerializedProperty valuesProperty, SerializedProperty variablesProperty, Type listType, int itemIndex, int listSize, CreateMenuDelegate createMenu) {
        if (createMenu != null) {
            // The last rect is the row's field, since the block is still open; the gear goes in
            // its rightmost 15 pixels, e.g. a field at x=10 with width 300 gives a gear at x=295.
            Rect rect = GUILayoutUtility.GetLastRect();
            rect.x += rect.width - 15f;
            rect.width = 15f;
            rect.y += 2f;
            rect.height = 14f;
            Texture2D gearTexture = EditorResources.gear;
            GUI.DrawTexture(rect, gearTexture);
            // The gear is drawn 14 pixels tall, while its cursor and click area are 15 pixels.
            rect.height = 15f;
            EditorGUIUtility.AddCursorRect(rect, MouseCursor.Link);
            Event e = Event.current;
            // Only a plain mouse press inside the gear opens the menu; consuming the event stops
            // other controls from also handling the click.
            if (e.type != EventType.ContextClick && e.type == EventType.MouseDown && rect.Contains(e.mousePosition)) {
                GenericMenu menu = createMenu(valuesProperty, variablesProperty, listType, itemIndex, listSize);
                menu.DropDown(rect);
                e.Use();
            }
        }
        EditorGUILayout.EndVertical();
        // One pixel of space separates each row from the next.
        BaseGUI.Space(1);
    }
}

}
