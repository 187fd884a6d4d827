/*
 * Draws the inspector for SetNavMeshObstacleProperty actions with the same layout as the agent
 * property editor. It shows a target NavMeshObstacle row, a Property popup, and one Value row for
 * the chosen property. Each property keeps its own serialized value field, and all of them share
 * _valueVar. Only CarveOnlyStationary and Carving pass ToggleType.Toggle.
 */
using UnityEngine;
using UnityEditor;
using UnityEngine.AI;

namespace PelreLia
{
    //-------------------------------------------------------------------+
    // SetNavMeshObstaclePropertyEditor                                  |
    //-------------------------------------------------------------------+
    [CustomEditor(typeof(SetNavMeshObstacleProperty),true)]
    internal sealed class SetNavMeshObstaclePropertyEditor : ActionEditor
    {
        //===============================================================+
        // SetNavMeshObstaclePropertyEditor : Private Fields             |
        //===============================================================+
        SerializedProperty	_target;
        SerializedProperty	_targetVar;
        SerializedProperty	_property;
        /// <summary>
        /// Static, so the labels are built once per domain load and reused. Their order has to line
        /// up with the enum's index order, because the popup selection is read back as
        /// enumValueIndex.
        /// </summary>
        static string[]		_properties =
        EnumUtils.EnumToStringArray(typeof(SetNavMeshObstacleProperty.Property),true);
        /// <summary>
        /// There is one stored value per obstacle property. A value left in a hidden field is kept
        /// while another property is selected.
        /// </summary>
        SerializedProperty	_carveOnlyStationaryValue;
        SerializedProperty	_carvingMoveThresholdValue;
        SerializedProperty	_carvingTimeToStationaryValue;
        SerializedProperty	_carvingValue;
        SerializedProperty	_centerValue;
        SerializedProperty	_heightValue;
        SerializedProperty	_radiusValue;
        SerializedProperty	_shapeValue;
        SerializedProperty	_sizeValue;
        SerializedProperty	_velocityValue;
        /// <summary>
        /// This variable property is shared by all ten value rows.
        /// </summary>
        SerializedProperty	_valueVar;
        //===============================================================+
        // SetNavMeshObstaclePropertyEditor : Private Methods            |
        //===============================================================+
        protected override void OnActionGUI()
        {
            this.PropertyField("NavMesh Obstacle",_target,_targetVar,typeof(NavMeshObstacle));
            this.PropertyField("Property",_property,_properties);
            // The cast relies on Property members being numbered in declaration order from zero.
            // If a selected index matches no case, no Value row is drawn.
            switch((SetNavMeshObstacleProperty.Property)_property.enumValueIndex)
            {
                case SetNavMeshObstacleProperty.Property.CarveOnlyStationary:
                    // This case and the Carving case use toggle rows. The other eight cases use
                    // the plain overload.
                    this.PropertyField("Value",_carveOnlyStationaryValue,_valueVar,ToggleType.Toggle);
                    break;
                case SetNavMeshObstacleProperty.Property.Carving:
                    this.PropertyField("Value",_carvingValue,_valueVar,ToggleType.Toggle);
                    break;
                case SetNavMeshObstacleProperty.Property.CarvingMoveThreshold:
                    this.PropertyField("Value",_carvingMoveThresholdValue,_valueVar);
                    break;
                case SetNavMeshObstacleProperty.Property.CarvingTimeToStationary:
                    this.PropertyField("Value",_carvingTimeToStationaryValue,_valueVar);
                    break;
                case SetNavMeshObstacleProperty.Property.Center:
                    this.PropertyField("Value",_centerValue,_valueVar);
                    break;
                case SetNavMeshObstacleProperty.Property.Height:
                    this.PropertyField("Value",_heightValue,_valueVar);
                    break;
                case SetNavMeshObstacleProperty.Property.Radius:
                    this.PropertyField("Value",_radiusValue,_valueVar);
                    break;
                case SetNavMeshObstacleProperty.Property.Shape:
                    this.PropertyField("Value",_shapeValue,_valueVar);
                    break;
                case SetNavMeshObstacleProperty.Property.Size:
                    this.PropertyField("Value",_sizeValue,_valueVar);
                    break;
                // Velocity closes the switch. A new Property member needs a matching value field
                // and case here.
                case SetNavMeshObstacleProperty.Property.Velocity:
                    this.PropertyField("Value",_velocityValue,_valueVar);
                    break;
            }
        }
    }
}
