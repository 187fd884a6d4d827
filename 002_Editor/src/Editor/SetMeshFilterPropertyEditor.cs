/*
 * Draws the inspector for SetMeshFilterProperty actions. It shows a target MeshFilter row and a
 * popup that chooses which property to set. It then draws one value row for that property. Mesh
 * and SharedMesh each keep their own value property but share _valueVar.
 */
using UnityEngine;
using UnityEditor;

namespace PelreLia
{
    //-------------------------------------------------------------------+
    // SetMeshFilterPropertyEditor                                       |
    //-------------------------------------------------------------------+
    [CustomEditor(typeof(SetMeshFilterProperty),true)]
    internal sealed class SetMeshFilterPropertyEditor : ActionEditor
    {
        //===============================================================+
        // SetMeshFilterPropertyEditor : Private Fields                  |
        //===============================================================+
        SerializedProperty	_target;
        SerializedProperty	_targetVar;
        SerializedProperty	_property;
        SerializedProperty	_meshValue;
        SerializedProperty	_sharedMeshValue;
        SerializedProperty	_valueVar;
        /// <summary>
        /// Static, so it is built once per domain load and shared by every inspector of this type.
        /// The strings become the labels of the Property popup.
        /// </summary>
        static string[]		_properties = EnumUtils.EnumToStringArray(
            typeof(SetMeshFilterProperty.Property),true
        );
        //===============================================================+
        // SetMeshFilterPropertyEditor : Private Methods                 |
        //===============================================================+
        protected override void OnActionGUI()
        {
            this.PropertyField("Target",_target,_targetVar,typeof(MeshFilter));
            this.PropertyField("Property",_property,_properties);
            // enumValueIndex is the position in Unity's serialized enum name list. This cast is
            // therefore correct only while the Property members keep their default 0, 1, …
            // numbering. An index that matches neither case draws no Value row.
            switch((SetMeshFilterProperty.Property)_property.enumValueIndex)
            {
                case SetMeshFilterProperty.Property.Mesh:
                    this.PropertyField(
                        "Value",_meshValue,_valueVar,
                        typeof(Mesh)
                    );
                    // Both cases pass typeof(Mesh), so the two value rows differ only in which
                    // serialized field they write.
                    break;
                case SetMeshFilterProperty.Property.SharedMesh:
                    this.PropertyField(
                        "Value",_sharedMeshValue,_valueVar,
                        typeof(Mesh)
                    );
                    break;
            }
        }
    }
}
