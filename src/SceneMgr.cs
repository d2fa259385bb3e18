using UnityEngine;

/// <summary>
/// Switches between the scenes; a scene is the object of the component named as its type.
/// </summary>
public class SceneMgr {
	private static SceneMgr _instance;
	public SceneBase curScene;

	public static SceneMgr instance {
		get {
			if (_instance == null) {
				_instance = new SceneMgr();
			}
			return _instance;
		}
	}

	public void SwitchScene(SceneType type, params object[] args) {
		if (curScene != null) {
			Object.Destroy(curScene.gameObject);
		}
		Log.Debug("switch scene " + type);
		curScene = new GameObject(type.ToString()).AddComponent(System.Type.GetType(type.ToString())) as SceneBase;
		curScene.OnInit(args);
		curScene.OnShowing();
	}
}
