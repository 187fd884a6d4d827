/*
 * Draws the inspector for SetNavMeshAgentDestination actions. It shows an agent row and a popup
 * for the destination type. It then shows one destination row, which edits either a Transform or a
 * Vector3 field. Both destination kinds share _destinationVar, so only the field that holds the
 * value changes with the selected type.
 */
using UnityEngine;
using UnityEditor;
using UnityEngine.AI;

namespace PelreLia
{
    //-------------------------------------------------------------------+
    // SetNavMeshAgentDestinationEditor                                  |
    //-------------------------------------------------------------------+
    [CustomEditor(typeof(SetNavMeshAgentDestination),true)]
    internal sealed class SetNavMeshAgentDestinationEditor : ActionEditor
    {
        //===============================================================+
        // SetNavMeshAgentDestinationEditor : Private Fields             |
        //===============================================================+
        SerializedProperty	_agent;
        SerializedProperty	_agentVar;
        SerializedProperty	_destinationTransform;
        SerializedProperty	_destinationType;
        /// <summary>
        /// Built once per domain load. The second argument is false here, while the Property popups
        /// in the other editors pass true.
        /// </summary>
        static string[]		_types = EnumUtils.EnumToStringArray(
            typeof(SetNavMeshAgentDestination.DestinationType),false
        );
        SerializedProperty	_destinationVar;
        SerializedProperty	_destinationVector3;
        //===============================================================+
        // SetNavMeshAgentDestinationEditor : Private Methods            |
        //===============================================================+
        protected override void OnActionGUI()
        {
            this.PropertyField("NavMesh Agent",_agent,_agentVar,typeof(NavMeshAgent));
            // The popup comes before the destination row, and that row passes an empty label. The
            // selected type therefore acts as the row's caption.
            this.PopupLabel(_destinationType,_types);
            // The cast assumes DestinationType members are numbered by declaration order, because
            // enumValueIndex is a list position and not the underlying value.
            switch((SetNavMeshAgentDestination.DestinationType)_destinationType.enumValueIndex)
            {
                case SetNavMeshAgentDestination.DestinationType.Transform:
                    // typeof(Transform) is passed only in this case. The Vector3 row uses the
                    // overload without a type.
                    this.PropertyField("",_destinationTransform,_destinationVar,typeof(Transform));
                    break;
                case SetNavMeshAgentDestination.DestinationType.Vector3:
                    this.PropertyField("",_destinationVector3,_destinationVar);
                    break;
            }
        }
    }
}
