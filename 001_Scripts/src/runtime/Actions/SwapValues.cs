/*
 * Exchanges the stored values of two Variables of the same type. Each side is first replaced by
 * its indirection when it is indirect. The call ends without change if either side is null,
 * resolves to null or is read-only. For each data type the switch saves the first value in a
 * temporary, copies the second into the first, then writes the temporary into the second.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Swaps the values of the specified Variables.")]
    [Help("es",
        "Intercambia el valor de las Variables especificadas.")]
    public sealed class SwapValues : Action
    {
        [SerializeField] Variable _variable1;

        [SerializeField] Variable _variable2;

        public Variable variable1
        {
            get
            {
                return _variable1;
            }
        }

        public Variable variable2
        {
            get
            {
                return _variable2;
            }
        }

        protected override void OnExecute()
        {
            Execute(variable1, variable2);
        }

        /// <summary>
        /// Every check returns before the switch writes anything, so a failed check never leaves
        /// one variable changed and the other untouched.
        /// </summary>
        public static void Execute(Variable variable1, Variable variable2)
        {
            if (variable1 == null)
                return;

            if (variable2 == null)
                return;

            // An indirect variable is swapped through the variable it refers to, so the read-only
            // check applies to that target and not to the referring variable.
            Variable v0 = variable1.isIndirect ? variable1.indirection : variable1;

            if (v0 == null || v0.isReadOnly)
                return;

            Variable v1 = variable2.isIndirect ? variable2.indirection : variable2;

            if (v1 == null || v1.isReadOnly)
                return;

            // If the two types differ, the call ends with both variables unchanged.
            if (v0.type != v1.type)
                return;

            // Each case declares a differently named temporary because, in C#, locals declared in
            // any switch section share the scope of the whole switch block. Data types without a
            // case leave both variables untouched.
            switch (v0.dataType)
            {
                case DataType.String:
                    // The temporary is needed because the next line overwrites v0 before v1 is
                    // written. Example: "a" and "b" become "b" and "a".
                    string s0 = v0.stringValue;
                    v0.stringValue = v1.stringValue;
                    v1.stringValue = s0;
                    break;

                case DataType.Tag:
                    string s1 = v0.tagValue;
                    v0.tagValue = v1.tagValue;
                    v1.tagValue = s1;
                    break;

                case DataType.Integer:
                    int i0 = v0.intValue;
                    v0.intValue = v1.intValue;
                    v1.intValue = i0;
                    break;

                case DataType.Layer:
                    int i1 = v0.layerValue;
                    v0.layerValue = v1.intValue;
                    v1.layerValue = i1;
                    break;

                case DataType.Float:
                    float p0 = v0.floatValue;
                    v0.floatValue = v1.floatValue;
                    v1.floatValue = p0;
                    break;

                case DataType.Boolean:
                    bool b0 = v0.boolValue;
                    v0.boolValue = v1.boolValue;
                    v1.boolValue = b0;
                    break;

                case DataType.Toggle:
                    bool b1 = v0.toggleValue;
                    v0.toggleValue = v1.boolValue;
                    v1.toggleValue = b1;
                    break;

                case DataType.Vector2:
                    Vector2 v2 = v0.vector2Value;

                    v0.vector2Value = v1.vector2Value;
                    v1.vector2Value = v2;
                    break;

                case DataType.Vector3:
                    Vector3 v3 = v0.vector3Value;

                    v0.vector3Value = v1.vector3Value;
                    v1.vector3Value = v3;
                    break;

                case DataType.Rect:
                    Rect r0 = v0.rectValue;

                    v0.rectValue = v1.rectValue;
                    v1.rectValue = r0;
                    break;

                case DataType.Color:
                    Color c0 = v0.colorValue;

                    v0.colorValue = v1.colorValue;
                    v1.colorValue = c0;
                    break;

                // The two variables exchange their object references; the objects themselves are
                // not modified.
                case DataType.Object:
                    UnityEngine.Object o0 = v0.objectValue;

                    v0.objectValue = v1.objectValue;
                    v1.objectValue = o0;
                    break;

                case DataType.Enum:
                    System.Enum e0 = v0.enumValue;

                    v0.enumValue = v1.enumValue;
                    v1.enumValue = e0;
                    break;

                case DataType.AnimationCurve:
                    AnimationCurve a0 = v0.animationCurveValue;

                    v0.animationCurveValue = v1.animationCurveValue;
                    v1.animationCurveValue = a0;
                    break;

                case DataType.Bounds:
                    Bounds b2 = v0.boundsValue;

                    v0.boundsValue = v1.boundsValue;
                    v1.boundsValue = b2;
                    break;

                case DataType.Quaternion:
                    Quaternion q0 = v0.quaternionValue;

                    v0.quaternionValue = v1.quaternionValue;
                    v1.quaternionValue = q0;
                    break;

                case DataType.Vector4:
                    Vector4 v4 = v0.vector4Value;

                    v0.vector4Value = v1.vector4Value;
                    v1.vector4Value = v4;
                    break;
            }
        }
    }
}
