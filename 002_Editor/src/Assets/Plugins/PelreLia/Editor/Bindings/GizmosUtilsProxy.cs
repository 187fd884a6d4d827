/*
 * Supplies the editor implementation behind GizmosUtils.proxy, registered once when the editor
 * loads, wrapping Handles, HandleUtility and Gizmos drawing for scene-view gizmos. Screen-space
 * helpers convert between world points and GUI points: CalculateBoundsFrame projects a world box
 * to a GUI rectangle, and DrawRect projects such a rectangle back onto the camera's near plane, so
 * DrawBoundsFrame chains the two. Labels and frames read the current scene camera through a shared
 * Handles instance, and GizmosUtils-style calls mutate global Gizmos and Handles colors that
 * callers set beforehand.
 */
using UnityEditor;
using UnityEngine;

namespace PelreLia {
    internal sealed class GizmosUtilsProxy : IGizmosUtilsProxy {
        #region Static fields

        /// <summary>
        /// Used only to read currentCamera, the camera of the scene view now being drawn.
        /// </summary>
        private static Handles _handles = new Handles();
        /// <summary>
        /// One style shared by every label; DrawLabel overwrites its text color on each call.
        /// </summary>
        private static GUIStyle _labelStyle = new GUIStyle();

        #endregion

        #region Private methods

        [InitializeOnLoadMethod]
        static void SetProxy() {
            if (GizmosUtils.proxy == null) {
                GizmosUtils.proxy = new GizmosUtilsProxy();
            }
        }

        public float GetHandleSize(Vector3 position) {
            return HandleUtility.GetHandleSize(position);
        }

        public void SetHandlesColor(Color color) {
            Handles.color = color;
        }

        public void DrawLine(Vector3 p1, Vector3 p2, bool dotted = false) {
            if (!dotted) {
                Handles.DrawLine(p1, p2);
            } else {
                // The 3 is the dash size in screen space, so dashes keep their length at any zoom.
                Handles.DrawDottedLine(p1, p2, 3f);
            }
        }

        public void ArrowCap(int controlID, Vector3 position, Quaternion rotation, float size) {
            // Passing EventType.Repaint makes each cap only draw, with no hit-testing or control
            // registration for controlID.
            Handles.ArrowHandleCap(controlID, position, rotation, size, EventType.Repaint);
        }

        public void ConeCap(int controlID, Vector3 position, Quaternion rotation, float size) {
            Handles.ConeHandleCap(controlID, position, rotation, size, EventType.Repaint);
        }
        public void SphereCap(int controlID, Vector3 position, Quaternion rotation, float size) {
            Handles.SphereHandleCap(controlID, position, rotation, size, EventType.Repaint);
        }

        /// <summary>
        /// Draws an invisible sphere that still gives the point a pickable gizmo area; its radius
        /// is at least the handle size, e.g. radius 0.2 with handle size 0.5 gives a 0.5 sphere.
        /// Gizmos.color is restored afterwards.
        /// </summary>
        public void DrawSelectableAreaForPointAt(Vector3 position, float radius) {
            Color oldColor = Gizmos.color;
            Gizmos.color = Color.clear;
            var handleSize = GetHandleSize(position);
            Gizmos.DrawSphere(position, handleSize < radius ? radius : handleSize);
            Gizmos.color = oldColor;
        }

        /// <summary>
        /// Six world-aligned segments from the center, so each axis spans 2 * radius in total, in
        /// the current Gizmos color.
        /// </summary>
        public void Draw3DCrossHairs(Vector3 position, float radius) {
            Gizmos.DrawLine(position, position + new Vector3(radius, 0, 0));
            Gizmos.DrawLine(position, position + new Vector3(-radius, 0, 0));        
            Gizmos.DrawLine(position, position + new Vector3(0, radius, 0));
            Gizmos.DrawLine(position, position + new Vector3(0, -radius, 0));        
            Gizmos.DrawLine(position, position + new Vector3(0, 0, radius));
            Gizmos.DrawLine(position, position + new Vector3(0, 0, -radius));
        }

        public void DrawLabel(Vector3 position, string text, Color color, float offsetX = 0f, float offsetY = 0f) {
            var sceneView = _handles.currentCamera;
            // A z below the near clip distance means the point is behind the camera or too close
            // to it, where the projected label would be misplaced.
            if (sceneView.WorldToScreenPoint(position).z < sceneView.nearClipPlane) {
                return;
            }
            var rect = HandleUtility.WorldPointToSizedRect(position, new GUIContent(text), _labelStyle);
            // Centers the label horizontally on the point; a positive offsetX moves it left and a
            // positive offsetY moves it down, as GUI y grows downward.
            rect.x -= rect.width / 2f + offsetX;
            rect.y += offsetY;
            // GUI.Label needs this 2D GUI block to draw in scene-view screen coordinates.
            Handles.BeginGUI();
            _labelStyle.normal.textColor = color;
            GUI.Label(rect, text, _labelStyle);
            Handles.EndGUI();
        }

        public void DrawBounds(Bounds bounds, Color color) {
            // Fully transparent colors draw nothing; otherwise Gizmos.color is left set to color
            // after the call.
            if (color.a == 0) {
                return;
            }
            Gizmos.color = color;
            Gizmos.DrawWireCube(bounds.center, bounds.size);
        }

        public void DrawBoundsFrame(Bounds bounds, Color color) {
            if (color.a == 0) {
                return;
            }
            var rect = CalculateBoundsFrame(bounds);
            DrawRect(rect, color);
        }

        public Rect CalculateBoundsFrame(Bounds bounds) {
            var screenPoints = new Vector2[8];
            // Projects all eight corners of the box so the rectangle encloses it from any viewing
            // angle.
            screenPoints[0] = HandleUtility.WorldToGUIPoint(bounds.min);
            screenPoints[1] = HandleUtility.WorldToGUIPoint(new Vector3(bounds.min.x, bounds.min.y, bounds.max.z));
            screenPoints[2] = HandleUtility.WorldToGUIPoint(new Vector3(bounds.min.x, bounds.max.y, bounds.min.z));
            screenPoints[3] = HandleUtility.WorldToGUIPoint(new Vector3(bounds.max.x, bounds.min.y, bounds.min.z));
            screenPoints[4] = HandleUtility.WorldToGUIPoint(new Vector3(bounds.max.x, bounds.max.y, bounds.min.z));
            screenPoints[5] = HandleUtility.WorldToGUIPoint(new Vector3(bounds.max.x, bounds.min.y, bounds.max.z));
            screenPoints[6] = HandleUtility.WorldToGUIPoint(new Vector3(bounds.min.x, bounds.max.y, bounds.max.z));
            screenPoints[7] = HandleUtility.WorldToGUIPoint(bounds.max);
            var min = new Vector2(screenPoints[0].x, screenPoints[0].y);
            var max = new Vector2(screenPoints[7].x, screenPoints[7].y);
            // The loop rechecks corners 0 and 7 that seeded min and max, which leaves the result
            // unchanged.
            for (int i = 0; i < 8; i++) {
                min.x = Mathf.Min(min.x, screenPoints[i].x);
                min.y = Mathf.Min(min.y, screenPoints[i].y);
                max.x = Mathf.Max(max.x, screenPoints[i].x);
                max.y = Mathf.Max(max.y, screenPoints[i].y);
            }
            return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
        }

        public void DrawRect(Rect rect, Color color) {
            if (color.a == 0) {
                return;
            }
            Gizmos.color = color;
            var camera = _handles.currentCamera;
            var near = camera.nearClipPlane;
            var screenPoint = rect.position;
            // Each GUI corner becomes a world ray and a point at the near clip distance along it,
            // so the outline sits just in front of the scene.
            var p1 = HandleUtility.GUIPointToWorldRay(screenPoint).GetPoint(near);
            screenPoint = new Vector2(rect.x + rect.width, rect.y);
            var p2 = HandleUtility.GUIPointToWorldRay(screenPoint).GetPoint(near);
            screenPoint = new Vector2(rect.x + rect.width, rect.y + rect.height);
            var p3 = HandleUtility.GUIPointToWorldRay(screenPoint).GetPoint(near);
            screenPoint = new Vector2(rect.x, rect.y + rect.height);
            var p4 = HandleUtility.GUIPointToWorldRay(screenPoint).GetPoint(near);
            Gizmos.DrawLine(p1, p2);
            Gizmos.DrawLine(p2, p3);
            Gizmos.DrawLine(p3, p4);
            Gizmos.DrawLine(p4, p1);
        }

        public float RadiusHandle(Quaternion rotation, Vector3 position, float radius, bool handlesOnly = false) {
            return Handles.RadiusHandle(rotation, position, radius, handlesOnly);
        }

        public Camera GetSceneCamera() {
            return _handles.currentCamera;
        }

        public void DrawCircle(Vector3 center, Vector3 normal, float radius) {
            Handles.DrawWireDisc(center, normal, radius);
        }

        public void DrawSphere(Vector3 position, float radius) {
            // In orthographic views a sphere's outline is a disc facing the camera at its full
            // radius.
            if (Camera.current.orthographic) {
                var normal = Camera.current.transform.forward;
                Handles.DrawWireDisc(position, normal, radius);
            } else {
                // Brings the camera position into Handles space so it matches position when
                // Handles.matrix is not identity.
                var m = Matrix4x4.Inverse(Handles.matrix);
                var dir = position - m.MultiplyPoint(Camera.current.transform.position);
                var dist = dir.sqrMagnitude;
                var r2 = radius * radius;
                var d2 = r2 * r2 / dist;
                // dist is D² and d2 is R⁴/D², so test is R²/D², below 1 only when the camera is
                // outside the sphere; otherwise nothing is drawn.
                var test = d2 / r2;
                if (test < 1) {
                    var outerRadius = Mathf.Sqrt(r2 - d2);
                    // Draws the visible silhouette circle, moved R²/D toward the camera; e.g. R =
                    // 1, D = 2 gives radius sqrt(1 - 0.25) ≈ 0.866, center moved 0.5 toward the
                    // camera.
                    Handles.DrawWireDisc(position - r2 * dir / dist, dir, outerRadius);
                }
            }
        }

        #endregion
    }
}
