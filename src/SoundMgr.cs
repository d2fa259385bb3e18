/*
 * Keeps one lazily made instance; PlayClip reuses the object's AudioSource or adds one, then plays
 * once the clip PoolMgr loads from "Sound/" plus the name.
 */
using UnityEngine;

/// <summary>
/// Plays the clips under Resources/Sound.
/// </summary>
public class SoundMgr {
	private static SoundMgr _instance;

	public static SoundMgr instance {
		get {
			if (_instance == null) {
				_instance = new SoundMgr();
			}
			return _instance;
		}
	}

	public void PlayClip(GameObject go, string clip) {
		AudioSource source = go.GetComponent<AudioSource>() ?? go.AddComponent<AudioSource>();
		source.PlayOneShot(PoolMgr.instance.Load<AudioClip>("Sound/" + clip));
	}
}
