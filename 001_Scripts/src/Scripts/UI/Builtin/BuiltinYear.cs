using System;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// A built-in Variable that returns the year for the current date.
    /// </summary>
    [Help(Lang.EN, "A built-in Variable that returns the year for the current date.")]
    [Help(Lang.ES, "Una Variable integrada que devuelve el año de la fecha actual.")]
    [AddComponentMenu("")]
    public sealed class BuiltinYear : BuiltinVariable
    {
        // Public methods

        public override int intValue
        {
            // The year of the local date, read afresh on each access.
            get { return DateTime.Now.Year; }
        }

        // protected methods

        protected override Type GetVariableType()
        {
            return typeof(int);
        }

        protected override string GetVariableId()
        {
            return "Year";
        }
    }
}
