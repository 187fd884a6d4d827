/*
 * Sets or adds to a Transform's rotation about Z from one angle in degrees. OnExecute passes the
 * inherited target, relative and multiplier settings to the static Execute.
 */
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// en=Sets the 2D rotation of the specified object.
    /// es=Ajusta la 2D rotación del objecto especificado.
    /// </summary>
	[AddComponentMenu("")]
	[Help("en", "Sets the 2D rotation of the specified object.")]
	[Help("es", "Ajusta la 2D rotación del objecto especificado.")]
	public sealed class SetRotation2D : TransformAction2D
	{
		[SerializeField] private float _angle;
		[SerializeField] private Variable _angleVar;

		public float angle { get { return _angleVar.GetValue(_angle); } }

		protected override void OnExecute()
		{
			Execute(target, angle, relative, multiplier);
		}

		public static void Execute(Transform t, float angle, bool relative, float multiplier)
		{
			if(t == null) { return; }
			if (!relative)
			{
				// Only Z of the world Euler angles is replaced; X and Y are read back and kept.
				var rotation = t.eulerAngles;
				rotation.z = angle;
				t.eulerAngles = rotation;
			}
			else
			{
				Vector3 rotation = new Vector3(0, 0, angle);
				// Rotate without a space argument uses Space.Self. For example, angle 30 with
				// multiplier 0.5 turns 15 degrees.
				t.Rotate(rotation * multiplier);
			}
		}
	}
}
