/*
 * Shows a country's image on this sprite and, when clicked, pops a text tip giving the country
 * name and how long ago it was destroyed. Init must run first, because it stores the country and
 * time that the click handler reads.
 */
using DG.Tweening;
using UnityEngine;

public class OrganizeDeadElement : MonoBehaviour {

    private CountryModel country;
    private float deadTime;

    // Use this for initialization
    public void Init(float time, CountryModel country)
    {
        this.country = country;
        GetComponent<UISprite>().spriteName = country.templateData.image;
        UIEventListener.Get(gameObject).onClick += ClickButton;
        // Kept as a count of days that ClickButton splits into years and days.
        deadTime = time;
    }

    public void ClickButton(GameObject click)
    {
        string strTips = DBMgr.instance.GetStrByName("CODE_ORGANIZE_COUNTRY");
        strTips += country.templateData.name+"\n";
        // The days are split into 365-day years. For example, 800 gives 2 years and 70 days, and
        // the int casts drop any fraction.
        strTips += DBMgr.instance.GetStrByName("CODE_ORGANIZE_DESTROYTIME") + (int)(deadTime / 365) + DBMgr.instance.GetStrByName("CODE_ORGANIZE_YEAR") + (int)(deadTime % 365) + DBMgr.instance.GetStrByName("CODE_ORGANIZE_DAY");
        TipsMgr.Instance.ShowTips(TipsType.TipsText, strTips);
    }
}
