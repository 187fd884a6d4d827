using UnityEditor;
using UnityEngine;

namespace PelreLia
{
    [CustomEditor(typeof(GetRigidbody2DProperty), true)]
    internal sealed class GetRigidbody2DPropertyEditor : FunctionEditor
    {
        private static string[] _properties =
            EnumUtils.EnumToStringArray(typeof(GetRigidbody2DProperty.Property), true);

        private SerializedProperty _source;
        private SerializedProperty _sourceVar;
        private SerializedProperty _property;

        protected override void OnActionGUI()
        {
            PropertyField("Source", _source, _sourceVar, typeof(Rigidbody2D));
            PropertyField("Property", _property, _properties);

            switch ((GetRigidbody2DProperty.Property) _property.enumValueIndex)
            {
                case GetRigidbody2DProperty.Property.angularDrag:
                    OutputField(DataType.Float);
                    break;

                case GetRigidbody2DProperty.Property.angularVelocity:
                    OutputField(DataType.Float);
                    break;

                case GetRigidbody2DProperty.Property.centerOfMass:
                    OutputField(typeof(Vector2));
                    break;

                case GetRigidbody2DProperty.Property.collisionDetectionMode:
                    OutputField(typeof(CollisionDetectionMode2D));
                    break;

                case GetRigidbody2DProperty.Property.constraints:
                    OutputField(typeof(RigidbodyConstraints2D));
                    break;

                case GetRigidbody2DProperty.Property.drag:
                    OutputField(DataType.Float);
                    break;

                case GetRigidbody2DProperty.Property.freezeRotation:
                    OutputField(DataType.Boolean);
                    break;

                case GetRigidbody2DProperty.Property.gravityScale:
                    OutputField(DataType.Float);
                    break;

                case GetRigidbody2DProperty.Property.inertia:
                    OutputField(DataType.Float);
                    break;

                case GetRigidbody2DProperty.Property.interpolation:
                    OutputField(typeof(RigidbodyInterpolation2D));
                    break;

                case GetRigidbody2DProperty.Property.isKinematic:
                    OutputField(DataType.Boolean);
                    break;

                case GetRigidbody2DProperty.Property.mass:
                    OutputField(DataType.Float);
                    break;

                case GetRigidbody2DProperty.Property.position:
                    OutputField(typeof(Vector2));
                    break;

                case GetRigidbody2DProperty.Property.rotation:
                    OutputField(DataType.Float);
                    break;

                case GetRigidbody2DProperty.Property.simulated:
                    OutputField(DataType.Boolean);
                    break;

                case GetRigidbody2DProperty.Property.sleepMode:
                    OutputField(typeof(RigidbodySleepMode2D));
                    break;

                case GetRigidbody2DProperty.Property.velocity:
                    OutputField(typeof(Vector2));
                    break;

                case GetRigidbody2DProperty.Property.worldCenterOfMass:
                    OutputField(typeof(Vector2));
                    break;
            }
        }
    }
}
