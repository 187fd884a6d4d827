/*
 * Reports whether a key other than mouse buttons 0 to 2 is held, or was pressed this frame, using
 * the legacy Input class.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Evaluates whether any key is or has been just pressed.
    /// </summary>
    [Help(Lang.EN, "Evaluates whether any key is or has been just pressed.")]
    [Help(Lang.ES, "Evalúa si está siendo o acaba de ser pulsada cualquier tecla.")]
    [AddComponentMenu("")]
    public sealed class AnyKeyCondition : Condition
    {
        // Serialized fields

        [SerializeField]
        private Comparison _comparison;

        // Internal enums

        public enum Comparison
        {
            IsDown, IsJustDown
        }

        // Protected methods

        protected override bool OnEvaluate()
        {
            bool justDown = false;
            bool isDown = false;

            // anyKeyDown also fires for mouse clicks, so a frame with a press of mouse button 0, 1
            // or 2 is left out. A key pressed in that same frame is left out too, because the next
            // branch also rejects held mouse buttons.
            if (Input.anyKeyDown && !Input.GetMouseButtonDown(0) && !Input.GetMouseButtonDown(1) && !Input.GetMouseButtonDown(2))
            {
                justDown = true;
                isDown = true;
            }
            else if (Input.anyKey && !Input.GetMouseButton(0) && !Input.GetMouseButton(1) && !Input.GetMouseButton(2))
            {
                justDown = false;
                isDown = true;
            }

            switch (_comparison)
            {
                case Comparison.IsDown:
                    return isDown;
                case Comparison.IsJustDown:
                    // justDown is only ever set together with isDown. This is therefore true on
                    // the press frame only, while IsDown stays true for as long as the key is
                    // held.
                    return isDown && justDown;
            }

            return false;
        }
    }
}
