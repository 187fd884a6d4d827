/*
 * Reads one status or setting of a Program component and writes it to the output Variable. The
 * program resolves through _sourceVar with _source as the fallback argument, and the switch on
 * _property picks which of four values is copied. OnReset presets _source to a Program on the same
 * GameObject. When no program resolves, nothing is written.
 */
using UnityEngine;

namespace PelreLia {
    [AddComponentMenu("")]
    [Help("es", "Lee una propiedad del programa (Program}) especificado.")]
    [Help("en", "Gets a property of the specified Program.")]
    public sealed class GetProgramProperty : Function {

        [SerializeField]
        private Program _source;
        [SerializeField]
        private Variable _sourceVar;
        /// <summary>
        /// The selection is stored as the enum's integer value, so reordering Property members
        /// changes what existing saved functions read.
        /// </summary>
        [SerializeField]
        private Property _property;

        protected override void OnExecute() {
            Program program = this._sourceVar.GetComponent<Program>(_source);
            if (null != program) {
                switch (_property) {
                    case Property.Finished:
                        this._output.SetValue(program.finished);
                        break;
                    case Property.Id:
                        this._output.SetValue(program.id);
                        break;
                    case Property.IgnorePause:
                        this._output.SetValue(program.ignorePause);
                        break;
                    case Property.Executing:
                        this._output.SetValue(program.executing);
                        break;
                }
            }
        }

        protected override void OnReset() {
            this._source = base.gameObject.GetComponent<Program>();
        }

        public enum Property {
            Finished,
            Id,
            IgnorePause,
            Executing
        }

    }
}
