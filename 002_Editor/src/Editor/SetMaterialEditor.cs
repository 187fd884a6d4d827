/*
 * Draws the inspector for SetMaterial actions as two rows, a target and a material. Each row pairs
 * a direct property with its ...Var counterpart. The editor registers no execute delegate.
 */
using UnityEngine;
using UnityEditor;

namespace PelreLia
{
    //-------------------------------------------------------------------+
    // SetMaterialEditor                                                 |
    //-------------------------------------------------------------------+
    [CustomEditor(typeof(SetMaterial),true)]
    internal sealed class SetMaterialEditor : ActionEditor
    {
        //===============================================================+
        // SetMaterialEditor : Private Fields                            |
        //===============================================================+
        SerializedProperty	_target;
        SerializedProperty	_targetVar;
        SerializedProperty	_material;
        SerializedProperty	_materialVar;
        //===============================================================+
        // SetMaterialEditor : Private Methods                           |
        //===============================================================+
        protected override void OnActionGUI()
        {
            // Renderer and Material are passed as the expected object types for the target row and
            // the material row, in that order.
            this.PropertyField("Target",_target,_targetVar,typeof(Renderer));
            this.PropertyField("Material",_material,_materialVar,typeof(Material));
        }
    }
}
