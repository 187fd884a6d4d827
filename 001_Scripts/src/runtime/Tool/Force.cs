/*
 * Draws an editor gizmo arrow for a force given by a magnitude and a direction, each optionally
 * read from a Variable. The stored direction is local and is turned into world space by this
 * object's transform. DrawGizmos picks full or dimmed color and calls Draw. Draw builds the arrow
 * from the object's position, shifts it by the anchor, draws a shaft and a cone head, then calls
 * DrawPickableArea to add an invisible sphere for picking. Scale shortens or lengthens only the
 * drawn arrow, not the magnitude.
 */
using UnityEngine;

namespace PelreLia
{
  /// <summary>
  /// Visual representation of a force to work with the Physics engine.
  /// </summary>
  [Help("en", "Visual representation of a force to work with the Physics engine.")]
  [Help("es", "Representación visual de una fuerza para trabajar con el motor de Física.")]
  [AddComponentMenu("")]
  public sealed class Force : ToolBlock, IDrawable
  {
    [SerializeField] private float _magnitude = 1;
    [SerializeField] private Variable _magnitudeVar;
    /// <summary>
    /// Stored in local space; the direction getter converts it to world space on each read.
    /// </summary>
    [SerializeField] private Vector3 _direction = new Vector3(0, 0, 1);
    [SerializeField] private Variable _directionVar;
    [SerializeField] private Color _color = Color.cyan;
    /// <summary>
    /// Divides the drawn length: magnitude 10 with scale 5 draws an arrow 2 units long.
    /// </summary>
    [SerializeField] private float _scale = 1;
    [SerializeField] private ForceAnchor _anchor;

    public enum ForceAnchor
    {
      Start,
      Middle,
      End
    }

    public float magnitude
    {
      get { return _magnitudeVar.GetValue(_magnitude); }
      set
      {
        // Assigning detaches the Variable link, so the value given here is what GetValue receives
        // as its default afterwards.
        _magnitudeVar = null;
        _magnitude = value;
      }
    }
    public Vector3 direction
    {
      // Rotating this object rotates the returned direction, since the stored vector is local.
      get { return transform.TransformDirection(_directionVar.GetValue(_direction)); }
      set
      {
        _directionVar = null;
        _direction = value;
      }
    }
    public Color color
    {
      get { return _color; }
      set { _color = value; }
    }
    public float scale { get { return _scale; } }
    public ForceAnchor anchor { get { return _anchor; } }

    /// <summary>
    /// Multiplying a color by this keeps RGB and scales alpha to 30%, e.g. cyan with alpha 1
    /// becomes alpha 0.3.
    /// </summary>
    private static Color _dimmer = new Color(1, 1, 1, 0.3f);

    public void DrawGizmos(bool selected)
    {
      Draw(selected ? _color : _color * _dimmer);
    }

    public void Draw(Color color)
    {
      // Nothing is drawn for a fully transparent color or a zero direction; a zero vector would
      // give LookRotation no orientation.
      if (color.a == 0) return;
      if (direction == Vector3.zero) return;

      Quaternion orientation = Quaternion.LookRotation(direction);
      Vector3 start = transform.position;
      // Direction length is dropped by normalizing: direction (0,0,2), magnitude 3, scale 1 puts
      // end 3 units ahead along +z.
      Vector3 end = start + direction.normalized * magnitude / scale;
      Vector3 move = Vector3.zero;

      // Start keeps the arrow beginning at the object; Middle moves it back by half so the object
      // sits at its center; End moves it back fully so the tip touches the object.
      switch (anchor)
      {
        case ForceAnchor.Middle:
          move = (end - start) / 2;
          break;
        case ForceAnchor.End:
          move = end - start;
          break;
      }

      start -= move;
      end -= move;

      // Sizing from the handle size at the tip keeps the head a steady size on screen.
      float size = GizmosUtils.GetHandleSize(end);

      Gizmos.color = color;
      // The shaft stops 0.23 handle sizes short of the tip, where the cone head takes over.
      Gizmos.DrawLine(start, end - direction.normalized * size * 0.23f);

      // end handle
      GizmosUtils.SetHandlesColor(color);
      GizmosUtils.DrawConeCap(0, end - direction.normalized * size * 0.13f, orientation, size * 0.23f);

      // picking
      DrawPickableArea();
    }

    private void DrawPickableArea()
    {
      if (direction == Vector3.zero) return;

      Vector3 start = Vector3.zero;
      Vector3 end = transform.TransformDirection(direction / scale);
      Vector3 move = Vector3.zero;

      switch (anchor)
      {
        case ForceAnchor.Middle:
          move = (end - start) / 2;
          break;
        case ForceAnchor.End:
          move = end - start;
          break;
      }

      start -= move;
      end -= move;

      float size = GizmosUtils.GetHandleSize(transform.position);

      // The gizmo matrix is saved and restored so later gizmo drawing is not left in this object's
      // local space.
      Matrix4x4 originalMatrix = Gizmos.matrix;
      Gizmos.matrix = transform.localToWorldMatrix;
      // Clear color makes the sphere invisible while still giving a surface to click on.
      Gizmos.color = Color.clear;
      Gizmos.DrawSphere(end, size * 0.26f);
      Gizmos.matrix = originalMatrix;
    }
  }
}
