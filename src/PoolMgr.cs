using UnityEngine;

/// <summary>
/// Loads resources and creates the game objects of views.
/// </summary>
public class PoolMgr {
	private static PoolMgr _instance;

	public static PoolMgr instance {
		get {
			if (_instance == null) {
				_instance = new PoolMgr();
			}
			return _instance;
		}
	}

	public T Load<T>(string path) where T : Object {
		return Resources.Load<T>(path);
	}

	/// <summary>
	/// A new instance of the view at path, null when there is none. Nothing is pooled: the
	/// callers ask for a new instance (isPool false).
	/// </summary>
	public GameObject CreateGameObject(string path, bool isPool) {
		GameObject prefab = Load<GameObject>(path);
		if (prefab == null) {
			return null;
		}
		return Object.Instantiate(prefab);
	}
}
