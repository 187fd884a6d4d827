/*
 * Sets the global Platform.type from _typeVar, read with the serialized _type as its argument. On
 * delegation it calls Skip instead of running.
 */
namespace PelreLia
{
    using UnityEngine;

    [AddComponentMenu("")]
    [Help("es", "Establece el tipo de plataforma de ejecución.")]
    [Help("en", "Sets the runtime platform type.")]
    public sealed class SetPlatformType : Action
    {
        /// <summary>
        /// The cast back to PlatformType maps the value read for this field back to the enum.
        /// </summary>
        [SerializeField] private PlatformType _type;
        [SerializeField] private Variable _typeVar;

        protected override void OnExecute()
        {
            Platform.type =
                (PlatformType)_typeVar.GetValue(_type);
        }

        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
