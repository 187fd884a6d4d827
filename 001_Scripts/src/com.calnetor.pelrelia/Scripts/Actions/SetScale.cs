/*
 * Sets a Transform's local scale in one of three ways chosen by inputType: a full Vector3
 * (absolute, or added to the current scale when relative), the current scale times a factor, or
 * one uniform value on all axes. Each input is read through its own Variable. The result is always
 * merged into the current scale through Masked and the inherited mask.
 */
using System;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// en=Sets the scale of the specified object.
    /// es=Modifica el tamaño del objeto especificado.
    /// </summary>
	[AddComponentMenu("")]
	[Help("es", "Modifica el tamaño del objeto especificado.")]
	[Help("en", "Sets the scale of the specified object.")]
	public sealed class SetScale : TransformAction
	{
		public enum ScaleInputType
		{
			Vector3,
			Factor,
			Value
		}

		[SerializeField] private ScaleInputType _inputType = ScaleInputType.Vector3;
		[SerializeField] private Variable _inputTypeVar;
		[SerializeField] private Vector3 _scale = Vector3.one;
		[SerializeField] private Variable _scaleVar;
		[SerializeField] private float _factor = 1;
		[SerializeField] private Variable _factorVar;
		[SerializeField] private float _value = 1;
		[SerializeField] private Variable _valueVar;

		public ScaleInputType inputType { get { return (ScaleInputType)_inputTypeVar.GetValue((Enum)_inputType); } }
		public Vector3 scale { get { return _scaleVar.GetValue(_scale); } }
		public float factor { get { return _factorVar.GetValue(_factor); } }
		public float value { get { return _valueVar.GetValue(_value); } }

		protected override void OnExecute()
		{
			// Read once into a local so that the null check and the chosen case use the same
			// Transform.
			var target = this.target;
			if(target == null) { return; }
			
			switch(inputType)
			{
				case ScaleInputType.Vector3: Execute(target, scale, relative, multiplier, mask); break;
				// Factor multiplies the current scale, so (2, 2, 2) with factor 1.5 gives (3, 3,
				// 3) before masking. The Factor and Value cases use the overload that takes no
				// relative or multiplier.
				case ScaleInputType.Factor: Execute(target, target.localScale * factor, mask); break;
				case ScaleInputType.Value: var newValue = value; Execute(target, new Vector3(newValue, newValue, newValue), mask); break;
			}
		}

		public static void Execute(Transform t, Vector3 scale, bool relative, float multiplier, Vector3 mask)
		{
			if(t == null) { return; }
			// Relative mode adds scale times multiplier to the current scale: (1, 1, 1) plus (0.5,
			// 0, 0) times 2 gives (2, 1, 1). Absolute mode takes scale as it is.
			var newScale = relative ? t.localScale + scale * multiplier : scale;
			t.localScale = t.localScale.Masked(newScale, mask);
		}

		public static void Execute(Transform t, Vector3 newScale, Vector3 mask)
		{
			if(t == null) { return; }
			t.localScale = t.localScale.Masked(newScale, mask);
		}
	}
}
