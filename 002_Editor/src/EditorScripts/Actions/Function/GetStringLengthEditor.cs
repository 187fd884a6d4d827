/*
 * Draws the inspector for a GetStringLength action: a Variable field for the input string and an
 * int output field.
 */
using UnityEngine;
using System;
using UnityEditor;

namespace PelreLia {

  [CustomEditor(typeof(GetStringLength), true)]
  sealed class GetStringLengthEditor : FunctionEditor {

    SerializedProperty _variable;

    protected override void OnActionGUI() {
      PropertyField("Of String", _variable, typeof(Variable));
      OutputField(typeof(int));
    }
  }

}
