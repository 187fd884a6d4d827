/*
 * Draws the inspector for SetNextState actions as a single row that picks the state to switch to,
 * paired with a variable property.
 */
using UnityEngine;
using UnityEditor;

namespace PelreLia
{
    //-------------------------------------------------------------------+
    // SetNextStateEditor                                                |
    //-------------------------------------------------------------------+
    [CustomEditor(typeof(SetNextState),true)]
    internal sealed class SetNextStateEditor : ActionEditor
    {
        //===============================================================+
        // SetNextStateEditor : Private Fields                           |
        //===============================================================+
        SerializedProperty	_state;
        SerializedProperty	_stateVar;
        //===============================================================+
        // SetNextStateEditor : Private Methods                          |
        //===============================================================+
        protected override void OnActionGUI()
        {
            // typeof(State) is passed as the expected object type for the row. _stateVar is drawn
            // with it as its paired variable.
            this.PropertyField("State",_state,_stateVar,typeof(State));
        }
    }
}
