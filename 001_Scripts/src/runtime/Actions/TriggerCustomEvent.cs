/*
 * Builds a CustomEvent from this GameObject as the source, a kind string and the _data Variable,
 * then dispatches it with DispatchToAll. The kind is read from _kindVar, with the serialized _kind
 * as the fallback.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Triggers a custom event with specified kind and information.")]
    [Help("es",
        "Dispara un evento a medida con el tipo e información especificados.")]
    public sealed class TriggerCustomEvent : Action
    {
        [SerializeField] string _kind;
        [SerializeField] Variable _kindVar;
        
        [SerializeField] Variable _data;

        protected override void OnExecute()
        {
            Execute(gameObject, _kindVar.GetValue(_kind), _data);
        }

        /// <summary>
        /// Static entry point, so code can raise the same kind of event with any source object and
        /// data variable.
        /// </summary>
        public static void Execute(GameObject source, string kind, Variable data)
        {
            CustomEvent evt = CustomEvent.GetEvent(source, kind, data);
            evt.DispatchToAll();
        }
    }
}
