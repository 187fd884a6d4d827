using UnityEngine;
namespace PelreLia {
    /// <summary>
    /// Root class for functions that returns a value based on a List component and an index.
    /// </summary>
    public abstract class ListItemIndexFunction : ListItemIndexAction {
        /// <summary>
        /// Subclasses store their result in this variable; the output property exposes it without a
        /// setter.
        /// </summary>
        [SerializeField] protected Variable _output;
        /// <summary>
        /// Gets the <see cref="Variable"/> where the result of this function will be stored.
        /// </summary>
        public Variable output { get { return _output; } }
    }
}
