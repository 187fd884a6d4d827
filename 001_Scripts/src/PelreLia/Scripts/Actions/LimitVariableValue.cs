/*
 * Clamps a Variable's stored value between an action's lower and upper bounds and writes the
 * result back in place. OnExecute passes this component's Variable and the component itself to the
 * static Execute. Other code can call Execute with any LimitValueAction as the source of bounds.
 * The data type of the resolved Variable decides which pair of bounds is read.
 */
namespace PelreLia {
    using UnityEngine;

	[AddComponentMenu("")]
	[Help("en", "Limits the value of the specified Variable.")]
	[Help("es", "Limita el valor de la Variable especificada.")]
	public sealed class LimitVariableValue : LimitValueAction {

		[SerializeField] private Variable _variable;
		public Variable variable {
			get {
				return _variable;
			}
		}

		protected override void OnExecute() {
			Execute(variable, this);
		}

		public static void Execute(Variable variable, LimitValueAction action) {
			if (variable == null) {
				return;
			}
			if (action == null) {
				return;
			}
			// Only one level of indirection is followed, and the write goes to the Variable it
			// points at.
			Variable obj = variable.isIndirect ? variable.indirection : variable;
			if (obj == null) {
				return;
			}
			if (obj.isReadOnly) {
				return;
			}
			// Types other than these five leave the value untouched. Example: an int of 15 with
			// bounds 0 and 10 becomes 10.
			switch (obj.dataType) {
			case DataType.Integer:
				obj.intValue = Mathf.Clamp(obj.intValue, action.intValue, action.maxIntValue);
				break;
			case DataType.Float:
				obj.floatValue = Mathf.Clamp(obj.floatValue, action.floatValue, action.maxFloatValue);
				break;
			// Each component is clamped on its own, so (5, -3) with min (0, 0) and max (4, 4)
			// becomes (4, 0).
			case DataType.Vector2: {
				Vector2 vector = new Vector2();
				vector.x = Mathf.Clamp(obj.vector2Value.x, action.vector2Value.x, action.maxVector2Value.x);
				vector.y = Mathf.Clamp(obj.vector2Value.y, action.vector2Value.y, action.maxVector2Value.y);
				obj.vector2Value = vector;
				break;
			}
			case DataType.Vector3: {
				Vector3 vector3 = new Vector3();
				vector3.x = Mathf.Clamp(obj.vector3Value.x, action.vector3Value.x, action.maxVector3Value.x);
				vector3.y = Mathf.Clamp(obj.vector3Value.y, action.vector3Value.y, action.maxVector3Value.y);
				vector3.z = Mathf.Clamp(obj.vector3Value.z, action.vector3Value.z, action.maxVector3Value.z);
				obj.vector3Value = vector3;
				break;
			}
			// x, y, width and height are clamped as separate numbers, not as edges of the
			// rectangle.
			case DataType.Rect: {
				Rect rect = RectExt.zero;
				rect.x = Mathf.Clamp(obj.rectValue.x, action.rectValue.x, action.maxRectValue.x);
				rect.y = Mathf.Clamp(obj.rectValue.y, action.rectValue.y, action.maxRectValue.y);
				rect.width = Mathf.Clamp(obj.rectValue.width, action.rectValue.width, action.maxRectValue.width);
				rect.height = Mathf.Clamp(obj.rectValue.height, action.rectValue.height, action.maxRectValue.height);
				obj.rectValue = rect;
				break;
			}
			}
		}
	}
}
