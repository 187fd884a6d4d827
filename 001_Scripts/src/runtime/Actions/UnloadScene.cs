/*
 * Starts an asynchronous unload of a scene, chosen either by build index or by name. Each choice
 * is read from its Variable, with the matching serialized field as the fallback.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Unloads the scene with the specified name or order number.")]
    [Help("es",
        "Elimina (de la memoria) la escena con el nombre o número de orden especificado.")]
    public sealed class UnloadScene : Action
    {
        [SerializeField] Specifier _specifier;

        [SerializeField] int _scene;
        [SerializeField] Variable _sceneVar;
        [SerializeField] string _sceneName;
        [SerializeField] Variable _sceneNameVar;

        public enum Specifier
        {
            Index,
            Name,
        }

        protected override void OnExecute()
        {
            switch (_specifier)
            {
                case Specifier.Index:
                    int idx = VariableExt.GetValue(_sceneVar, _scene);

                    // A negative index counts back from the end of the build list. With 5 scenes
                    // in the build settings, -1 becomes 4 and -5 becomes 0.
                    if (idx < 0)
                        idx = SceneManager.sceneCountInBuildSettings + idx;

                    // The operation returned here is not kept, so the action does not wait for the
                    // unload to finish.
                    SceneManager.UnloadSceneAsync(idx);
                    break;

                case Specifier.Name:
                    string name = VariableExt.GetValue(_sceneNameVar, _sceneName);
                    SceneManager.UnloadSceneAsync(name);
                    break;
            }
        }

        /// <summary>
        /// When delegated, this action is skipped instead of run.
        /// </summary>
        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
