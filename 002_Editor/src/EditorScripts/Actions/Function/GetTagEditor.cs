/*
 * Draws a GameObject source and a string output for GetTag, and at editor load registers an
 * execute handler that records the output for undo before running the action.
 */
using System;
using UnityEditor;
using UnityEngine;

namespace PelreLia {

  [CustomEditor(typeof(GetTag), true)]
  sealed class GetTagEditor : FunctionEditor {

    SerializedProperty _source, _sourceVar;

    protected override void OnActionGUI() {
      PropertyField("Of GameObject", _source, _sourceVar, typeof(GameObject));
      OutputField(DataType.String);
    }

    [InitializeOnLoadMethod]
    static void Init() =>
      _SetActionDelegate<GetTag>(OnExecute);

    static void OnExecute(Action action) {
      var val = action as GetTag;
      var output = val.output;

      // With no output, nothing runs, not even Execute.
      if (output != null) {
        Undo.RecordObject(output, Plugin.name);
        Execute(action);
      }
    }
  }

}
