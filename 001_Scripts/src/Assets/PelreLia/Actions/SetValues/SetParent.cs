/*
 * Reparents a GameObject. target and parent are each read through their Variable with the
 * serialized object as its argument, and any result that is not a GameObject becomes null.
 */
namespace PelreLia
{
    using UnityEngine;

    [Help("es", "Asigna un nuevo objeto padre al objeto especificado.")]
    [Help("en", "Assigns a new parent to the specified object.")]
    [AddComponentMenu("")]
    public sealed class SetParent : Action
    {
        [SerializeField] private GameObject _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private GameObject _parent;
        [SerializeField] private Variable _parentVar;

        public GameObject target
        {
            get
            {
                return _targetVar.GetValue(_target) as GameObject;
            }
        }

        public GameObject parent
        {
            get
            {
                return _parentVar.GetValue(_parent) as GameObject;
            }
        }

        protected override void OnExecute()
        {
            Execute(target, parent);
        }

        public static void Execute(
            GameObject target, GameObject parent)
        {
            // A null target does nothing. A null parent sets Transform.parent to null, which moves
            // the target to the scene root.
            if (target != null)
            {
                var targetTransform = target.GetComponent<Transform>();
                targetTransform.parent = parent != null ? parent.GetComponent<Transform>() : null;
            }
        }
    }
}
