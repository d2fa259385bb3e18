/*
 * Creates each tip type once, as a GameObject with the component whose class name equals the
 * TipsType name, and caches it by type; later shows reactivate it and run OnInit again with the
 * new args.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Shows the tips; a tip is kept when hidden and shown again with new arguments.
/// </summary>
public class TipsMgr {
	public enum TipsShowStyle {
		CenterScaleBigNomal
	}

	private static TipsMgr _instance;
	public Dictionary<TipsType, TipsBase> tips = new Dictionary<TipsType, TipsBase>();

	public static TipsMgr Instance {
		get {
			if (_instance == null) {
				_instance = new TipsMgr();
			}
			return _instance;
		}
	}

	public void ShowTips(TipsType type, params object[] args) {
		TipsBase tip;
		if (!tips.TryGetValue(type, out tip)) {
			tip = new GameObject(type.ToString()).AddComponent(System.Type.GetType(type.ToString())) as TipsBase;
			tips.Add(type, tip);
		}
		tip.gameObject.SetActive(true);
		tip.OnInit(args);
		// With this style the skin grows from zero to full size over openDuration through DOTween.
		if (tip.tipsShowStyle == TipsShowStyle.CenterScaleBigNomal) {
			tip.skinTransform.localScale = Vector3.zero;
			tip.skinTransform.DOScale(1f, tip.openDuration);
		}
	}

	public void HideTips(TipsType type) {
		// Throws KeyNotFoundException if the type was never shown or has been destroyed.
		tips[type].gameObject.SetActive(false);
	}

	public void DestroyTips(TipsType type) {
		Object.Destroy(tips[type].gameObject);
		tips.Remove(type);
	}
}
