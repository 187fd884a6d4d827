/*
 * Changes a single axis of a Transform's rotation. The axis and the amount are each read through
 * their own Variable. The static Execute then either overwrites that axis of the world Euler
 * angles, or rotates around that axis by value times multiplier in the given space.
 */
using System;
using UnityEngine;

namespace PelreLia
{
    /// <summary>
    /// en=Sets the value of a component of the rotation of the specified Transform.
    /// es=Modifica el valor de una componente de la rotación del Transform especificado.
    /// </summary>
	[AddComponentMenu("")]
	[Help("en", "Sets the value of a component of the rotation of the specified Transform.")]
	[Help("es", "Modifica el valor de una componente de la rotación del Transform especificado.")]
	public sealed class SetRotationComponent : TransformAction
	{
		[SerializeField] private Vector3Component _component;
		[SerializeField] private Variable _componentVar;
		[SerializeField] private float _value = 1;
		[SerializeField] private Variable _valueVar;

		/// <summary>
		/// The serialized enum is boxed so that the Enum overload of GetValue is chosen, and the
		/// result is cast back to Vector3Component.
		/// </summary>
		public Vector3Component component { get { return (Vector3Component)_componentVar.GetValue((Enum)_component); } }
		public float value { get { return _valueVar.GetValue(_value); } }

		protected override void OnExecute()
		{
			Execute(target, space, component, value, relative, multiplier);
		}

		public static void Execute(Transform t, Space space, Vector3Component component, float value, bool relative, float multiplier)
		{
			if (t == null) { return; }
			if (!relative)
			{
				// eulerAngles returns a copy, so the chosen axis is changed on the local copy and
				// the whole vector is written back. A component that matches no case writes the
				// angles back unchanged.
				var euler = t.eulerAngles;
        switch(component)
        {
            case Vector3Component.X: euler.x = value; break;
            case Vector3Component.Y: euler.y = value; break;
            case Vector3Component.Z: euler.z = value; break;
        }
        t.eulerAngles = euler;
			}
      else
      {
        switch(component)
        {
            // Each relative case builds a vector with only the chosen axis set. For example, Y
            // with value 10 and multiplier 3 rotates 30 degrees about Y in the given space.
            case Vector3Component.X: t.Rotate(new Vector3(value * multiplier, 0, 0), space); break;
            case Vector3Component.Y: t.Rotate(new Vector3(0, value * multiplier, 0), space); break;
            case Vector3Component.Z: t.Rotate(new Vector3(0, 0, value * multiplier), space); break;
        }
      }
		}
	}
}
