/*
 * Resolves a RectTransform from its variable or serialized fallback and writes one of its layout
 * or Transform members, chosen by the serialized Property, to the output. Reset points the
 * fallback at the RectTransform on the same GameObject. Both rotation properties are reported as
 * Euler angles in degrees, not as quaternions. The Forward, Right and Up directions are
 * world-space unit vectors.
 */
using UnityEngine;

namespace PelreLia {
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified Rect Transform component.")]
    [Help("es", "Lee una propiedad del componente Rect Transform especificado.")]
    public sealed class GetRectTransformProperty : Function {

        /// <summary>
        /// Mixes RectTransform layout values such as anchors, offsets, pivot and size delta with
        /// inherited Transform members. Each entry maps to exactly one member in OnExecute.
        /// </summary>
        public enum Property {

            AnchoredPosition,
            AnchoredPosition3D,
            AnchorMax,
            AnchorMin,
            ChildCount,
            Forward,
            HasChanged,
            LocalPosition,
            LocalRotation,
            LocalScale,
            LossyScale,
            OffsetMax,
            OffsetMin,
            Parent,
            Pivot,
            Position,
            Rect,
            Right,
            Root,
            Rotation,
            SizeDelta,
            Up
        }

        [SerializeField]
        private RectTransform _source;

        [SerializeField]
        private Variable _sourceVar;

        [SerializeField]
        private Property _property;

        protected override void OnReset() {
            _source = gameObject.GetComponent<RectTransform>();
        }

        protected override void OnExecute() {

            RectTransform source = _sourceVar.GetComponent<RectTransform>(_source);
            if(source == null) { return; }

            switch(_property) {

                case Property.AnchoredPosition:
                    // anchoredPosition is the pivot's position relative to the anchor reference
                    // point, as a Vector2. AnchoredPosition3D adds the z component.
                    _output.SetValue(source.anchoredPosition); break;

                case Property.AnchoredPosition3D:
                    _output.SetValue(source.anchoredPosition3D); break;

                case Property.AnchorMax:
                    _output.SetValue(source.anchorMax); break;
                    
                case Property.AnchorMin: 
                    _output.SetValue(source.anchorMin); break;
                    
                case Property.ChildCount: 
                    // childCount counts direct children only.
                    _output.SetValue(source.childCount); break;
                    
                case Property.Forward: 
                    _output.SetValue(source.forward); break;
                    
                case Property.HasChanged: 
                    // Reading hasChanged does not reset it; the flag stays set until something
                    // assigns false.
                    _output.SetValue(source.hasChanged); break;
                    
                case Property.LocalPosition: 
                    _output.SetValue(source.localPosition); break;
                    
                case Property.LocalRotation: 
                    // localEulerAngles is in degrees, so a quarter turn about z reads as (0,0,90).
                    _output.SetValue(source.localEulerAngles); break;
                    
                case Property.LocalScale: 
                    _output.SetValue(source.localScale); break;
                    
                case Property.LossyScale: 
                    _output.SetValue(source.lossyScale); break;
                    
                case Property.OffsetMax: 
                    // offsetMax is the upper-right corner relative to the upper-right anchor.
                    // offsetMin is the lower-left corner relative to the lower-left anchor.
                    _output.SetValue(source.offsetMax); break;
                    
                case Property.OffsetMin: 
                    _output.SetValue(source.offsetMin); break;
                    
                case Property.Parent: 
                    // parent is null for a root object, so the output may receive null.
                    _output.SetValue(source.parent); break;
                    
                case Property.Pivot: 
                    _output.SetValue(source.pivot); break;
                    
                case Property.Position: 
                    _output.SetValue(source.position); break;
                    
                case Property.Rect: 
                    // rect is in the RectTransform's own local space with its origin at the pivot.
                    // A 100 by 50 rect with pivot (0.5,0.5) has x -50 and y -25.
                    _output.SetValue(source.rect); break;
                    
                case Property.Right: 
                    _output.SetValue(source.right); break;
                    
                case Property.Root: 
                    // root is the topmost Transform of the hierarchy, which is the source itself
                    // when it has no parent.
                    _output.SetValue(source.root); break;
                    
                case Property.Rotation: 
                    _output.SetValue(source.eulerAngles); break;

                 case Property.SizeDelta: 
                    // sizeDelta is the size beyond the distance between the anchors. With both
                    // anchors at (0.5,0.5), sizeDelta (100,50) gives a 100 by 50 rect.
                    _output.SetValue(source.sizeDelta); break;
                    
                case Property.Up: 
                    _output.SetValue(source.up); break;
            }
        }
    }
}
