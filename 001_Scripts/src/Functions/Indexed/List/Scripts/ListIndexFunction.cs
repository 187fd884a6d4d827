using UnityEngine;
namespace PelreLia {
    /// <summary>
    /// Root class for indexed functions that returns a value based on 
    /// a index where the function operate.
    /// </summary>
    public abstract class ListIndexFunction : ListIndexAction {
        /// <summary>
        /// Subclasses store their result in this variable; the public output property only reads
        /// it.
        /// </summary>
        [SerializeField] protected Variable _output;
        /// <summary>
        /// Gets the variable where the output of this function will be stored.
        /// </summary>
        public Variable output { get { return _output; } }
    }
}
