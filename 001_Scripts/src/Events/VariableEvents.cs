/*
 * Events tied to one Variable; the change event adds nothing beyond the inherited variable field.
 */
using UnityEngine;

namespace PelreLia
{
    public abstract class VariableEvent : GFEvent
    {
        public Variable variable;

        public VariableEvent()
        {
        }
    }

    public sealed class VariableChangeEvent : VariableEvent
    {

    }

}
