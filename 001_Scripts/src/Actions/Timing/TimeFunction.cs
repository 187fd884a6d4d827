/*
 * Timed action that adds a serialized output Variable, readable through output and settable by
 * subclasses.
 */
using UnityEngine;

namespace PelreLia
{
    public abstract class TimeFunction : TimeAction
    {
        [SerializeField]
        protected Variable _output = null;

        public Variable output
        {
            get { return _output; }
        }
    }
}
