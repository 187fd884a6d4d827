using UnityEngine;
namespace PelreLia {
    /// <summary>
    /// Base class for functions that returns a value based on an item in a List.
    /// </summary>

    public abstract class ListItemFunction : ListItemAction {
        /// <summary>
        /// Subclasses write their result here; output only provides read access to it.
        /// </summary>
        [SerializeField] protected Variable _output;

        /// <summary>
        /// Gets the <see cref="Variable"/> that represents the output of this function.
        /// </summary>
        public Variable output { get { return _output; } }
    }
}
