// Stand-in for Unity's UnityEditor.PrefabUtility and the prefab stage (Unity is not on these machines): scene objects are
// plain (not a prefab, no instance). A prefab asset is a GameObject hierarchy registered in the AssetDatabase, made by
// SaveAsPrefabAsset or marked by the stand-in-only RegisterPrefab; it stays out of the game (in no scene, never active in
// the hierarchy, its activeSelf the state it was saved with). InstantiatePrefab makes a connected instance, whose
// objects map to their source objects.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityEditor
{
	public enum PrefabAssetType { NotAPrefab = 0, Regular = 1, Model = 2, Variant = 3, MissingAsset = 4 }

	public enum PrefabInstanceStatus { NotAPrefab = 0, Connected = 1, Disconnected = 2, MissingAsset = 3 }

	public sealed class PrefabUtility
	{
		// Asset roots; instance object -> source object in the asset
		static readonly HashSet<GameObject> s_assets = new HashSet<GameObject>();
		static readonly Dictionary<Object, Object> s_sources = new Dictionary<Object, Object>();
		static readonly HashSet<GameObject> s_instanceRoots = new HashSet<GameObject>();

		internal static void Clear() { s_assets.Clear(); s_sources.Clear(); s_instanceRoots.Clear(); }

		internal static bool IsAsset(GameObject go) { return go != null && s_assets.Contains(go.transform.root.gameObject); }

		static GameObject GameObjectOf(Object o) { return o as GameObject ?? (o as Component)?.gameObject; }

		// Stand-in only: marks a GameObject hierarchy as a prefab asset at a path ("Assets/X.prefab")
		public static void RegisterPrefab(GameObject root, string path)
		{
			MakeAsset(root);
			AssetDatabase.Register(root, path);
		}

		static void MakeAsset(GameObject root)
		{
			s_assets.Add(root);
			root._asset = true;
			root.MoveToScene(default(UnityEngine.SceneManagement.Scene));
		}

		// A copy made inactive, so that nothing in it wakes, then given the source's active state as an asset
		internal static GameObject CopyAsset(GameObject source)
		{
			bool active = source.activeSelf;
			source.SetActiveSilently(false);
			GameObject copy = Object.Instantiate(source);
			source.SetActiveSilently(active);
			copy.SetActiveSilently(active);
			MakeAsset(copy);
			return copy;
		}

		public static GameObject SaveAsPrefabAsset(GameObject instanceRoot, string assetPath)
		{
			bool success;
			return SaveAsPrefabAsset(instanceRoot, assetPath, out success);
		}

		public static GameObject SaveAsPrefabAsset(GameObject instanceRoot, string assetPath, out bool success)
		{
			success = false;
			if (instanceRoot == null || !assetPath.EndsWith(".prefab")) return null;
			GameObject existing = AssetDatabase.LoadAssetAtPath<GameObject>(assetPath);
			if (existing != null) { AssetDatabase.DeleteAsset(assetPath); s_assets.Remove(existing); }
			GameObject asset = CopyAsset(instanceRoot);
			asset.name = System.IO.Path.GetFileNameWithoutExtension(assetPath);
			AssetDatabase.CreateAsset(asset, assetPath);
			success = true;
			return asset;
		}

		public static Object InstantiatePrefab(Object assetComponentOrGameObject) { return InstantiatePrefab(assetComponentOrGameObject, null); }

		public static Object InstantiatePrefab(Object assetComponentOrGameObject, Transform parent)
		{
			GameObject asset = GameObjectOf(assetComponentOrGameObject);
			if (!IsAsset(asset)) return null;
			asset = asset.transform.root.gameObject;
			GameObject instance = Object.Instantiate(asset, parent);
			instance.name = asset.name;
			Map(asset, instance);
			s_instanceRoots.Add(instance);
			if (assetComponentOrGameObject is Component) return instance.GetComponent(assetComponentOrGameObject.GetType());
			return instance;
		}

		static void Map(GameObject source, GameObject copy)
		{
			s_sources[copy] = source;
			Component[] a = source.GetComponents<Component>(), b = copy.GetComponents<Component>();
			for (int i = 0; i < a.Length && i < b.Length; i++) s_sources[b[i]] = a[i];
			for (int i = 0; i < source.transform.childCount && i < copy.transform.childCount; i++)
				Map(source.transform.GetChild(i).gameObject, copy.transform.GetChild(i).gameObject);
		}

		public static T GetCorrespondingObjectFromSource<T>(T componentOrGameObject) where T : Object
		{
			Object source;
			return componentOrGameObject != null && s_sources.TryGetValue(componentOrGameObject, out source) && source ? (T)source : null;
		}

		public static GameObject GetOutermostPrefabInstanceRoot(Object componentOrGameObject)
		{
			GameObject go = GameObjectOf(componentOrGameObject);
			GameObject outermost = null;
			for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
				if (s_instanceRoots.Contains(t.gameObject)) outermost = t.gameObject;
			return outermost;
		}

		public static PrefabInstanceStatus GetPrefabInstanceStatus(Object componentOrGameObject)
		{
			GameObject root = GetOutermostPrefabInstanceRoot(componentOrGameObject);
			if (root == null) return PrefabInstanceStatus.NotAPrefab;
			Object source;
			return s_sources.TryGetValue(root, out source) && source ? PrefabInstanceStatus.Connected : PrefabInstanceStatus.MissingAsset;
		}

		public static PrefabAssetType GetPrefabAssetType(Object componentOrGameObject)
		{
			GameObject go = GameObjectOf(componentOrGameObject);
			if (go == null) return PrefabAssetType.NotAPrefab;
			if (IsAsset(go)) return PrefabAssetType.Regular;
			switch (GetPrefabInstanceStatus(go)) {
				case PrefabInstanceStatus.Connected: return PrefabAssetType.Regular;
				case PrefabInstanceStatus.MissingAsset: return PrefabAssetType.MissingAsset;
				default: return PrefabAssetType.NotAPrefab;
			}
		}

		// Overrides of an instance are kept on the instance itself: nothing more to record
		public static void RecordPrefabInstancePropertyModifications(Object targetObject) {}
	}
}

namespace UnityEditor.Experimental.SceneManagement
{
	// The stand-in has no prefab mode: no prefab stage is open
	public class PrefabStage
	{
		public string prefabAssetPath { get; internal set; }
	}

	public static class PrefabStageUtility
	{
		public static PrefabStage GetPrefabStage(GameObject gameObject) { return null; }
	}
}
