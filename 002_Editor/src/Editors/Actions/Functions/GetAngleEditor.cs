/*
 * Draws the angle function's inputs as a sentence, "Between" a Transform "And" a direction "Of"
 * another Transform, and declares a float output.
 */
using UnityEditor;
using UnityEngine;

namespace PelreLia {
	[CustomEditor(typeof(GetAngle), true)]
	internal sealed class GetAngleEditor : FunctionEditor {
		private SerializedProperty _t1;
		private SerializedProperty _t1Var;
		private SerializedProperty _direction;
		private SerializedProperty _directionVar;
		private SerializedProperty _t2;
		private SerializedProperty _t2Var;
		/// <summary>
		/// These labels are passed to the direction field in this order, so their position decides
		/// the label each choice shows.
		/// </summary>
		private static string[] _directions = new string[] {
			"Forward Direction", "Backward Direction", "Up Direction",
			"Down Direction", "Left Direction", "Right Direction"
		};
		
		protected override void OnActionGUI() {
			PropertyField("Between", _t1, _t1Var, typeof(Transform));
			PropertyField("And", _direction, _directionVar, _directions);
			PropertyField("Of", _t2, _t2Var, typeof(Transform));
			OutputField(typeof(float));
		}
	}
}
