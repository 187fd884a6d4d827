/*
 * Edits one part of a Bounds value held in a Variable and stores the result back. OnExecute copies
 * _variable.boundsValue into a local. A switch on _property then changes either a whole Vector3
 * member (center, extents, max, min or size) from vector3Value, or a single axis of one from
 * value. Finally SetValue writes the altered copy back to the Variable. Because Bounds is a
 * struct, that final write is what makes the change visible; edits to the local alone would be
 * lost.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("es", "Modifica una de las propiedades del Bounds guardado en la Variable especificada.")]
    [Help("en", "Sets the value of a property of the Bounds stored in the specified Variable.")]
    public sealed class SetBoundsProperty : Action
    {
        [SerializeField] private Variable _variable;
        [SerializeField] private BoundsProperty _property;
        /// <summary>
        /// _value feeds the single-axis cases and _vector3Value the whole-vector cases. Both are
        /// read only through the value and vector3Value properties, which pass them to
        /// _valueVar.GetValue.
        /// </summary>
        [SerializeField] private float _value;
        [SerializeField] private Variable _valueVar;
        [SerializeField] private Vector3 _vector3Value;

        /// <summary>
        /// Each read calls _valueVar.GetValue again. Any one switch case reads just one of these
        /// two properties, once.
        /// </summary>
        public float value { get { return _valueVar.GetValue(_value); } }
        public Vector3 vector3Value { get { return _valueVar.GetValue(_vector3Value); } }

        protected override void OnExecute()
        {
            // With no Variable there is nothing to read or write back, so execution stops before
            // any Bounds is built.
            if (_variable == null) return;

            // This is a struct copy, so changes below touch only m_bounds until SetValue stores
            // it.
            Bounds m_bounds = _variable.boundsValue;
            switch (_property)
            {
                case BoundsProperty.Center: m_bounds.center = vector3Value; break;
                // The single-axis cases copy the Vector3 out, change one component and assign it
                // back. C# does not allow modifying a component of a struct returned by a property
                // in place.
                case BoundsProperty.Center_X:
                {
                    Vector3 m_vector = m_bounds.center;
                    m_vector.x = value;
                    m_bounds.center = m_vector;
                    break;
                }
                case BoundsProperty.Center_Y:
                {
                    Vector3 m_vector = m_bounds.center;
                    m_vector.y = value;
                    m_bounds.center = m_vector;
                    break;
                }
                case BoundsProperty.Center_Z:
                {
                    Vector3 m_vector = m_bounds.center;
                    m_vector.z = value;
                    m_bounds.center = m_vector;
                    break;
                }
                // Setting extents keeps the center, so the box grows or shrinks around the same
                // point.
                case BoundsProperty.Extents: m_bounds.extents = vector3Value; break;
                case BoundsProperty.Extents_X:
                {
                    Vector3 m_vector = m_bounds.extents;
                    m_vector.x = value;
                    m_bounds.extents = m_vector;
                    break;
                }
                case BoundsProperty.Extents_Y:
                {
                    Vector3 m_vector = m_bounds.extents;
                    m_vector.y = value;
                    m_bounds.extents = m_vector;
                    break;
                }
                case BoundsProperty.Extents_Z:
                {
                    Vector3 m_vector = m_bounds.extents;
                    m_vector.z = value;
                    m_bounds.extents = m_vector;
                    break;
                }
                // Setting max keeps min fixed and recomputes center and extents. With min.x 1 and
                // max.x 3, Max_X = 5 gives center.x 3 and extents.x 2.
                case BoundsProperty.Max: m_bounds.max = vector3Value; break;
                case BoundsProperty.Max_X:
                {
                    Vector3 m_vector = m_bounds.max;
                    m_vector.x = value;
                    m_bounds.max = m_vector;
                    break;
                }
                case BoundsProperty.Max_Y:
                {
                    Vector3 m_vector = m_bounds.max;
                    m_vector.y = value;
                    m_bounds.max = m_vector;
                    break;
                }
                case BoundsProperty.Max_Z:
                {
                    Vector3 m_vector = m_bounds.max;
                    m_vector.z = value;
                    m_bounds.max = m_vector;
                    break;
                }
                // Setting min keeps max fixed. With min.x 1 and max.x 5, Min_X = 3 gives center.x
                // 4 and extents.x 1.
                case BoundsProperty.Min: m_bounds.min = vector3Value; break;
                case BoundsProperty.Min_X:
                {
                    Vector3 m_vector = m_bounds.min;
                    m_vector.x = value;
                    m_bounds.min = m_vector;
                    break;
                }
                case BoundsProperty.Min_Y:
                {
                    Vector3 m_vector = m_bounds.min;
                    m_vector.y = value;
                    m_bounds.min = m_vector;
                    break;
                }
                case BoundsProperty.Min_Z:
                {
                    Vector3 m_vector = m_bounds.min;
                    m_vector.z = value;
                    m_bounds.min = m_vector;
                    break;
                }
                // Setting size sets extents to half of it around the existing center. Size_X = 4
                // makes extents.x 2, so the box spans from center.x - 2 to center.x + 2.
                case BoundsProperty.Size: m_bounds.size = vector3Value; break;
                case BoundsProperty.Size_X:
                {
                    Vector3 m_vector = m_bounds.size;
                    m_vector.x = value;
                    m_bounds.size = m_vector;
                    break;
                }
                case BoundsProperty.Size_Y:
                {
                    Vector3 m_vector = m_bounds.size;
                    m_vector.y = value;
                    m_bounds.size = m_vector;
                    break;
                }
                case BoundsProperty.Size_Z:
                {
                    Vector3 m_vector = m_bounds.size;
                    m_vector.z = value;
                    m_bounds.size = m_vector;
                    break;
                }
            }

            // Runs after whichever case was taken, storing the edited copy back into the Variable.
            _variable.SetValue(m_bounds);
        }
    }
}
