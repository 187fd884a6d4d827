/*
 * Runs a nested action sequence once per item of a List, writing each item into an output Variable
 * before its pass. OnSetup resolves the list and sets the start and end index from the chosen
 * order. It then rewinds the sequence and loads the first item through Evaluate. OnExecute steps
 * the sequence and, each time it finishes, calls Evaluate again to load the next item and rewind.
 * Evaluate both writes the item and advances _index, so after setup _index points at the next item
 * to load; Break or running out of items sets _finished, which ends the loop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PelreLia
{
    [Help("es", "Ejecuta las acciones contenidas para cada elemento de la List especificada.")]
    [Help("en", "Executes the contained actions for each item of the specified List.")]
    [AddComponentMenu("")]
    public sealed class ForEach : Conditional
    {
        public enum Order { FromFirstToLast, FromLastToFirst }

        [SerializeField] private List _list;
        [SerializeField] private Variable _listVar;
        [SerializeField] private Order _order;
        [SerializeField] private Variable _output;

        [SerializeField] private int _index = 0;
        [SerializeField] private int _endIndex;

        /// <summary>
        /// Snapshot of the list taken at setup, so the loop keeps working on the same list object
        /// even if the Variable changes mid-loop.
        /// </summary>
        private List _listInUse;
        private bool _finished;

        /// <summary>
        /// A value that is not a List resolves to null here, which Evaluate treats as an empty
        /// loop.
        /// </summary>
        public List list { get { return _listVar.GetValue(_list) as List; } }

        public override bool finished { get { return _finished; } }

        protected override void OnSetup()
        {
            _listInUse = list;

            if (_listInUse != null)
            {
                // Example with 3 items: forward gives _index 0 and _endIndex 2, backward gives 2
                // and 0. An empty list gives 0 and -1 forward, or -1 and 0 backward, and both fail
                // the passed-end test in Evaluate.
                if (_order == Order.FromFirstToLast)
                {
                    _index = 0;
                    _endIndex = _listInUse.Count - 1;
                }
                else
                {
                    _index = _listInUse.Count - 1;
                    _endIndex = 0;
                }
            }

            _sequence.FirstEnabledAction();
            // Short-circuits: when the rewound sequence is already finished, no item is loaded.
            // Otherwise this writes the first item and advances _index, and a null or exhausted
            // list marks the loop finished at once.
            _finished = _sequence.finished || !ShouldExecuteIteration();
        }

        private bool ShouldExecuteIteration()
        {
            return this.Evaluate(false);
        }

        public override bool Evaluate(bool defaultResult)
        {
            if (_listInUse == null) return defaultResult;
            if (!_listInUse.IsIndexValid(_index)) return defaultResult;

            // True once _index has moved past _endIndex in the iteration direction; e.g. forward
            // over 3 items, _index is 3 after the last item has been loaded.
            bool descreasing = _order == Order.FromFirstToLast ? _index > _endIndex : _index < _endIndex;
            if (descreasing) return false;

            // A data type not handled below writes nothing to _output but still advances the index
            // and counts as an iteration.
            switch (_listInUse.dataType)
            {
                case DataType.String: _output.SetValue(_listInUse.GetStringAt(_index), gameObject); break;
                case DataType.Tag: _output.SetTagValue(_listInUse.GetStringAt(_index)); break;

                case DataType.Integer: _output.SetValue(_listInUse.GetIntAt(_index)); break;
                case DataType.Layer: _output.SetLayerValue(_listInUse.GetIntAt(_index)); break;

                case DataType.Float: _output.SetValue(_listInUse.GetFloatAt(_index)); break;
                case DataType.Boolean: _output.SetValue(_listInUse.GetBoolAt(_index)); break;
                case DataType.Toggle: _output.SetToggleValue(_listInUse.GetBoolAt(_index)); break;

                case DataType.Vector2: _output.SetValue(_listInUse.GetVector2At(_index)); break;
                case DataType.Vector3: _output.SetValue(_listInUse.GetVector3At(_index)); break;
                case DataType.Rect: _output.SetValue(_listInUse.GetRectAt(_index)); break;
                case DataType.Color: _output.SetValue(_listInUse.GetColorAt(_index)); break;

                case DataType.Object: _output.SetValue(_listInUse.GetObjectAt(_index)); break;
                case DataType.Enum: _output.SetValue(_listInUse.GetEnumAt(_index)); break;
            }

            _index += (_order == Order.FromFirstToLast ? 1 : -1);
            return true;
        }

        protected override void OnExecute()
        {
            if (_finished) return;

            bool nextSegment = false;
            while (!nextSegment)
            {
                // Step returning false means the current segment has not ended, so stepping
                // continues within this same call.
                nextSegment = _sequence.Step(false);

                if (_sequence.breakpoint && !ProgramExecutor.executing)
                {
                    EditorUtils.SelectGameObject(gameObject);
                    EditorUtils.PauseEditor();
                    return;
                }

                // _finished may have been set by Break from an action during the step just taken.
                if (_finished) return;
                if (Game.paused && _program != null && !_program.ignorePause) return;

                if (nextSegment == false) continue;

                // A segment ended but actions remain: leaving the loop lets the next OnExecute
                // resume the same pass.
                if (_sequence.finished)
                {
                    // Loads the next item and advances; false means the list is exhausted.
                    if (!ShouldExecuteIteration())
                    {
                        _finished = true;
                        return;
                    }
                    _sequence.FirstEnabledAction();
                    // When loopInNextFrame is false, the next pass starts straight away in this
                    // call; when true, the method returns and the pass begins on the next execute.
                    nextSegment = Execution.loopInNextFrame;
                }
            }
        }

        public override void Break()
        {
            _finished = true;
        }
    }
}
