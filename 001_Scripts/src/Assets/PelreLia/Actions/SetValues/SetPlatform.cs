/*
 * Overrides Platform.current with a RuntimePlatform taken from _platformVar, which is read with
 * the serialized _platform as its argument.
 */
namespace PelreLia
{
    using UnityEngine;

    [Help("es", "Establece la plataforma de ejecución.")]
    [Help("en", "Sets the runtime platform.")]
    [AddComponentMenu("")]
    public sealed class SetPlatform : Action
    {
        [SerializeField] private RuntimePlatform _platform;
        [SerializeField] private Variable _platformVar;

        protected override void OnReset()
        {
            // Reset seeds the field with the platform the editor is running on.
            _platform = Application.platform;
        }

        protected override void OnExecute()
        {
            Platform.current = (RuntimePlatform)_platformVar.GetValue(_platform);
        }

        protected override void OnDelegate()
        {
            // Delegation is turned into a call to Skip instead of running OnExecute.
            Skip();
        }
    }
}
