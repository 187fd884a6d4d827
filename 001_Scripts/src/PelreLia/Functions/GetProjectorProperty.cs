using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en", "Gets a property of the specified Projector component.")]
    [Help("es", "Lee una propiedad del componente Projector especificado.")]
    public sealed class GetProjectorProperty : Function
    {
        [SerializeField]
        private GetProjectorProperty.Property _property;
        [SerializeField]
        private Projector _source;
        [SerializeField]
        private Variable _sourceVar;

        protected override void OnExecute()
        {
            Projector component = VariableExt.GetComponent<Projector>(this._sourceVar, (Object) this._source);
            // Unity's null check also covers a destroyed Projector. In that case nothing is
            // written.
            if ((Object) component == (Object) null)
                return;
            switch (this._property)
            {
                case GetProjectorProperty.Property.AspectRatio:
                    VariableExt.SetValue(this._output, component.aspectRatio);
                    break;
                case GetProjectorProperty.Property.FarClipPlane:
                    VariableExt.SetValue(this._output, component.farClipPlane);
                    break;
                case GetProjectorProperty.Property.FieldOfView:
                    VariableExt.SetValue(this._output, component.fieldOfView);
                    break;
                case GetProjectorProperty.Property.IgnoreLayers:
                    // The LayerMask is converted to its int bit field, so the output holds a plain
                    // integer mask.
                    VariableExt.SetValue(this._output, (int) component.ignoreLayers);
                    break;
                case GetProjectorProperty.Property.Material:
                    // Casting to UnityEngine.Object selects the object overload of SetValue.
                    VariableExt.SetValue(this._output, (Object) component.material);
                    break;
                case GetProjectorProperty.Property.NearClipPlane:
                    VariableExt.SetValue(this._output, component.nearClipPlane);
                    break;
                case GetProjectorProperty.Property.Orthographic:
                    // Unlike the other cases, which write floats, this one writes a bool.
                    VariableExt.SetValue(this._output, component.orthographic);
                    break;
                case GetProjectorProperty.Property.OrthographicSize:
                    VariableExt.SetValue(this._output, component.orthographicSize);
                    break;
            }
        }

        protected override void OnReset()
        {
            this._source = this.gameObject.GetComponent<Projector>();
        }

        /// <summary>
        /// Serialized by numeric value, so new members go at the end.
        /// </summary>
        public enum Property
        {
            AspectRatio,
            FarClipPlane,
            FieldOfView,
            IgnoreLayers,
            Material,
            NearClipPlane,
            Orthographic,
            OrthographicSize
        }
    }
}
