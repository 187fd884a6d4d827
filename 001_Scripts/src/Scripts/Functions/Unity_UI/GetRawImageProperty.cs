/*
 * Resolves a UI RawImage from its variable or serialized fallback and writes one of its members,
 * chosen by the serialized Property, to the output. Reset points the fallback at a RawImage on the
 * same GameObject, so a newly added function reads its own object's image by default. Execution
 * stops when no RawImage can be resolved.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PelreLia {
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified Raw Image component.")]
    [Help("es", "Lee una propiedad del componente Raw Image especificado.")]
    public sealed class GetRawImageProperty : Function {

        public enum Property {

            Canvas,
            CanvasRenderer,
            Color,
            DefaultMaterial,
            Depth,
            MainTexture,
            Maskable,
            Material,
            MaterialForRendering,
            RectTransform,
            Texture,
            UvRect
        }

        [SerializeField]
        private RawImage _source;

        [SerializeField]
        private Variable _sourceVar;

        [SerializeField]
        private Property _property;

        protected override void OnReset() {
            _source = gameObject.GetComponent<RawImage>();
        }

        protected override void OnExecute() {

            // The variable is resolved to a RawImage, with _source given as the fallback.
            RawImage source = _sourceVar.GetComponent<RawImage>(_source);
            if(source == null) { return; }

            switch(_property) {

                case Property.Canvas:         _output.SetValue(source.canvas);         break;
                case Property.CanvasRenderer: _output.SetValue(source.canvasRenderer); break;
                case Property.Color:          _output.SetValue(source.color);          break;
                case Property.DefaultMaterial:_output.SetValue(source.defaultMaterial);break;
                case Property.Depth:          _output.SetValue(source.depth);          break;
                // MainTexture and Texture are separate cases. mainTexture is the texture the
                // graphic renders with, and texture is the one assigned to the RawImage; the two
                // need not match.
                case Property.MainTexture:    _output.SetValue(source.mainTexture);    break;
                case Property.Maskable:       _output.SetValue(source.maskable);       break;
                case Property.Material:       _output.SetValue(source.material);       break;
                // materialForRendering is the material after material modifiers on the object,
                // such as masking, have been applied. Material reads the base material.
                case Property.MaterialForRendering: 
                                              _output.SetValue(source.materialForRendering); break;
                case Property.RectTransform: _output.SetValue(source.rectTransform);   break;
                case Property.Texture:     _output.SetValue(source.texture);     break;
                // uvRect is in normalized texture coordinates, so (0,0,1,1) shows the whole
                // texture.
                case Property.UvRect:      _output.SetValue(source.uvRect);      break;
            }
        }
    }
}
