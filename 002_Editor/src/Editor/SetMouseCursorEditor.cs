/*
 * Draws the inspector for SetMouseCursor actions based on the stored cursor type. ToTexture shows
 * the type popup, then a texture row and a hot-spot row. ToDefault shows only the popup, with an
 * extra true argument.
 */
using UnityEngine;
using UnityEditor;

namespace PelreLia
{
    //-------------------------------------------------------------------+
    // SetMouseCursorEditor                                              |
    //-------------------------------------------------------------------+
    [CustomEditor(typeof(SetMouseCursor),true)]
    internal sealed class SetMouseCursorEditor : ActionEditor
    {
        //===============================================================+
        // SetMouseCursorEditor : Private Fields                         |
        //===============================================================+
        SerializedProperty	_cursorType;
        /// <summary>
        /// These labels are matched to the enum by position, because the selection is read back
        /// through enumValueIndex. Index 0 must be ToTexture and index 1 must be ToDefault.
        /// </summary>
        static string[]		_types = new string[]
        {
            "To Texture", "To Default"
        };
        SerializedProperty	_texture;
        SerializedProperty	_textureVar;
        SerializedProperty	_hotspot;
        SerializedProperty	_hotspotVar;
        //===============================================================+
        // SetMouseCursorEditor : Private Methods                        |
        //===============================================================+
        protected override void OnActionGUI()
        {
            var cursorType = (SetMouseCursor.CursorType)_cursorType.enumValueIndex;
            switch(cursorType)
            {
                case SetMouseCursor.CursorType.ToTexture:
                    // The texture row after this call has an empty label, so the popup is the only
                    // caption on that line.
                    this.PopupLabel(_cursorType,_types);
                    this.PropertyField("",_texture,_textureVar,typeof(Texture2D));
                    this.PropertyField("Hot Spot",_hotspot,_hotspotVar);
                    // The hot spot is clamped against Vector2.zero right after its field is drawn.
                    // An edited value is therefore adjusted in the same GUI pass.
                    _hotspot.ClampValue(Vector2.zero);
                    break;
                case SetMouseCursor.CursorType.ToDefault:
                    // Only this branch passes true to PopupLabel, and no value rows follow it.
                    this.PopupLabel(_cursorType,_types,true);
                    break;
            }
        }
    }
}
