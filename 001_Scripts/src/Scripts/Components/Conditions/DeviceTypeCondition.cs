/*
 * Compares SystemInfo.deviceType with the desktop, handheld and console categories, each with a
 * negated form, reading the value at every evaluation.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Evaluates the kind of device the application is running on.
    /// </summary>
    [Help(Lang.EN, "Evaluates the kind of device the application is running on.")]
    [Help(Lang.ES, "Evalúa el tipo de dispositivo en el que se esta ejecutando la aplicación.")]
    [AddComponentMenu("")]
    public sealed class DeviceTypeCondition : Condition
    {
        // Serialized fields

        [SerializeField]
        private Comparison _comparison;

        // Internal enums

        public enum Comparison
        {
            IsDesktop, IsNotDesktop, IsMobile, IsNotMobile, IsConsole, IsNotConsole
        }

        // Protected methods

        protected override bool OnEvaluate()
        {
            switch (_comparison)
            {
                case Comparison.IsDesktop:
                    return SystemInfo.deviceType == DeviceType.Desktop;
                case Comparison.IsNotDesktop:
                    // The negated cases use plain inequality, so DeviceType.Unknown counts as not
                    // desktop, not mobile and not console at once.
                    return SystemInfo.deviceType != DeviceType.Desktop;
                case Comparison.IsMobile:
                    // Mobile maps to DeviceType.Handheld, which Unity uses for phones and tablets.
                    return SystemInfo.deviceType == DeviceType.Handheld;
                case Comparison.IsNotMobile:
                    return SystemInfo.deviceType != DeviceType.Handheld;
                case Comparison.IsConsole:
                    return SystemInfo.deviceType == DeviceType.Console;
                case Comparison.IsNotConsole:
                    return SystemInfo.deviceType != DeviceType.Console;
            }

            // Reached only for a Comparison value outside the listed cases.
            return false;
        }
    }
}
