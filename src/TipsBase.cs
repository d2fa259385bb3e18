/*
 * A UI base for tips with a type, a default open duration of 0.2 and a default show style; OnInit
 * stores its arguments in UIBase's dl, and closing goes through TipsMgr by type.
 */
using UnityEngine;

public class TipsBase : UIBase {
    protected TipsType          _type;
    public    TipsType          type {
        get { return this._type; }
    }


    protected float             _openDuration = 0.2f;
    public    float             openDuration {
        get { return this._openDuration; }
    }

    protected TipsMgr.TipsShowStyle _showStyle = TipsMgr.TipsShowStyle.CenterScaleBigNomal;
    public    TipsMgr.TipsShowStyle   tipsShowStyle {
        get { return this._showStyle; }
    }

    public virtual void OnInit(params object[] args) {
        this.dl = args;
        Init();
    }

    // TipsMgr shows a hidden tip again through OnInit: it keeps the skin it has.
    protected override void OnInitSkin() {
        // Without this check, a repeat Init would build a second skin under the same object and
        // drop the reference to the first.
        if (skin == null) {
            base.OnInitSkin();
        }
    }

    protected void Close() {
        TipsMgr.Instance.HideTips(type);
    }

    protected void CloseImmediate() {
        TipsMgr.Instance.DestroyTips(type);
    }	
}
