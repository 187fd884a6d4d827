/*
 * Holds the upper bounds for clamp actions: one serialized maximum for each of int, float, Rect,
 * Vector2 and Vector3, plus one Variable shared by all of them. Each max getter passes its own
 * field to GetValue on that single Variable. LimitVariableValue pairs these maxima with the
 * inherited intValue, floatValue and similar members, which act as the lower bounds.
 */
namespace PelreLia {
    using UnityEngine;

	public abstract class LimitValueAction : ValueAction {

		[SerializeField] private int _maxIntValue;
		[SerializeField] private float _maxFloatValue;
		[SerializeField] private Rect _maxRectValue;
		[SerializeField] private Vector2 _maxVector2Value;
		[SerializeField] private Vector3 _maxVector3Value;
		[SerializeField] private Variable _maxValueVar;

		public int maxIntValue {
			get {
				return _maxValueVar.GetValue(_maxIntValue);
			}
		}
		public float maxFloatValue {
			get {
				return _maxValueVar.GetValue(_maxFloatValue);
			}
		}
		public Rect maxRectValue {
			get {
				return _maxValueVar.GetValue(_maxRectValue);
			}
		}
		public Vector2 maxVector2Value {
			get {
				return _maxValueVar.GetValue(_maxVector2Value);
			}
		}
		public Vector3 maxVector3Value {
			get {
				return _maxValueVar.GetValue(_maxVector3Value);
			}
		}
		public Variable maxValueVar {
			get {
				return _maxValueVar;
			}
		}
	}
}
