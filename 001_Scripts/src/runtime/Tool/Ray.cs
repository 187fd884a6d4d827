/*
 * Describes a ray by an origin and a direction, each of which can be given in several ways, and
 * turns them into a UnityEngine.Ray. Origin, direction and length can also be read from Variables.
 * The origin is either a transform's position or a world point. The direction comes from a target
 * transform or point, a local point or direction on the origin transform, a world direction, or a
 * screen or viewport point through the main camera. ToUnityRay pairs origin and direction, except
 * that with an orthographic main camera it uses the camera's own ray for screen and viewport
 * points. The Set methods switch the mode and store its value, and Draw shows the result as a
 * gizmo line.
 */
using UnityEngine;

namespace PelreLia
{
  /// <summary>
  /// Visual representation of a ray that can be used for raycasting.
  /// </summary>
  [Help("en", "Visual representation of a ray that can be used for raycasting.")]
  [Help("es", "Representación visual de un rayo que puede ser utilizado para raycasting.")]
  [AddComponentMenu("")]
  public sealed class Ray : ToolBlock, IDrawable
  {
    [SerializeField] private RayType _rayType;

    [SerializeField] private OriginType _originType;
    [SerializeField] private Transform _originTransform;
    [SerializeField] private Vector2 _originVector2;
    [SerializeField] private Vector3 _originVector3;
    [SerializeField] private Variable _originVar;

    /// <summary>
    /// The defaults, LocalPoint with a forward vector, make a transform origin point along its own
    /// forward axis.
    /// </summary>
    [SerializeField] private DirectionType _directionType = DirectionType.LocalPoint;
    [SerializeField] private Transform _directionTransform;
    [SerializeField] private Vector2 _directionVector2;
    [SerializeField] private Vector3 _directionVector3 = Vector3.forward;
    [SerializeField] private Variable _directionVar;

    /// <summary>
    /// Used only for drawing the gizmo line; the ray built by ToUnityRay carries no length.
    /// </summary>
    [SerializeField] private float _length = 10;
    [SerializeField] private Variable _lengthVar;

    [SerializeField] private Color _color = Color.red;

    public enum RayType
    {
      [DisplayAs("3D")]
      Ray3D,
      [DisplayAs("2D")]
      Ray2D
    }

    public enum OriginType
    {
      Transform,
      WorldPoint
    }

    public enum DirectionType
    {
      Transform,
      WorldPoint,
      LocalPoint,
      ScreenPoint,
      ViewportPoint,
      WorldDirection,
      LocalDirection
    }

    public RayType rayType { get { return _rayType; } }
    public Vector3 origin
    {
      get
      {
        Vector3 origin = Vector3.zero;

        // Origin is zero when the Transform mode resolves to no transform.
        switch (_originType)
        {
          case OriginType.Transform:
            // This local variable hides Component.transform, so inside the getter "transform"
            // means the origin transform, not this object's.
            Transform transform = _originVar.GetComponent<Transform>(_originTransform);
            if (transform != null)
            {
              origin = transform.position;
            }
            break;
          case OriginType.WorldPoint:
            origin = _originVar.GetValue(_originVector3);
            break;
        }

        return origin;
      }
    }
    public Vector3 direction
    {
      get
      {
        // Each case falls back to zero when a transform or the main camera it needs is missing.
        Vector3 direction = Vector3.zero;

        switch (_directionType)
        {
          case DirectionType.Transform:
            Transform transform = _directionVar.GetComponent<Transform>(_directionTransform);
            if (transform != null)
            {
              // A target at (0,0,5) and an origin at (0,0,1) give (0,0,1).
              direction = (transform.position - origin).normalized;
            }
            break;
          case DirectionType.WorldPoint:
            direction = (_directionVar.GetValue(_directionVector3) - origin).normalized;
            break;
          case DirectionType.LocalPoint:
            // LocalPoint and LocalDirection need a Transform origin; with a WorldPoint origin they
            // give zero.
            if (_originType == OriginType.Transform)
            {
              transform = _originVar.GetComponent<Transform>(_originTransform);
              if (transform != null)
              {
                // The point is read in the origin transform's local space, so (0,0,1) lies one
                // unit ahead of it.
                direction = (transform.TransformPoint(_directionVector3) - origin).normalized;
              }
            }
            break;
          case DirectionType.ScreenPoint:
            Camera sceneCamera = Camera.main;
            if (sceneCamera != null)
            {
              // Only the camera ray's direction is kept; it is paired with this ray's own origin
              // unless ToUnityRay takes the orthographic path.
              direction = sceneCamera.ScreenPointToRay(_directionVar.GetValue(_directionVector2)).direction;
            }
            break;
          case DirectionType.ViewportPoint:
            sceneCamera = Camera.main;
            if (sceneCamera != null)
            {
              direction = sceneCamera.ViewportPointToRay(_directionVar.GetValue(_directionVector2)).direction;
            }
            break;
          case DirectionType.WorldDirection:
            direction = _directionVar.GetValue(_directionVector3).normalized;
            break;
          case DirectionType.LocalDirection:
            if (_originType == OriginType.Transform)
            {
              transform = _originVar.GetComponent<Transform>(_originTransform);
              if (transform != null)
              {
                // This case returns directly, so the vector keeps its length after rotation into
                // world space.
                return transform.TransformDirection(_directionVector3);
              }
            }
            break;
        }

        return direction;
      }
    }
    public float length
    {
      get { return _lengthVar.GetValue(_length); }
      set
      {
        _lengthVar = null;
        _length = value;
      }
    }
    public Color color
    {
      get { return _color; }
      set { _color = value; }
    }

    protected override void OnReset()
    {
      // Defaults the origin to the main camera's transform when there is one.
      if (Camera.main != null)
      {
        _originTransform = Camera.main.transform;
      }
    }

    /// <summary>
    /// Multiplying a color by this keeps RGB and scales alpha to 30%.
    /// </summary>
    private static Color _dimmer = new Color(1, 1, 1, 0.3f);

    public void DrawGizmos(bool selected)
    {
      Draw(selected ? color : color * _dimmer);
    }

    private void Draw(Color color)
    {
      if (color.a == 0) return;
      // A zero direction, such as one from a missing transform, draws nothing.
      if (direction == Vector3.zero) return;

      UnityEngine.Ray unityRay = ToUnityRay();
      Vector3 start = unityRay.origin;
      // The line runs length units along the normalized direction from the resolved origin.
      Vector3 end = unityRay.origin + unityRay.direction.normalized * length;

      Gizmos.color = color;
      Gizmos.DrawLine(start, end);
    }

    public UnityEngine.Ray ToUnityRay()
    {
      Camera camera = Camera.main;
      // An orthographic camera gives parallel rays with different origins per point, so its ray
      // replaces this one's origin in these two modes.
      if (camera != null && camera.orthographic)
      {
        switch (_directionType)
        {
          case DirectionType.ScreenPoint:
            return camera.ScreenPointToRay(_directionVar.GetValue(_directionVector2));
          case DirectionType.ViewportPoint:
            return camera.ViewportPointToRay(_directionVar.GetValue(_directionVector2));
        }
      }

      // Origin and direction are each recomputed here, so they reflect current transforms and
      // Variables.
      return new UnityEngine.Ray(origin, direction);
    }

    public void SetOrigin(Transform transform)
    {
      _originType = OriginType.Transform;
      _originTransform = transform;
    }

    /// <summary>
    /// Clears the origin transform; _originVector2 keeps only the point's x and y.
    /// </summary>
    public void SetOrigin(Vector3 point)
    {
      _originType = OriginType.WorldPoint;
      _originTransform = null;
      _originVector3 = point;
      _originVector2 = point;
    }

    public Transform GetOriginAsTransform()
    {
      return _originTransform;
    }

    public Vector3 GetOriginAsWorldPoint()
    {
      return _originVector3;
    }

    /// <summary>
    /// Only the target transform changes; the stored vectors are kept.
    /// </summary>
    public void SetDirectionTransform(Transform transform)
    {
      _directionType = DirectionType.Transform;
      _directionTransform = transform;
    }

    /// <summary>
    /// Point and direction setters clear the target transform and write both vector fields, the 2D
    /// one taking x and y.
    /// </summary>
    public void SetDirectionWorldPoint(Vector3 point)
    {
      _directionType = DirectionType.WorldPoint;
      _directionTransform = null;
      _directionVector3 = point;
      _directionVector2 = point;
    }

    public void SetDirectionLocalPoint(Vector3 point)
    {
      _directionType = DirectionType.LocalPoint;
      _directionTransform = null;
      _directionVector3 = point;
      _directionVector2 = point;
    }

    /// <summary>
    /// Screen and viewport setters write only _directionVector2, which is what those modes read.
    /// </summary>
    public void SetDirectionScreenPoint(Vector2 point)
    {
      _directionType = DirectionType.ScreenPoint;
      _directionTransform = null;
      _directionVector2 = point;
    }

    public void SetDirectionViewportPoint(Vector2 point)
    {
      _directionType = DirectionType.ViewportPoint;
      _directionTransform = null;
      _directionVector2 = point;
    }

    public void SetDirectionWorldDirection(Vector3 direction)
    {
      _directionType = DirectionType.WorldDirection;
      _directionTransform = null;
      _directionVector3 = direction;
      _directionVector2 = direction;
    }

    public void SetDirectionLocalDirection(Vector3 direction)
    {
      _directionType = DirectionType.LocalDirection;
      _directionTransform = null;
      _directionVector3 = direction;
      _directionVector2 = direction;
    }
  }
}
