/*
 * Two-dimensional counterpart of the scale action. inputType picks a Vector2 scale, a factor
 * applied to the current X and Y, or one uniform value for X and Y. Values come through their
 * Variables, and each Execute overload merges the Vector2 into the full local scale with Masked
 * and the inherited mask2d.
 */
using System;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// en=Sets the 2D scale of the specified object.
    /// es=Modifica el tamaño 2D del objeto especificado.
    /// </summary>
	[AddComponentMenu("")]
	[Help("es", "Modifica el tamaño 2D del objeto especificado.")]
	[Help("en", "Sets the 2D scale of the specified object.")]
	public sealed class SetScale2D : TransformAction2D
	{
		public enum ScaleInputType
		{
			Vector2,
			Factor,
			Value
		}

		[SerializeField] private ScaleInputType _inputType = ScaleInputType.Vector2;
		[SerializeField] private Variable _inputTypeVar;
		[SerializeField] private Vector2 _scale = Vector2.one;
		[SerializeField] private Variable _scaleVar;
		[SerializeField] private float _factor = 1;
		[SerializeField] private Variable _factorVar;
		[SerializeField] private float _value = 1;
		[SerializeField] private Variable _valueVar;

		public ScaleInputType inputType { get { return (ScaleInputType)_inputTypeVar.GetValue((Enum)_inputType); } }
		public Vector2 scale { get { return _scaleVar.GetValue(_scale); } }
		public float factor { get { return _factorVar.GetValue(_factor); } }
		public float value { get { return _valueVar.GetValue(_value); } }

		protected override void OnExecute()
		{
			var target = this.target;
			if(target == null) { return; }
			
			switch(inputType)
			{
				case ScaleInputType.Vector2: Execute(target, scale, relative, multiplier, mask2d); break;
				// Casting localScale to Vector2 keeps X and Y and drops Z, so the factor only
				// produces X and Y values. For example, (2, 4, 1) with factor 0.5 gives (1, 2).
				case ScaleInputType.Factor: Execute(target, (Vector2)target.localScale * factor, mask2d); break;
				case ScaleInputType.Value: var newValue = value; Execute(target, new Vector2(newValue, newValue), mask2d); break;
			}
		}

		public static void Execute(Transform t, Vector2 scale2d, bool relative, float multiplier, Vector2 mask2d)
		{
			if(t == null) { return; }
			// Relative mode adds to the current X and Y: localScale (1, 2, 5) with scale2d (1, 1)
			// and multiplier 0.5 gives (1.5, 2.5). Absolute mode takes scale2d as it is.
			var newScale = (Vector2)(relative ? (Vector2)t.localScale + scale2d * multiplier : scale2d);
			t.localScale = t.localScale.Masked(newScale, mask2d);
		}

		public static void Execute(Transform t, Vector2 newScale, Vector2 mask2d)
		{
			if(t == null) { return; }
			t.localScale = t.localScale.Masked(newScale, mask2d);
		}
	}
}
