/*
 * Base inspector for config assets. The preview hook only records the rect it is given, and the
 * inspector pass draws a gear icon into that rect before handing off to OnConfigGUI for
 * subclasses.
 */
using UnityEngine;
using UnityEditor;
using UnityEngine.UI;

using PelreLia;

namespace PelreLia
{
	public abstract class ConfigEditor : Editor
	{
		/// <summary>
		/// Stays zero-sized until OnPreviewGUI first runs, so no icon is drawn before then.
		/// </summary>
		private Rect _previewRect = new Rect(0f, 0f, 0f, 0f);

		public override bool HasPreviewGUI() {
			return true;
		}

		public override GUIContent GetPreviewTitle() {
			return GUIContent.none;
		}

		public override void OnPreviewGUI(Rect r, GUIStyle background) {
			// Only stores the rect; OnInspectorGUI reads it on a later pass.
			_previewRect = r;
		}

		public override void OnInspectorGUI() {
			// The icon is drawn only when the last recorded preview rect is exactly 32 wide.
			if (_previewRect.width == 32f) {
				GUI.DrawTexture(_previewRect, EditorGUIUtility.isProSkin ? EditorResources.assetGear : EditorResources.assetGear);
			}

			OnConfigGUI();
		}

		public virtual void OnConfigGUI() {
		}

		protected SerializedProperty GetProperty(string propertyPath) {
			return serializedObject.FindProperty(propertyPath);
		}

		protected void UpdateProperties() {
			if (serializedObject == null) return;

			serializedObject.Update();
		}

		/// <summary>
		/// Returns false with no serialized object, otherwise whether applying changed anything.
		/// </summary>
		protected bool SaveProperties() {
			if (serializedObject == null) {
				return false;
			}

			return serializedObject.ApplyModifiedProperties();
		}
	}
}
