/*
 * Holds one serialized inline value for each supported type plus a single shared variable, so an
 * action can take its input either typed in directly or from a variable. Each getter passes its
 * own inline field to the GetValue overload on _valueVar that matches that type, and returns what
 * that call gives. Only the getter for the type the action actually uses matters, and the other
 * inline fields sit unused alongside it.
 */
using UnityEngine;
namespace PelreLia {
	/// <summary>
	/// Root class for actions that inspect the List component to 
	/// retrieve data contianed.
	/// </summary>
	public abstract class ListItemAction : ListAction {
		#region Private Fields
		[SerializeField]
		private string _stringValue;
		[SerializeField]
		private int _intValue;
		[SerializeField]
		private float _floatValue;
		[SerializeField]
		private bool _boolValue;
		[SerializeField]
		private Vector2 _vector2Value;
		[SerializeField]
		private Vector3 _vector3Value;
		[SerializeField]
		private Vector4 _vector4Value;
		[SerializeField]
		private Rect _rectValue;
		[SerializeField]
		private Color _colorValue;
		[SerializeField]
		private Object _objectValue;
		[SerializeField]
		private int _enumIntValue;
		[SerializeField]
		private AnimationCurve _animationCurveValue;
		[SerializeField]
		private Bounds _boundsValue;
		[SerializeField]
		private Quaternion _quaternionValue;
		/// <summary>
		/// A single variable serves every typed getter below, so the same reference is consulted
		/// whichever type is read.
		/// </summary>
		[SerializeField]
		private Variable _valueVar;
		#endregion

		#region Getter Properties
		/// <summary>
		/// Gets the value acoording to the current type.
		/// </summary>
		public string stringValue { get { return _valueVar.GetValue (_stringValue); } }
		/// <summary>
		/// Reads use the int overload of GetValue with _intValue as the inline value.
		/// </summary>
		public int intValue { get { return _valueVar.GetValue (_intValue); } }
		public float floatValue { get { return _valueVar.GetValue (_floatValue); } }
		public bool boolValue { get { return _valueVar.GetValue (_boolValue); } }
		public Vector2 vector2Value { get { return _valueVar.GetValue (_vector2Value); } }
		public Vector3 vector3Value { get { return _valueVar.GetValue (_vector3Value); } }
		public Vector4 vector4Value { get { return _valueVar.GetValue (_vector4Value); } }
		public Rect rectValue { get { return _valueVar.GetValue (_rectValue); } }
		public Color colorValue { get { return _valueVar.GetValue (_colorValue); } }
		public Object objectValue { get { return _valueVar.GetValue (_objectValue); } }
		/// <summary>
		/// An enum is stored as its integer value in a separate field, and is read through the same
		/// int overload as intValue.
		/// </summary>
		public int enumIntValue { get { return _valueVar.GetValue (_enumIntValue); } }
		public AnimationCurve animationCurveValue { get { return _valueVar.GetValue (_animationCurveValue); } }
		public Bounds boundsValue { get { return _valueVar.GetValue (_boundsValue); } }
		public Quaternion quaternionValue { get { return _valueVar.GetValue (_quaternionValue); } }

		/// <summary>
		/// Gets the variable that was used to input the value if any.
		/// </summary>
		public Variable valueVar { get { return _valueVar; } }
		#endregion
	}
}
