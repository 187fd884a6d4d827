/*
 * Writes one chosen property of a TextMesh each time the action runs. Every property has its own
 * serialized value field, and only the field matching _property is read, passed through
 * _valueVar.GetValue and assigned to the component. OnReset points _target at the TextMesh on the
 * same GameObject. OnExecute resolves the component through _targetVar, with _target as the
 * argument, before it switches on _property.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
	[Help("en", "Sets a property of the specified TextMesh.")]
	[Help("es", "Modifica una propiedad del componente TextMesh especificado.")]
    public sealed class SetTextMeshProperty : Action
    {
        /// <summary>
        /// Defaults to Text, so a newly added action changes the displayed string unless another
        /// property is picked.
        /// </summary>
        [SerializeField] private Property _property = Property.Text;
        [SerializeField] private TextMesh _target;
        [SerializeField] private Variable _targetVar;
        /// <summary>
        /// Each of these value fields is read only when _property names its property; the others
        /// keep what was entered but are ignored.
        /// </summary>
        [SerializeField] private TextAlignment _alignmentValue;
        [SerializeField] private TextAnchor _anchorValue;
        [SerializeField] private float _characterSizeValue;
        [SerializeField] private Color _colorValue;
        [SerializeField] private Font _fontValue;
        [SerializeField] private int _fontSizeValue;
        [SerializeField] private FontStyle _fontStyleValue;
        [SerializeField] private float _lineSpacingValue;
        [SerializeField] private float _offsetZValue;
        [SerializeField] private bool _richTextValue;
        [SerializeField] private float _tabSizeValue;
        [SerializeField] private string _textValue;
        [SerializeField] private Variable _valueVar;

        protected override void OnReset()
		{
			// GetComponent gives null when this GameObject has no TextMesh, which leaves _target
			// empty.
			_target = gameObject.GetComponent<TextMesh>();
		}

        protected override void OnExecute()
        {
            var textMesh = _targetVar.GetComponent<TextMesh>(_target);
			
			// Without a TextMesh the action ends quietly and logs nothing.
			if (textMesh == null) return;

			// There is no default branch, so a _property value outside the listed cases leaves the
			// TextMesh untouched.
			switch(_property)
			{
				case Property.Alignment: 
                    textMesh.alignment = (TextAlignment)_valueVar.GetValue(_alignmentValue); 
                    break;
				case Property.Anchor: 
                    textMesh.anchor = (TextAnchor)_valueVar.GetValue(_anchorValue); 
                    break;
				case Property.CharacterSize: 
                    textMesh.characterSize = _valueVar.GetValue(_characterSizeValue); 
                    break;
				case Property.Color: 
                    textMesh.color = _valueVar.GetValue(_colorValue); 
                    break;
				case Property.Font: 
                    // The as cast yields null when the resolved object is not a Font, and that
                    // null is then assigned.
                    textMesh.font = _valueVar.GetValue(_fontValue) as Font; 
                    break;
				case Property.FontSize: 
                    textMesh.fontSize = _valueVar.GetValue(_fontSizeValue); 
                    break;
				case Property.FontStyle: 
                    textMesh.fontStyle = (FontStyle)_valueVar.GetValue(_fontStyleValue);
                    break;
				case Property.LineSpacing: 
                    textMesh.lineSpacing = _valueVar.GetValue(_lineSpacingValue); 
                    break;
				case Property.OffsetZ: 
                    textMesh.offsetZ = _valueVar.GetValue(_offsetZValue); 
                    break;
				case Property.RichText: 
                    textMesh.richText = _valueVar.GetValue(_richTextValue); 
                    break;
				case Property.TabSize: 
                    textMesh.tabSize = _valueVar.GetValue(_tabSizeValue); 
                    break;
				case Property.Text: 
                    textMesh.text = _valueVar.GetValue(_textValue); 
                    break;
			}
		}

        public enum Property
        {
            Alignment,
            Anchor,
            CharacterSize,
            Color,
            Font,
            FontSize,
            FontStyle,
            LineSpacing,
            OffsetZ,
            RichText,
            TabSize,
            Text
        }
    }
}
