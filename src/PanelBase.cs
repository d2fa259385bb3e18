using UnityEngine;

public class PanelBase : UIBase {
    protected PanelType         _type;
    public    PanelType         type {
        get { return this._type; }
    }

    protected PanelMgr.PanelShowStyle _showStyle = PanelMgr.PanelShowStyle.Nomal;
    public    PanelMgr.PanelShowStyle   showStyle {
        get { return this._showStyle; }
    }

    /// <summary>
    /// Stores into the base dl, so args can be read during the Init hooks.
    /// </summary>
    public virtual void OnInit(params object[] args) {
        this.dl = args;
        Init();
    }

    /// <summary>
    /// Closing goes through PanelMgr by type, which destroys the panel.
    /// </summary>
    protected void Close() {
        PanelMgr.Instance.HidePanel(type);
    }
}
