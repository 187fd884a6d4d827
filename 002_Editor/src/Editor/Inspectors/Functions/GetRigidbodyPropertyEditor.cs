using UnityEditor;
using UnityEngine;

namespace PelreLia
{
    [CustomEditor(typeof(GetRigidbodyProperty), true)]
    internal sealed class GetRigidbodyPropertyEditor : FunctionEditor
    {
        private static string[] _properties =
            EnumUtils.EnumToStringArray(typeof(GetRigidbodyProperty.Property), false);

        private static EditorMessage PROPERTY_OBSOLETE =
            EditorMessage.Warning("Property is obsolete.");

        private SerializedProperty _source;
        private SerializedProperty _sourceVar;
        private SerializedProperty _property;

        protected override void OnActionGUI()
        {
            PropertyField("Source", _source, _sourceVar, typeof(Rigidbody));
            PropertyField("Property", _property, _properties);

            switch ((GetRigidbodyProperty.Property) _property.enumValueIndex)
            {
                case GetRigidbodyProperty.Property.angularDrag:
                case GetRigidbodyProperty.Property.drag:
                case GetRigidbodyProperty.Property.mass:
                case GetRigidbodyProperty.Property.maxAngularVelocity:
                    OutputField(typeof(float));
                    break;

                case GetRigidbodyProperty.Property.detectCollisions:
                case GetRigidbodyProperty.Property.freezeRotation:
                case GetRigidbodyProperty.Property.isKinematic:
                case GetRigidbodyProperty.Property.isSleeping:
                case GetRigidbodyProperty.Property.useGravity:
                    OutputField(typeof(bool));
                    break;

                case GetRigidbodyProperty.Property.useConeFriction:
                    break;

                case GetRigidbodyProperty.Property.angularVelocity:
                case GetRigidbodyProperty.Property.centerOfMass:
                case GetRigidbodyProperty.Property.inertiaTensor:
                case GetRigidbodyProperty.Property.inertiaTensorRotation:
                case GetRigidbodyProperty.Property.position:
                case GetRigidbodyProperty.Property.rotation:
                case GetRigidbodyProperty.Property.velocity:
                case GetRigidbodyProperty.Property.worldCenterOfMass:
                    OutputField(typeof(Vector3));
                    break;

                case GetRigidbodyProperty.Property.constraints:
                    OutputField(typeof(RigidbodyConstraints));
                    break;

                case GetRigidbodyProperty.Property.collisionDetectionMode:
                    OutputField(typeof(CollisionDetectionMode));
                    break;

                case GetRigidbodyProperty.Property.interpolation:
                    OutputField(typeof(RigidbodyInterpolation));
                    break;

                case GetRigidbodyProperty.Property.solverIterationCount:
                    OutputField(typeof(int));
                    break;
            }
        }

        protected override void OnActionValidate()
        {
            GetRigidbodyProperty.Property property =
                (GetRigidbodyProperty.Property) _property.enumValueIndex;

            switch (property)
            {
                case GetRigidbodyProperty.Property.useConeFriction:
                    AddMessage(PROPERTY_OBSOLETE);
                    break;
            }
        }
    }
}
