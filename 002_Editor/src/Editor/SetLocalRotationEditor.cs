/*
 * Draws the inspector for SetLocalRotation actions and registers their execute handler when the
 * editor loads. The rows run in this order: target, angles, relative toggle, an optional space
 * row, then the mask row.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEditor;

namespace PelreLia
{
    //-------------------------------------------------------------------+
    // SetLocalRotationEditor                                            |
    //-------------------------------------------------------------------+
    [CustomEditor(typeof(SetLocalRotation),true)]
    internal sealed class SetLocalRotationEditor : TransformActionEditor
    {
        //===============================================================+
        // SetLocalRotationEditor : Private Fields                       |
        //===============================================================+
        SerializedProperty	_rotation;
        SerializedProperty	_rotationVar;
        //===============================================================+
        // SetLocalRotationEditor : Private Methods                      |
        //===============================================================+
        protected override void OnActionGUI()
        {
            this.TargetField();
            // The "Angles" row edits _rotation, and _rotationVar is drawn with it as its paired
            // variable.
            this.PropertyField("Angles",_rotation,_rotationVar);
            this.RelativeField(true);
            // The space row is drawn only when the inherited _relative flag is true.
            if(_relative.boolValue) this.SpaceField();
            // The mask row comes after the space row and is drawn whether or not relative is on.
            this.MaskField();
        }
        //===============================================================+
        // SetLocalRotationEditor : Initialize On Load Method            |
        //===============================================================+
        [InitializeOnLoadMethod]
        static void Init()
        {
            _SetActionDelegate<SetLocalRotation>(OnExecute);
        }
    }
}
