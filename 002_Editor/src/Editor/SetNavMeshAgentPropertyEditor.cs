/*
 * Draws the inspector for SetNavMeshAgentProperty actions. The user picks one NavMeshAgent
 * property from a popup, and one Value row is drawn for it. Every property has its own serialized
 * value field, so switching the popup keeps what was entered for the others. All of those fields
 * share one _valueVar. Boolean properties pass ToggleType.Toggle, and the others use the plain
 * PropertyField overload.
 */
using UnityEngine;
using UnityEditor;
using UnityEngine.AI;

namespace PelreLia
{
    //-------------------------------------------------------------------+
    // SetNavMeshAgentPropertyEditor                                     |
    //-------------------------------------------------------------------+
    [CustomEditor(typeof(SetNavMeshAgentProperty),true)]
    internal sealed class SetNavMeshAgentPropertyEditor : ActionEditor
    {
        //===============================================================+
        // SetNavMeshAgentPropertyEditor : Private Fields                |
        //===============================================================+
        SerializedProperty	_target;
        SerializedProperty	_targetVar;
        SerializedProperty	_property;
        /// <summary>
        /// Static, so it is computed once per domain load and shared by all instances. It supplies
        /// the labels of the Property popup, and its order has to follow the Property enum so the
        /// selected index maps back correctly.
        /// </summary>
        static string[]		_properties =
        EnumUtils.EnumToStringArray(typeof(SetNavMeshAgentProperty.Property),true);
        /// <summary>
        /// There is one value field per agent property, each of its own serialized type. Only the
        /// field that matches the current Property selection is drawn. The other fields stay stored
        /// but hidden.
        /// </summary>
        SerializedProperty	_accelerationValue;
        SerializedProperty	_angularSpeedValue;
        SerializedProperty	_areaMaskValue;
        SerializedProperty	_autoBrakingValue;
        SerializedProperty	_autoRepathValue;
        SerializedProperty	_autoTraverseOffMeshLinkValue;
        SerializedProperty	_avoidancePriorityValue;
        SerializedProperty	_baseOffsetValue;
        SerializedProperty	_destinationValue;
        SerializedProperty	_heightValue;
        SerializedProperty	_nextPositionValue;
        SerializedProperty	_obstacleAvoidanceTypeValue;
        SerializedProperty	_radiusValue;
        SerializedProperty	_speedValue;
        SerializedProperty	_stoppingDistanceValue;
        SerializedProperty	_updatePositionValue;
        SerializedProperty	_updateRotationValue;
        SerializedProperty	_velocityValue;
        /// <summary>
        /// This is the only variable property for the value rows. Whichever value field is shown is
        /// paired with it, so changing the selected property does not change which variable is
        /// referenced.
        /// </summary>
        SerializedProperty	_valueVar;
        //===============================================================+
        // SetNavMeshAgentPropertyEditor : Private Methods               |
        //===============================================================+
        protected override void OnActionGUI()
        {
            this.PropertyField("NavMesh Agent",_target,_targetVar,typeof(NavMeshAgent));
            this.PropertyField("Property",_property,_properties);
            // enumValueIndex is an index into Unity's serialized enum names. The cast is correct
            // only while the Property members keep sequential values starting at zero. An index
            // with no matching case leaves just the agent and Property rows visible.
            switch((SetNavMeshAgentProperty.Property)_property.enumValueIndex)
            {
                case SetNavMeshAgentProperty.Property.Acceleration:
                    this.PropertyField("Value",_accelerationValue,_valueVar);
                    break;
                case SetNavMeshAgentProperty.Property.AngularSpeed:
                    this.PropertyField("Value",_angularSpeedValue,_valueVar);
                    break;
                case SetNavMeshAgentProperty.Property.AreaMask:
                    this.PropertyField("Value",_areaMaskValue,_valueVar);
                    break;
                case SetNavMeshAgentProperty.Property.AutoBraking:
                    // AutoBraking, AutoRepath, AutoTraverseOffMeshLink, UpdatePosition and
                    // UpdateRotation are the cases that pass ToggleType.Toggle. Every other case
                    // goes through the overload without a toggle type.
                    this.PropertyField("Value",_autoBrakingValue,_valueVar,ToggleType.Toggle);
                    break;
                case SetNavMeshAgentProperty.Property.AutoRepath:
                    this.PropertyField("Value",_autoRepathValue,_valueVar,ToggleType.Toggle);
                    break;
                case SetNavMeshAgentProperty.Property.AutoTraverseOffMeshLink:
                    this.PropertyField("Value",_autoTraverseOffMeshLinkValue,_valueVar,ToggleType.Toggle);
                    break;
                case SetNavMeshAgentProperty.Property.AvoidancePriority:
                    this.PropertyField("Value",_avoidancePriorityValue,_valueVar);
                    break;
                case SetNavMeshAgentProperty.Property.BaseOffset:
                    this.PropertyField("Value",_baseOffsetValue,_valueVar);
                    break;
                case SetNavMeshAgentProperty.Property.Destination:
                    this.PropertyField("Value",_destinationValue,_valueVar);
                    break;
                case SetNavMeshAgentProperty.Property.Height:
                    this.PropertyField("Value",_heightValue,_valueVar);
                    break;
                case SetNavMeshAgentProperty.Property.NextPosition:
                    this.PropertyField("Value",_nextPositionValue,_valueVar);
                    break;
                case SetNavMeshAgentProperty.Property.ObstacleAvoidanceType:
                    this.PropertyField("Value",_obstacleAvoidanceTypeValue,_valueVar);
                    break;
                case SetNavMeshAgentProperty.Property.Radius:
                    this.PropertyField("Value",_radiusValue,_valueVar);
                    break;
                case SetNavMeshAgentProperty.Property.Speed:
                    this.PropertyField("Value",_speedValue,_valueVar);
                    break;
                case SetNavMeshAgentProperty.Property.StoppingDistance:
                    this.PropertyField("Value",_stoppingDistanceValue,_valueVar);
                    break;
                case SetNavMeshAgentProperty.Property.UpdatePosition:
                    // UpdatePosition and UpdateRotation use the same toggle form as the
                    // auto-braking and auto-repath rows.
                    this.PropertyField("Value",_updatePositionValue,_valueVar,ToggleType.Toggle);
                    break;
                case SetNavMeshAgentProperty.Property.UpdateRotation:
                    this.PropertyField("Value",_updateRotationValue,_valueVar,ToggleType.Toggle);
                    break;
                // Velocity is the last case. Any case added to Property also needs a value field
                // above and a branch here, or it will draw no Value row.
                case SetNavMeshAgentProperty.Property.Velocity:
                    this.PropertyField("Value",_velocityValue,_valueVar);
                    break;
            }
        }
    }
}
