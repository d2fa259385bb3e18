using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Opens and closes the panels; a panel is the object of the component named as its type.
/// </summary>
public class PanelMgr {
	public enum PanelShowStyle {
		Nomal,
		CenterScaleBigNomal,
		Custom
	}

	private static PanelMgr _instance;
	public Dictionary<PanelType, PanelBase> panels = new Dictionary<PanelType, PanelBase>();

	public static PanelMgr Instance {
		get {
			if (_instance == null) {
				_instance = new PanelMgr();
			}
			return _instance;
		}
	}

	public void ShowPanel(PanelType type, params object[] args) {
		Log.Debug("show panel " + type);
		PanelBase panel = new GameObject(type.ToString()).AddComponent(System.Type.GetType(type.ToString())) as PanelBase;
		panels[type] = panel;
		panel.DispatchUIStartOpenEvent();
		panel.OnInit(args);
		if (panel.showStyle == PanelShowStyle.CenterScaleBigNomal) {
			panel.skinTransform.localScale = Vector3.zero;
			panel.skinTransform.DOScale(1f, 0.2f).OnComplete(panel.DispatchUIEndOpenEvent);
		}
		else {
			panel.DispatchUIEndOpenEvent();
		}
	}

	// A panel already closed is not closed again.
	public void HidePanel(PanelType type) {
		PanelBase panel;
		if (!panels.TryGetValue(type, out panel)) {
			return;
		}
		panels.Remove(type);
		panel.DispatchUIStartCloseEvent();
		Object.Destroy(panel.gameObject);
		panel.DispatchUIEndCloseEvent();
	}
}
