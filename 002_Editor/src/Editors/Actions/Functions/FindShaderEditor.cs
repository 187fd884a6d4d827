/*
 * Draws the shader-name input of the shader lookup function and a Shader-typed output.
 */
using UnityEngine;
using UnityEditor;

namespace PelreLia {
	[CustomEditor(typeof(FindShader), true)]
	internal sealed class FindShaderEditor : FunctionEditor {
		/// <summary>
		/// The tooltip gives a sample of the shader path format.
		/// </summary>
		private static GUIContent _nameLabel = new GUIContent("Shader Name", "Example: Unlit/Texture");
		
		private SerializedProperty _name;
		private SerializedProperty _nameVar;
		
		protected override void OnActionGUI() {
			PropertyField(_nameLabel, _name, _nameVar);
			OutputField(typeof(Shader));
		}
	}
}
