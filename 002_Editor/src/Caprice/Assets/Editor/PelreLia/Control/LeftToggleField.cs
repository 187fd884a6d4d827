/*
 * Draws a checkbox with its box on the left, for a bool that is either standalone or can be bound
 * to a Variable in place of a literal value. The variable-aware Draw picks one of two private
 * paths each time it runs. DrawForVariable shows the bound Variable as an object field.
 * DrawForValue shows the checkbox with a selector button for choosing a Variable. Both paths
 * report the resulting binding through the shared Control.variable, which callers such as the list
 * control read right after Draw returns. They also pass keyboard focus from one draw to the next
 * through restoreControlName.
 */
using UnityEngine;
using UnityEditor;


namespace PelreLia {

internal sealed class LeftToggleField : Control {
    public static bool Draw(string controlName, GUIContent label, bool value, bool prefabOverride) {
        var rect = GetRectForControl();
        var fieldRect = rect;
        // The box takes the first 16 pixels of the row, and the label goes in what remains; e.g. a
        // 200-pixel row leaves a 184-pixel label area starting 16 pixels in.
        const float foldoutWidth = 16f;
        fieldRect.x += foldoutWidth;
        fieldRect.width -= foldoutWidth;
        if (label != null) {
            var labelStyle = prefabOverride ? EditorStyles.boldLabel : EditorStyles.label;
            EditorGUI.HandlePrefixLabel(rect, fieldRect, GUIContentExt.TrimmedToWidth(label, fieldRect.width, 3f), 0, labelStyle);
        }
        // Clearing the shared binding tells callers that this plain overload leaves the value
        // unbound.
        Control.variable = null;
        GUI.SetNextControlName(controlName);
        // The toggle spans the whole row with empty text because the label was already drawn
        // beside the box.
        value = (bool) EditorGUI.ToggleLeft(rect, "", value);
        return value;
    }

    public static bool Draw(string controlName, GUIContent label, bool value, bool prefabOverride, Variable variable) {
        // Set before choosing a path, so a path that does not replace the binding still leaves the
        // caller's variable in Control.variable.
        Control.variable = variable;
        // Variable mode is used when a variable is bound and no drag is being dropped on this
        // control, or when the object selector is open for this control; otherwise the checkbox is
        // drawn with a selector button.
        if ((variable != null && DragAndDropUtils.GetDropControlId() != controlName) || (ObjectSelector.IsShowing() && ObjectSelector.caller == controlName)) {
             value = DrawForVariable(controlName, label, value, prefabOverride, variable);
        }
        else {
            value = DrawForValue(controlName, label, value, prefabOverride, variable);
        }
        return value;
    }


    static bool DrawForValue(string controlName, GUIContent label, bool value, bool prefabOverride, Variable variable) {
        Rect rect = GetRectForControl();
        Rect fieldRect = GetFieldRect(rect, label);
        if (label != null) {
            Rect labelRect = GetLabelRect(rect);
            GUIStyle labelStyle = prefabOverride ? EditorStyles.boldLabel : EditorStyles.label;
            EditorGUI.HandlePrefixLabel(rect, labelRect, label, 0, labelStyle);
        }
        bool hasFocus = BaseGUI.focusedControl == controlName || (ObjectSelector.IsShowing() && ObjectSelector.caller == controlName);
        BaseGUI.DrawSelectorButton(rect, hasFocus);
        Rect selectorButtonRect = GetSelectorButtonRect(rect);
        // When the selector button is used, keyboard focus is dropped and this name is remembered
        // so focus can come back once the selector closes.
        if (ManageSelectorButton(controlName, selectorButtonRect, variable, typeof(Variable), null, false, false)) {
            restoreControlName = controlName;
            GUIUtility.keyboardControl = 0;
        }
        Variable newVariable = GetObjectValue(controlName, rect, fieldRect, variable, typeof(Variable), false, hasFocus, false) as Variable;
        // A Variable picked or dropped this frame takes the place of the checkbox: the binding is
        // recorded and the bool is returned unchanged.
        if (newVariable != null) {
            Control.variable = newVariable;
            return value;
        }
        // The selector button's width is taken out of the checkbox area so the two do not overlap.
        fieldRect.width -= selectorButtonRect.width;
        GUI.SetNextControlName(controlName);
        value = (bool) EditorGUI.ToggleLeft(fieldRect, "", value);
        // Focus is restored only after the selector has closed, so the selector keeps focus while
        // it is open.
        if (restoreControlName == controlName && !ObjectSelector.IsShowing()) {
            BaseGUI.FocusControl(controlName);
            restoreControlName = null;
        }
        return value;
    }


    static bool DrawForVariable(string controlName, GUIContent label, bool value, bool prefabOverride, Variable variable) {
        Rect rect = GetRectForControl();
        Rect fieldRect = GetFieldRect(rect, label);
        if (label != null) {
            GUIStyle labelStyle = prefabOverride ? EditorStyles.boldLabel : EditorStyles.label;
            GUI.SetNextControlName(controlName);
            int id = GUIUtility.GetControlID(FocusType.Keyboard);
            // The label is tied to a keyboard control ID registered under this control's name, so
            // it behaves as part of this control.
            EditorGUI.HandlePrefixLabel(rect, rect, label, id, labelStyle);
        }
        Rect selectorButtonRect = GetSelectorButtonRect(rect);
        ManageSelectorButton(controlName, selectorButtonRect, variable, typeof(Variable), null, variable != null, variable != null);
        bool hasFocus = BaseGUI.focusedControl == controlName || (ObjectSelector.IsShowing() && ObjectSelector.caller == controlName);
        if (variable != null) {
            var dragAreaState = DragAndDropUtils.GetDragAreaState(fieldRect, variable.id, variable, null);
            // A cancelled drag over the field ends the pending drop.
            if (dragAreaState == DragAreaState.Cancelled) {
                DragAndDropUtils.EndDrop();
            }
        }
        Variable newVariable = GetObjectValue(controlName, rect, fieldRect, variable, typeof(Variable), false, hasFocus, false) as Variable;
        if (newVariable != variable) {
            Control.variable = newVariable;
        }
        if (newVariable != null) {
            ManageRenameKey(controlName, newVariable);
        }
        DrawObjectField(controlName, fieldRect, newVariable, typeof(Variable), hasFocus, prefabOverride);
        if (restoreControlName == controlName) {
            BaseGUI.FocusControl(controlName);
            restoreControlName = null;
        }
        // If the binding was cleared, this name is remembered, so that when the caller next passes
        // no variable the value path gives focus back to this control.
        if (newVariable == null) {
            restoreControlName = controlName;
        }
        // The bool is never edited in variable mode and is returned as received.
        return value;
    }
}

}
