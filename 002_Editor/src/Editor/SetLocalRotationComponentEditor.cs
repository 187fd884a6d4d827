/*
 * Draws the inspector for SetLocalRotationComponent actions and registers their execute handler
 * with the base editor. OnActionGUI lays out the target, the component and value rows, then the
 * relative toggle, and shows the space row only while relative is on. Init hands the inherited
 * OnExecute to _SetActionDelegate for this action type.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEditor;

namespace PelreLia
{
    //-------------------------------------------------------------------+
    // SetLocalRotationComponentEditor                                   |
    //-------------------------------------------------------------------+
    [CustomEditor(typeof(SetLocalRotationComponent),true)]
    internal sealed class SetLocalRotationComponentEditor : TransformActionEditor
    {
        //===============================================================+
        // SetLocalRotationComponentEditor : Private Fields              |
        //===============================================================+
        SerializedProperty	_component;
        /// <summary>
        /// Each editable value has a paired ...Var property, and both go into a single
        /// PropertyField call, so _componentVar belongs to _component and _valueVar to _value.
        /// </summary>
        SerializedProperty	_componentVar;
        SerializedProperty	_value;
        SerializedProperty	_valueVar;
        //===============================================================+
        // SetLocalRotationComponentEditor : Private Methods             |
        //===============================================================+
        protected override void OnActionGUI()
        {
            this.TargetField();
            this.PropertyField("Component",_component,_componentVar);
            this.PropertyField("Value",_value,_valueVar);
            this.RelativeField(true);
            // _relative is inherited and is read right after RelativeField draws it, so turning
            // relative on or off shows or hides the space row on the same pass.
            if(_relative.boolValue) this.SpaceField();
        }
        //===============================================================+
        // SetLocalRotationComponentEditor : Initialize On Load Method   |
        //===============================================================+
        [InitializeOnLoadMethod]
        static void Init()
        {
            // Because of [InitializeOnLoadMethod], Unity runs this static method after each script
            // reload, so the delegate is registered before any inspector of this type opens.
            _SetActionDelegate<SetLocalRotationComponent>(OnExecute);
        }
    }
}
