/*
 * Serves as the base for read-only Variables whose id and type come from the subclass.
 * GetVariableId supplies id and both display ids, GetVariableType sets the type on reset, and
 * renaming is refused.
 */
using System;

namespace PelreLia
{
    /// <summary>
    /// Abstract class used to implement built-in variables.
    /// </summary>
    [HideInSelector]
    public abstract class BuiltinVariable : Variable
    {
        // Public properties

        public sealed override bool isReadOnly
        {
            get { return true; }
        }

        public sealed override string id
        {
            get { return GetVariableId(); }
            // The setter still passes the value to the base, but the getter ignores it and always
            // returns GetVariableId.
            set { base.id = value; }
        }

        // Protected methods

        protected abstract Type GetVariableType();

        protected abstract string GetVariableId();

        // Overridden methods

        protected override void OnReset()
        {
            // The type is assigned here, so a built-in variable gets its type whenever the base
            // runs its reset step.
            type = GetVariableType();
        }

        public override string GetIdForControls()
        {
            return GetVariableId();
        }

        public override string GetIdForSelectors()
        {
            return GetVariableId();
        }

        public override bool AcceptsRename()
        {
            // Refused because the id is fixed by the subclass.
            return false;
        }
    }
}
