/*
 * Changes a global Application setting chosen by _property, taking the new value from
 * _valueVar.GetValue with _boolValue or _intValue as the argument. No component target is
 * involved, and TargetFrameRate with 60 is the serialized default.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// Sets an application property.
    /// </summary>
    [AddComponentMenu("")]
    [Help("en", "Sets a general property of the application.")]
    [Help("es", "Modifica una propiedad general de la aplicación.")]
    public sealed class SetApplicationProperty : Action
    {
        #region Enums

        public enum Property
        {
            RunInBackground,
            TargetFrameRate
        }

        #endregion

        #region Privates

        [SerializeField] private Property _property = Property.TargetFrameRate;
        [SerializeField] private bool _boolValue = default (bool);
        [SerializeField] private int _intValue = 60;
        [SerializeField] private Variable _valueVar = default(Variable);

        #endregion

        #region Protected

        protected override void OnExecute()
        {
            switch (_property)
            {
                case Property.RunInBackground:
                    Application.runInBackground = _valueVar.GetValue(_boolValue);
                    break;
                case Property.TargetFrameRate:
                    Application.targetFrameRate = _valueVar.GetValue(_intValue);
                    // vSyncCount is forced to 0 together with the frame rate, because Unity
                    // ignores targetFrameRate while vSync is on for most platforms.
                    // RunInBackground leaves vSync untouched.
                    QualitySettings.vSyncCount = 0;
                    break;
            }
        }

        #endregion
    }
}
