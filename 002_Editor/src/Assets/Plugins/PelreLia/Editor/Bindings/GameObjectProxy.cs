/*
 * Supplies the editor implementation behind GameObjectExt.proxy, installing itself once when the
 * editor loads unless another proxy is already set. Components are added through Undo so each
 * addition can be undone in the editor, and block creation also passes the new component to
 * BlockEditorUtils.HideBlock.
 */
using System;
using UnityEditor;
using UnityEngine;
using UnityObject = UnityEngine.Object;

namespace PelreLia {
    internal sealed class GameObjectProxy : IGameObjectProxy {
        #region Private methods

        [InitializeOnLoadMethod]
        static void SetProxy() {
            if (GameObjectExt.proxy == null) {
                GameObjectExt.proxy = new GameObjectProxy();
            }
        }

        public T AddComponent<T>(GameObject gameObject, bool onlyOnce) where T : Component {
            // With onlyOnce, an existing T is returned unchanged and no Undo entry is recorded;
            // otherwise a new T is always added, even if one already exists.
            if (onlyOnce) {
                var component = gameObject.GetComponent<T>();
                if (component != null) {
                    return component;
                }
            }
            return Undo.AddComponent<T>(gameObject);
        }

        public T CreateBlock<T>(GameObject gameObject) where T : Block {
            var component = Undo.AddComponent<T>(gameObject);
            BlockEditorUtils.HideBlock(component);
            return component;
        }

        public Block CreateBlock(GameObject gameObject, Type type) {
            // type must derive from Block: otherwise the as cast gives null.
            var component = Undo.AddComponent(gameObject, type) as Block;
            BlockEditorUtils.HideBlock(component);
            return component;
        }

        #endregion
    }
}
