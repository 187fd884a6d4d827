/*
 * Sets or adds to a Transform's rotation, using a Vector3 of Euler angles read through
 * _rotationVar with _rotation passed in. OnExecute forwards the inherited target, space, relative,
 * multiplier and mask settings to the static Execute, which can also be called directly.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// en=Sets the rotation of the specified object.
    /// es=Ajusta la rotación del objecto especificado.
    /// </summary>
	[AddComponentMenu("")]
	[Help("en", "Sets the rotation of the specified object.")]
	[Help("es", "Ajusta la rotación del objecto especificado.")]
	public sealed class SetRotation : TransformAction
	{
		[SerializeField] private Vector3 _rotation;
		[SerializeField] private Variable _rotationVar;

		public Vector3 rotation { get { return _rotationVar.GetValue(_rotation); } }

		protected override void OnExecute()
		{
			Execute(target, space, rotation, relative, multiplier, mask);
		}

		public static void Execute(Transform t, Space space, Vector3 rotation, bool relative, float multiplier, Vector3 mask)
		{
			if(t == null) { return; }
			if (!relative)
			{
				// Absolute mode combines the current world Euler angles with the requested ones
				// through Masked and mask.
				t.eulerAngles = t.eulerAngles.Masked(rotation, mask);
			}
			else
			{
				rotation = rotation.Masked(Vector3.zero, mask.ToInverseMask());
				// Rotates by the angles times multiplier in the given space; for example, (0, 45,
				// 0) with multiplier 2 turns 90 degrees about Y.
				t.Rotate(rotation * multiplier, space);
			}
		}
	}
}
