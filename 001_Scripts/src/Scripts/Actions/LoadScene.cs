/*
 * Loads a scene chosen by build index or by name. The load either replaces the open scenes or adds
 * to them, and runs either at once or in the background. The settings and their optional Variables
 * are read each time OnExecute runs.
 */
namespace PelreLia {

	using System;
    using UnityEngine;
	using UnityEngine.SceneManagement;

	[AddComponentMenu("")]
	[Help("en", "Loads the scene with the specified name or order number.")]
	[Help("es", "Carga la escena con el nombre o número de orden especificado.")]
	public sealed class LoadScene : Action {

		public enum Specifier {
			Index,
			Name
		}
		[SerializeField] private Specifier _specifier;
		[SerializeField] private int _scene;
		[SerializeField] private Variable _sceneVar;
		[SerializeField] private string _sceneName;
        [SerializeField] private Variable _sceneNameVar;
		[SerializeField] private bool _additive;
		[SerializeField] private bool _asynchronous;

		protected override void OnExecute() {
            // PlayerPrefs are written to disk before the scene changes.
            PlayerPrefs.Save();
			var mode = _additive ? LoadSceneMode.Additive : LoadSceneMode.Single;
			switch (_specifier) {
                case Specifier.Index: {
                        int scene = _sceneVar.GetValue(_scene);
                        // A negative index counts back from the end of the build list: with 5
                        // scenes, -1 loads index 4.
                        if (scene < 0) {
                            scene = SceneManager.sceneCountInBuildSettings + scene;
                        }
                        if (_asynchronous) {
                            // The returned AsyncOperation is not kept, so nothing here waits for
                            // the load or reports on it.
                            SceneManager.LoadSceneAsync(scene, mode);
                        }
                        else {
                            SceneManager.LoadScene(scene, mode);
                        }
						break;
					}
                case Specifier.Name: {
                        // Names get no such adjustment and are passed to SceneManager as they are.
                        string sceneName = _sceneNameVar.GetValue(_sceneName);
                        if (_asynchronous) {
                            SceneManager.LoadSceneAsync(sceneName, mode);
                        }
                        else {
                            SceneManager.LoadScene(sceneName, mode);
                        }
						break;
					}
			}
		}

		protected override void OnDelegate() {
			Skip();
		}
	}
}
