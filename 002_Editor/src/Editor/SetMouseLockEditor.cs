/*
 * Draws the inspector for SetMouseLock actions as a single lock mode row, paired with its variable
 * property.
 */
using UnityEngine;
using UnityEditor;

namespace PelreLia
{
    //-------------------------------------------------------------------+
    // SetMouseLockEditor                                                |
    //-------------------------------------------------------------------+
    [CustomEditor(typeof(SetMouseLock),true)]
    internal sealed class SetMouseLockEditor : ActionEditor
    {
        //===============================================================+
        // SetMouseLockEditor : Private Fields                           |
        //===============================================================+
        SerializedProperty	_lockMode;
        SerializedProperty	_lockModeVar;
        //===============================================================+
        // SetMouseLockEditor : Private Methods                          |
        //===============================================================+
        protected override void OnActionGUI()
        {
            // _lockModeVar goes in with _lockMode, the same direct-or-variable pairing used by the
            // other action editors.
            this.PropertyField("Lock Mode",_lockMode,_lockModeVar);
        }
    }
}
