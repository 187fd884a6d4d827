/*
 * Resolves a GameObject from its variable or serialized fallback and writes its RectTransform
 * component to the output. Nothing happens when the output or the GameObject is absent.
 */
using UnityEngine;

namespace PelreLia {
    [AddComponentMenu("")]
    [Help("es", "Obtiene el componente RectTransform del GameObject especificado.")]
    [Help("en", "Gets the RectTransform component of the specified GameObject.")]
    public sealed class GetRectTransform : Function {

        [SerializeField]
        private GameObject _source;

        [SerializeField]
        private Variable _sourceVar;

        /// <summary>
        /// Resolved again on each read; a value that is not a GameObject comes back as null.
        /// </summary>
        public GameObject source {
            get { return _sourceVar.GetValue(_source) as GameObject; }
        }

        protected override void OnReset() {
            // Reset points the source at the object this function is on.
            _source = gameObject;
        }

        protected override void OnExecute() {

            if(_output == null) { return; }

            GameObject source = this.source;
            if(source == null) { return; }

            _output.SetValue(source.GetComponent<RectTransform>());    
        }
    }
}
