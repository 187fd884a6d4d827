/*
 * Computes a point on a circle of the given radius around a center Transform and writes it to the
 * output Variable. Each input is a serialized field paired with a Variable and read through a
 * property. The angle picks the point on the circle and the axis picks the plane. The space
 * decides whether the offset is only moved by the center's position or fully transformed by it.
 */
using UnityEngine;

namespace PelreLia
{
	[AddComponentMenu("")]
	[Help("es", "Devuelve una posición relativa en un círculo centrado en el objeto especificado.")]
	[Help("en", "Gets an offset in a circle centered on the specified object.")]
	public sealed class GetRadialOffset : Function {

		[SerializeField]
		private Transform _center;
		[SerializeField]
		private Variable _centerVar;
		[SerializeField]
		private float _radius;
		[SerializeField]
		private Variable _radiusVar;
		[SerializeField]
		private Axis _axis = Axis.Y;
		[SerializeField]
		private Variable _axisVar;
		[SerializeField]
		private float _angle;
		[SerializeField]
		private Variable _angleVar;
		[SerializeField]
		private Space _space;
		[SerializeField]
		private Variable _spaceVar;

        public Transform center {
            get {
                return this._centerVar.GetComponent<Transform>(_center);
            }
        }

		public float radius {
			get {
				return this._radiusVar.GetValue(this._radius);
			}
		}

		public Axis axis {
			get {
				return (Axis) this._axisVar.GetValue((System.Enum) this._axis);
			}
		}

		public float angle {
			get {
				return this._angleVar.GetValue(this._angle);
			}
		}

		public Space space {
			get {
				return (Space) this._spaceVar.GetValue((System.Enum) this._space);
			}
		}

		protected override void OnReset () {
			this._center = this.gameObject.GetComponent<Transform>();
		}

		protected override void OnExecute() {
            if (null == _output)
                return;

			Transform t = center;

			if (null == t) {
				return;
			}

			float r = radius;
			Vector3 p = Vector3.zero;
			// Angles are in degrees. With Axis.Y, radius 2 and angle 90, sin is 2 and cos is about
			// 0, giving (2, 0, 0); angle 0 gives (0, 0, 2), so 0 degrees points along +Z in that
			// plane.
			float sin = Mathf.Sin(angle * Mathf.Deg2Rad) * r;
			float cos = Mathf.Cos(angle * Mathf.Deg2Rad) * r;
			switch (axis) {
			case Axis.X: p = new Vector3(0f, cos, -sin); break;
			case Axis.Y: p = new Vector3(sin, 0f, cos); break;
			case Axis.Z: p = new Vector3(sin, cos, 0f); break;
			}

			switch (space) {
			// World only adds the center's position and ignores its rotation and scale. Self
			// passes the offset through TransformPoint, which applies position, rotation and
			// scale.
			case Space.World: p += center.position; break;
			case Space.Self: p = t.TransformPoint(p); break;
			}

            _output.SetValue(p);
		}
	}
}
