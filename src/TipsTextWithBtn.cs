using UnityEngine;

/// <summary>
/// A prompt: title args[0], content args[1]. BtnConfirm and BtnCancel raise their event and close.
/// </summary>
public class TipsTextWithBtn : TipsBase {
    public delegate void OnBtnEvent();
    public event OnBtnEvent OnConfirm;
    public event OnBtnEvent OnCancel;

    protected override void OnInitSkin() {
        SetMainSkinPath("NewUI/Common/TipsTextWithBtn");
        _type = TipsType.TipsTextWithBtn;
        base.OnInitSkin();
    }

    protected override void OnInitDone() {
        base.OnInitDone();
        // A new prompt never fires the handlers of an earlier one.
        OnConfirm = null;
        OnCancel = null;
        skinTransform.Find("Title").GetComponent<UILabel>().text = (string)args[0];
        skinTransform.Find("Content").GetComponent<UILabel>().text = (string)args[1];
    }

    protected override void OnClick(GameObject click) {
        base.OnClick(click);
        if (click.name == "BtnConfirm" && OnConfirm != null) {
            OnConfirm();
        }
        else if (click.name == "BtnCancel" && OnCancel != null) {
            OnCancel();
        }
        Close();
    }
}
