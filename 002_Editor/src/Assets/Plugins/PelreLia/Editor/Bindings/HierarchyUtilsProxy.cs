/*
 * Supplies the editor implementation behind HierarchyUtils.proxy, registered once when the editor
 * loads, answering selection questions through the editor Selection API. It also offers a static
 * helper that creates game objects hidden from the hierarchy and inspector, optionally parented
 * under another object.
 */
using UnityEditor;
using UnityEngine;

namespace PelreLia {
    internal sealed class HierarchyUtilsProxy : IHierarchyUtilsProxy {
        #region Consts and readonly fields

        /// <summary>
        /// Fallback name for CreateHiddenGameObject when the given name is null.
        /// </summary>
        private static string _defaultName = "Hidden";

        #endregion

        #region Private methods

        [InitializeOnLoadMethod]
        static void SetProxy() {
            if (HierarchyUtils.proxy == null) {
                HierarchyUtils.proxy = new HierarchyUtilsProxy();
            }
        }

        public bool SelectionContains(GameObject go) {
            return Selection.Contains(go);
        }

        public bool SelectionContainsParentOf(GameObject go) {
            // Starts at the parent, so go itself being selected does not count; returns true on
            // the first selected ancestor.
            var p = go.GetParent();
            while (p != null) {
                if (Selection.Contains(p)) {
                    return true;
                }
                p = p.GetParent();
            }
            return false;
        }

        public static GameObject CreateHiddenGameObject(string name, GameObject parent = null) {
            var flags = HideFlags.HideInHierarchy | HideFlags.HideInInspector;
            GameObject go;
            go = EditorUtility.CreateGameObjectWithHideFlags(name ?? _defaultName, flags);
            // A null parent leaves the new object at the scene root.
            if (parent != null && go != null) {
                go.GetComponent<Transform>().parent = parent.GetComponent<Transform>();
            }
            return go;
        }

        #endregion
    }
}
