/*
 * Exposes the seconds part of the local clock as a read-only int Variable, with a two-digit string
 * form.
 */
using System;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// A built-in Variable that returns the second for the current time.
    /// </summary>
    [Help(Lang.EN, "A built-in Variable that returns the second for the current time.")]
    [Help(Lang.ES, "Una Variable integrada que devuelve el segundo de la hora actual.")]
    [AddComponentMenu("")]
    public sealed class BuiltinSecond : BuiltinVariable
    {
        // Public methods

        public override int intValue
        {
            // Read on every access, so the value changes from 0 to 59 as time passes.
            get { return DateTime.Now.Second; }
        }

        public override string stringValue
        {
            // Padded to two characters, so 7 becomes "07" for clock displays.
            get { return Convert.ToString(DateTime.Now.Second).PadLeft(2, '0'); }
        }

        // protected methods

        protected override Type GetVariableType()
        {
            // The declared type is int, matching intValue. The string form is an extra view of the
            // same number.
            return typeof(int);
        }

        protected override string GetVariableId()
        {
            return "Second";
        }
    }
}
