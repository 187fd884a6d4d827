/*
 * Draws the target and axis fields for flip actions and registers their editor execution handler
 * on load.
 */
using UnityEditor;

namespace PelreLia {
	[CustomEditor(typeof(Flip), true)]
	internal sealed class FlipEditor : TransformActionEditor {
		private SerializedProperty _axis;
		private SerializedProperty _axisVar;
		
		protected override void OnActionGUI() {
			TargetField();
			PropertyField("Axis", _axis, _axisVar);
		}
		/// <summary>
		/// Registers OnExecute for Flip actions each time the editor loads scripts.
		/// </summary>
		[InitializeOnLoadMethod]
		private static void Init() {
			ActionEditor._SetActionDelegate<Flip>(OnExecute);
		}
	}
}
