/*
 * Tests a GameObject, read through its Variable, in one of five ways: whether it is active,
 * whether it is this component's own object, its tag, its layer, or equality with a second
 * GameObject. Each test has a negated form.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PelreLia
{
    /// <summary>
    /// Evaluates properties of the specified GameObject.
    /// </summary>
    [Help(Lang.EN, "Evaluates properties of the specified GameObject.")]
    [Help(Lang.ES, "Evalúa propiedades del GameObject especificado.")]
    [AddComponentMenu("")]
    public sealed class GameObjectCondition : Condition
    {
        // Serialized fields

        [SerializeField]
        private GameObject _gameObject;

        [SerializeField]
        private Variable _gameObjectVar;

        [SerializeField]
        private Comparison _comparison;

        [SerializeField]
        private int _layer;

        [SerializeField]
        private Variable _layerVar;

        [SerializeField]
        private string _tag = "Untagged";

        [SerializeField]
        private Variable _tagVar;

        [SerializeField]
        private GameObject _other;

        [SerializeField]
        private Variable _otherVar;

        // Internal enums

        public enum Comparison
        {
            IsActive, IsNotActive, IsThis, IsNotThis, IsTaggedAs, IsNotTaggedAs, IsInLayer, IsNotInLayer, IsEqualTo, IsNotEqualTo
        }

        // Protected methods

        protected override bool OnEvaluate()
        {
            GameObject gameObject = _gameObjectVar.GetValue(_gameObject) as GameObject;

            if (gameObject == null)
            {
                // A missing target makes every comparison false, so IsNotActive and IsNotThis do
                // not hold when there is no object.
                return false;
            }

            switch (_comparison)
            {
                case Comparison.IsActive:
                    // activeInHierarchy is false when any parent is inactive, even if the object's
                    // own active flag is set.
                    return gameObject.activeInHierarchy;
                case Comparison.IsNotActive:
                    return !gameObject.activeInHierarchy;
                case Comparison.IsThis:
                    // this.gameObject is needed because the local variable hides the component's
                    // gameObject property.
                    return gameObject == this.gameObject;
                case Comparison.IsNotThis:
                    return gameObject != this.gameObject;
                case Comparison.IsTaggedAs:
                    // String Equals is ordinal and case-sensitive. The default tag is Untagged.
                    return gameObject.tag.Equals(_tagVar.GetValue(_tag));
                case Comparison.IsNotTaggedAs:
                    return !gameObject.tag.Equals(_tagVar.GetValue(_tag));
                case Comparison.IsInLayer:
                    // The layer is a number compared directly, not a layer mask.
                    return gameObject.layer == _layerVar.GetValue(_layer);
                case Comparison.IsNotInLayer:
                    return gameObject.layer != _layerVar.GetValue(_layer);
                case Comparison.IsEqualTo:
                    // A missing or non-GameObject other value becomes null, so IsEqualTo is false
                    // and IsNotEqualTo is true.
                    return gameObject.Equals(_otherVar.GetValue(_other) as GameObject);
                case Comparison.IsNotEqualTo:
                    return !gameObject.Equals(_otherVar.GetValue(_other) as GameObject);
            }

            return false;
        }
    }
}
