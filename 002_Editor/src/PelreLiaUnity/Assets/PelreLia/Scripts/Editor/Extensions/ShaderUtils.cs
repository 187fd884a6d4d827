/*
 * Opens the editor's internal shader menu by reflection for a temporary hidden material, built
 * from the given shader or Standard.
 */
using UnityEngine;
using UnityEditorInternal;

namespace PelreLia
{
	internal sealed class ShaderUtils
	{
		public static void SetupShaderMenu(Shader shader = null)
		{
			Material material = new Material(shader != null? shader : Shader.Find("Standard")) {
				hideFlags = HideFlags.HideAndDontSave
			};

			ReflectionUtils.Invoke(typeof(InternalEditorUtility), "SetupShaderMenu", new object[] { material });
			Object.DestroyImmediate(material, true);
		}
	}
}
