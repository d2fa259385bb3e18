/*
 * Runs the options panel. On init it reads the configured language code and shows that language's
 * name on a label. The chosen language is kept in curLanguage and is written to the config, with a
 * text tip, only when the panel closes with a choice that differs from the stored one. Other
 * buttons open the guide or language panels, open external pages, or show confirm dialogs. Those
 * dialogs restore purchases or, in debug-test mode only, reset local data.
 */
using DG.Tweening;
using UnityEngine;

public class PanelOptionMenu : PanelBase
{
    private Timer timer;
    /// <summary>
    /// Holds the language code picked here but not yet saved; it starts as the configured language.
    /// </summary>
    private string curLanguage;
    /// <summary>
    /// Set by ChangeLanguage and never cleared, so BtnClose also compares curLanguage with the
    /// config before saving.
    /// </summary>
    private bool isLanChanged;

    public PanelOptionMenu()
    { }

    protected override void OnInitSkin()
    {
        SetMainSkinPath("NewUI/Common/PanelOptionMenu");
        _showStyle = PanelMgr.PanelShowStyle.CenterScaleBigNomal;
        _type = PanelType.PanelOptionMenu;
        base.OnInitSkin();
    }

    protected override void OnInitDone()
    {
        base.OnInitDone();
        InitUI();
    }

    void InitUI()
    {
        curLanguage = DBMgr.instance.gameConfig.language;
        ShowLanguage(curLanguage);
    }

    void ShowLanguage(string cur)
    {
        // Always writes to the BtnEnglish label whatever the code is. A code not matched below
        // leaves the label text unchanged.
        UILabel label = skinTransform.Find("Language/BtnEnglish/Label").GetComponent<UILabel>();
        if (cur == "en")
        {
            label.text = "English";
        }
        else if (cur == "fr")
        {
            label.text = "français";
        }
        else if (cur == "es")
        {
            label.text = "Español";
        }
        else if (cur == "ge")
        {
            label.text = "Deutsche";
        }
        else if (cur == "pu")
        {
            label.text = "português";
        }
        else if (cur == "ru")
        {
            label.text = "русский";
        }
        else if (cur == "nl")
        {
            label.text = "Nederlands";
        }
        else if (cur == "denm")
        {
            label.text = "dansk";
        }
        else if (cur == "it")
        {
            label.text = "italiano";
        }
        else if (cur == "cn")
        {
            label.text = "简体中文";
        }
        else if (cur == "tc")
        {
            label.text = "繁体中文";
        }
        else if (cur == "jp")
        {
            label.text = "日本語";
        }
        else if (cur == "kr")
        {
            label.text = "한국어";
        }
        else if (cur == "tu")
        {
            label.text = "Türk";
        }
        else if (cur == "ve")
        {
            label.text = "tiếng việt";
        }
        else if (cur == "th")
        {
            label.text = "ไทย";
        }
        else if (cur == "in")
        {
            label.text = "Indonesia";
        }
        else if (cur == "fl")
        {
            label.text = "suomalainen";
        }
        else if (cur == "ukr")
        {
            label.text = "український";
        }
    }

    void ChangeLanguage(string lan)
    {
        // The comparison is against the stored config, not curLanguage. Picking another code and
        // then the original one therefore still leaves isLanChanged true.
        if (DBMgr.instance.gameConfig.language != lan)
        {
            isLanChanged = true;
        }

        // Only en and cn update curLanguage and the highlight: the chosen button's background is
        // shown and its label tinted, while the other's background is hidden and its label set to
        // white. Any other code changes only isLanChanged.
        if (lan == "en")
        {
            curLanguage = "en";
            skinTransform.Find("Language/BtnEnglish/Background").gameObject.SetActive(true);
            skinTransform.Find("Language/BtnChinese/Background").gameObject.SetActive(false);
            skinTransform.Find("Language/BtnEnglish/Label").GetComponent<UILabel>().color = new Color(0.25f, 1f, 0f, 1f);
            skinTransform.Find("Language/BtnChinese/Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f, 1f);
        }
        else if (lan == "cn")
        {
            curLanguage = "cn";
            skinTransform.Find("Language/BtnEnglish/Background").gameObject.SetActive(false);
            skinTransform.Find("Language/BtnChinese/Background").gameObject.SetActive(true);
            skinTransform.Find("Language/BtnEnglish/Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f, 1f);
            skinTransform.Find("Language/BtnChinese/Label").GetComponent<UILabel>().color = new Color(0.25f, 1f, 0f, 1f);
        }
    }


    protected override void OnClick(GameObject click)
    {
        base.OnClick(click);
        ClickButton(click);
    }

    private void ClickButton(GameObject click)
    {
        Log.Debug("click " + click.name);

        if (click.name == "BtnClose")
        {
            // For example, with the config set to en, clicking BtnChinese sets isLanChanged true
            // and curLanguage to cn, so ChangeLan("cn") runs and a tip is shown. With the config
            // already cn, nothing is saved.
            if (isLanChanged && curLanguage != DBMgr.instance.gameConfig.language)
            {
                DBMgr.instance.gameConfig.ChangeLan(curLanguage);
                TipsMgr.Instance.ShowTips(TipsType.TipsText, DBMgr.instance.GetStrByName("CODE_OPTION_CHANGELAN"), 2f);
            }
            Close();
        }
        else if (click.name == "BtnTutorial")
        {
            PanelMgr.Instance.ShowPanel(PanelType.PanelGuide);
            Close();
        }
        else if (click.name == "BtnFaceBookBlog")
        {
            Application.OpenURL("https://social.example/game-page/");
        }
        else if (click.name == "BtnTweetBlog")
        {
            Application.OpenURL("https://microblog.example/game-feed");
        }
        else if (click.name == "BtnEnglish")
        {
            PanelMgr.Instance.ShowPanel(PanelType.PanelLanguage);
        }
        else if (click.name == "BtnChinese")
        {
            ChangeLanguage("cn");
        }
        else if (click.name == "BtnReset")
        {
            // If CheckNetwork returns false, the click does nothing and no dialog appears.
            if (!GameMgr.instance.CheckNetwork())
            {
                return;
            }
            TipsMgr.Instance.ShowTips(TipsType.TipsTextWithBtn, string.Empty, DBMgr.instance.GetStrByName("CODE_MENU_RESTORE_PURCHASES"));
            // The shared dialog is fetched from TipsMgr after ShowTips, and RestorePurchases is
            // subscribed to its confirm event. No cancel handler is attached here.
            TipsTextWithBtn purchaseTips = (TipsMgr.Instance.tips[TipsType.TipsTextWithBtn]) as TipsTextWithBtn;
            purchaseTips.OnConfirm += RestorePurchases;
        }
        else if (click.name == "ResetData" && GlobalDefine.mode == GameMode.DEBUG_TEST)
        {
            // This branch matches only when GlobalDefine.mode is DEBUG_TEST; in any other mode a
            // ResetData click does nothing.
            TipsMgr.Instance.ShowTips(TipsType.TipsTextWithBtn, DBMgr.instance.GetStrByName("CODE_MENU_RESET_TITLE"), DBMgr.instance.GetStrByName("CODE_MENU_RESET"));
            TipsTextWithBtn tips = (TipsMgr.Instance.tips[TipsType.TipsTextWithBtn]) as TipsTextWithBtn;
            tips.OnConfirm += ResetData;
        }
    }

    public void RestorePurchases()
    {
        IAPMgr.instance.RestorePurchases();
    }

    private void ResetData()
    {
        DBMgr.instance.ResetLocalData();
    }
}
