using UnityEngine;

/// <summary>
/// A text (args[0]) that closes itself after args[1] seconds, 2 when not given.
/// </summary>
public class TipsText : TipsBase {
    protected override void OnInitSkin() {
        SetMainSkinPath("NewUI/Common/TipsText");
        _type = TipsType.TipsText;
        base.OnInitSkin();
    }

    protected override void OnInitDone() {
        base.OnInitDone();
        skinTransform.Find("Label").GetComponent<UILabel>().text = (string)args[0];
        Invoke("Close", args.Length > 1 ? (float)args[1] : 2f);
    }
}
