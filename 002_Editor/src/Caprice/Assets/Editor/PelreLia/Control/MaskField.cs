/*
 * Draws a popup that edits an int bitmask from a list of option names, either standalone or with
 * the option of binding it to a Variable. It follows the same two-path pattern as the other
 * variable-aware fields: the variable-aware Draw picks a variable view or a value view each time
 * it runs. The binding comes back through the shared Control.variable, and restoreControlName
 * returns focus after the selector closes.
 */
using UnityEngine;
using UnityEditor;


namespace PelreLia {
internal sealed class MaskField : Control {
    public static int Draw(string controlName, GUIContent label, int value, string[] options, bool prefabOverride) {
        var rect = GetRectForControl();
        var fieldRect = GetFieldRect(rect, label);
        if (label != null) {
            var labelRect = GetLabelRect(rect);
            var labelStyle = prefabOverride ? EditorStyles.boldLabel : EditorStyles.label;
            EditorGUI.HandlePrefixLabel(rect, labelRect, label, 0, labelStyle);
        }
        var style = EditorStyles.popup;
        // Clearing the shared binding tells callers that this plain overload leaves the mask
        // unbound.
        Control.variable = null;
        GUI.SetNextControlName(controlName);
        // Each bit of the int matches the option at the same position in options.
        value = EditorGUI.MaskField(fieldRect, value, options, style);
        return value;
    }

    public static int Draw(string controlName, GUIContent label, int value, string[] options, bool prefabOverride, Variable variable) {
        Control.variable = variable;
        // The variable view is used when a variable is bound and nothing is being dropped on this
        // control, or while the object selector is open for it; in that view the mask is returned
        // unchanged.
        if ((variable != null && DragAndDropUtils.GetDropControlId() != controlName) || (ObjectSelector.IsShowing() && ObjectSelector.caller == controlName)) {
             DrawForVariable(controlName, label, prefabOverride, variable, false);
        }
        else {
            value = DrawForValue(controlName, label, value, options, prefabOverride, variable);
        }
        return value;
    }


    static int DrawForValue(string controlName, GUIContent label, int value, string[] options, bool prefabOverride, Variable variable) {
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
        // Using the selector button drops keyboard focus and remembers this control so focus can
        // be restored after the selector closes.
        if (ManageSelectorButton(controlName, selectorButtonRect, variable, typeof(Variable), null, false, false)) {
            restoreControlName = controlName;
            GUIUtility.keyboardControl = 0;
        }
        Variable newVariable = GetObjectValue(controlName, rect, fieldRect, variable, typeof(Variable), false, hasFocus, false) as Variable;
        // A Variable picked or dropped this frame takes the place of the popup; the mask is
        // returned unchanged.
        if (newVariable != null) {
            Control.variable = newVariable;
            return value;
        }
        // Removes the selector button's width from the popup so the two do not overlap.
        fieldRect.width -= selectorButtonRect.width;
        GUIStyle style = EditorStyles.popup;
        GUI.SetNextControlName(controlName);
        value = EditorGUI.MaskField(fieldRect, value, options, style);
        // Focus comes back only after the selector is closed.
        if (restoreControlName == controlName && !ObjectSelector.IsShowing()) {
            BaseGUI.FocusControl(controlName);
            restoreControlName = null;
        }
        return value;
    }
}

}
