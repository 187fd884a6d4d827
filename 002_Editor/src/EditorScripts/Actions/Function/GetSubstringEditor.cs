/*
 * Draws the inspector for a GetSubstring action: the string variable, the start index, a mode
 * popup, a length field shown only in With Length mode, and then a string output.
 */
using UnityEngine;
using System;
using UnityEditor;

namespace PelreLia {

  [CustomEditor(typeof(GetSubstring), true)]
  sealed class GetSubstringEditor : FunctionEditor {

    /// <summary>
    /// The order must match GetSubstring.Mode, since the selected index is cast to that enum below.
    /// </summary>
    readonly string[] _modes = new[] { "With Length", "To End" };

    SerializedProperty _variable, _start, _startVar;
    SerializedProperty _mode, _length, _lengthVar;

    protected override void OnActionGUI() {
      PropertyField("Of String", _variable, typeof(Variable));
      PropertyField("From Index", _start, _startVar);
      var mode = _mode.enumValueIndex == 1;

      PopupLabel(_mode, _modes, mode);
      switch ((GetSubstring.Mode)_mode.enumValueIndex) {
        case GetSubstring.Mode.WithLength: PropertyField("", _length, _lengthVar); break;
        case GetSubstring.Mode.ToEnd: break;
      }

      OutputField(typeof(string));
    }
  }

}
