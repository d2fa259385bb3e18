/*
 * Runs a purchase panel for one building, whose id is read from SceneLogin once the skin is ready.
 * Clicks are routed by button name. The coin purchase unlocks at once. The single and buy-all
 * in-app purchases first add a handler to IAPMgr.IAPEvent, and each handler removes itself when it
 * fires. A successful unlock plays a particle effect under the icon and shows a colored tip. It
 * swaps the icon after 1.8 seconds and closes the panel at 2 seconds, handing the display back to
 * SceneLogin.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class PanelBuy : PanelBase {
    //ui
    private UISprite sprBuildingIcon;
    private UILabel lblBuildingName;
    private UILabel lblBuildingPrice;
    private UILabel lblCash;
    //data
    uint buildingId;
    //props
    GameObject unlockEffect; //解锁时显示的特效


    //初始化皮肤路径
    protected override void OnInitSkin()
    {
        SetMainSkinPath("NewUI/Common/PanelBuy");
        _type = PanelType.PanelBuy;
        _showStyle = PanelMgr.PanelShowStyle.Nomal;
        base.OnInitSkin();
    }

    protected override void OnInitDone()
    {
        base.OnInitDone();
        // InitUI looks up children of skinTransform, so it runs after the base initialization.
        InitUI();
    }

    private void InitUI()
    {
        sprBuildingIcon = skinTransform.Find("PanelTittle/Icon").GetComponent<UISprite>();
        lblBuildingName = skinTransform.Find("PanelTittle/Name").GetComponent<UILabel>();
        lblBuildingPrice = skinTransform.Find("BtnGameCoin/Label/Num").GetComponent<UILabel>();
        lblCash = skinTransform.Find("PanelTittle/GameCoin/Label").GetComponent<UILabel>();
        // Captured once here. Every later template lookup and the product id use this value.
        buildingId = SceneLogin.instance.buildingId;
        ShowInfo();
        // EffectInit parents the effect under sprBuildingIcon, so it must run after that sprite is
        // found.
        EffectInit();
    }

    protected override void OnClick(GameObject click)
    {
        base.OnClick(click);
        // Dispatch is by the clicked object's name. A name that matches no branch gets only the
        // press animation.
        ClickButton(click);
      
    }

    private void ClickButton(GameObject click)
    {
        // Press feedback for every click: scale to 0.9 over 0.1s, then back to 1 over 0.1s.
        click.transform.DOScale(0.9f, 0.1f).OnComplete(delegate
        {
            click.transform.DOScale(1f, 0.1f);
        });
        if (click.name == "BtnBack")
        {
            SoundMgr.instance.PlayClip(skinTransform.gameObject, "sound_btn_cancel");
            // The 0.4s delay lets the cancel sound and press animation play before ClosePanel
            // runs.
            Invoke("ClosePanel", 0.4f);
        }
        else if (click.name == "BtnCash")
        {
            SoundMgr.instance.PlayClip(skinTransform.gameObject, "sound_btn_normal");
            if (!GameMgr.instance.CheckNetwork())
            {
                return;
            }
            // A building that is already unlocked returns here, so no purchase is started and no
            // handler is added.
            if (DBMgr.instance.userData.unlockBuildings.Contains(buildingId))
            {
                return;
            }
            // Added before BuyProductID is called. OnIAPSuccess removes it when the event fires. A
            // false return from BuyProductID shows the invalid-product tip.
            IAPMgr.instance.IAPEvent += OnIAPSuccess;
            // The product id is built from the building id; for example, id 12 gives
            // unlock_ins_12.
            if (!IAPMgr.instance.BuyProductID("unlock_ins_" + buildingId))
            {
                TipsMgr.Instance.ShowTips(TipsType.TipsText, DBMgr.instance.GetStrByName("CODE_BUY_INVALID_PRODUCT"),2f);
            }
        }
        else if (click.name == "BtnBuyAll")
        {
            SoundMgr.instance.PlayClip(skinTransform.gameObject, "sound_btn_normal");
            if (!GameMgr.instance.CheckNetwork())
            {
                return;
            }
            // The buy-all branch stops here once id 69999 is in unlockBuildings.
            if (DBMgr.instance.userData.unlockBuildings.Contains(69999u))
            {
                return;
            }
            IAPMgr.instance.IAPEvent += BuyAllSuccess;
            if (!IAPMgr.instance.BuyProductID("unlock_ins_all"))
            {
                TipsMgr.Instance.ShowTips(TipsType.TipsText, DBMgr.instance.GetStrByName("CODE_BUY_INVALID_PRODUCT"),2f);
            }
        }
        else if (click.name == "BtnGameCoin")
        {
            SoundMgr.instance.PlayClip(skinTransform.gameObject, "sound_btn_normal");
            int price = (int)DBMgr.instance.buildingTemplates[buildingId].price;
            int userCash = DBMgr.instance.userData.cash;
			// The price is truncated to int. For example, cash 500 against price 800 shows the
			// balance tip, while cash 800 passes because the test is strictly less than.
			if (userCash < price)
            {
                TipsMgr.Instance.ShowTips(TipsType.TipsText, DBMgr.instance.GetStrByName("CODE_SceneLogin_BalanceH"),1f);//余额不足
            }
            else
            {
                //余额充足
                UnityEngine.Debug.Log("购买成功，cost = " + price + " id = " + buildingId);
                // The coin path unlocks directly through GameMgr, with no IAP event involved.
                GameMgr.instance.UnLockBuilding(buildingId);

                ShowSuccess();
            }
        }
        else if(click.name=="GameCoin")
        {
            // This adds cash only in eAIQIYI mode, and lblCash is not refreshed here.
            if ((int)GlobalDefine.mode == (int)GlobalDefine.PlatformMode.eAIQIYI)
            {
                DBMgr.instance.userData.cash += 100;//测试用加钱
            }
        }
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    private void ClosePanel()
    {
        // SceneLogin is told to show its scene, then this panel closes.
        SceneLogin.instance.SceneShow();
        Close();
    }
    /// <summary>
    /// 刷新界面信息
    /// </summary>
    private void ShowInfo()
    {
        // The locked icon is the template icon name plus _unlock. UnlockIcon and UnlockAllIcon
        // later switch to the plain name.
        sprBuildingIcon.spriteName = DBMgr.instance.buildingTemplates[buildingId].icon + "_unlock";
        // The price is tinted with color codes: red when cash is below the price, green otherwise.
        if (DBMgr.instance.userData.cash < DBMgr.instance.buildingTemplates[buildingId].price)
        {
            lblBuildingPrice.text = "[ff0000]" + DBMgr.instance.buildingTemplates[buildingId].price;
        }
        else
        {
            lblBuildingPrice.text = "[00ff00]" + DBMgr.instance.buildingTemplates[buildingId].price;
        }

        lblCash.text = DBMgr.instance.userData.cash.ToString();

        //几星推荐显示
        if (DBMgr.instance.buildingTemplates[buildingId].groupId == 1)
        {
            // groupId picks the name color: 1 blue here, 2 yellow, any other value red.
            lblBuildingName.text = "[008AFFFF]" + DBMgr.instance.buildingTemplates[buildingId].name;
        }
        else if (DBMgr.instance.buildingTemplates[buildingId].groupId == 2)
        {
            lblBuildingName.text = "[FBFF00FF]" + DBMgr.instance.buildingTemplates[buildingId].name;
        }
        else
        {
            lblBuildingName.text = "[FF4747FF]" + DBMgr.instance.buildingTemplates[buildingId].name;
        }

    }
    private void TipsAllBuildingBuy()
    {
    }
    private void ShowSuccess()
    {
        //显示解锁成功特效
        for (int i = 0; i < SceneLogin.instance.lockedBuildings.Count; i++)
        {
            // A match is a locked building whose name equals the text in SceneLogin's nameShow
            // label. Each match plays the effect and sound, calls BuySuccess and shows a tip.
            if (SceneLogin.instance.lockedBuildings[i].name == SceneLogin.instance.nameShow.text)
            {
                unlockEffect.SetActive(true);
                unlockEffect.transform.Find("ji neng jiesuo").GetComponent<ParticleSystem>().Play();
                //音效
                SoundMgr.instance.PlayClip(skinTransform.gameObject, "sound_panelcity_skill_unlock");
                //进行界面显示
                SceneLogin.instance.BuySuccess(SceneLogin.instance.lockedBuildings[i]);
                string str = DBMgr.instance.GetStrByName("CODE_BudingBuy_Islock");
                string coloredName = "";
                // Group 1 and unknown groups are blue, 2 is yellow and 3 is red. In ShowInfo, by
                // contrast, every group other than 1 and 2 is red.
                if (SceneLogin.instance.lockedBuildings[i].groupId == 1)
                {
                    coloredName = "\n[008AFFFF]" + SceneLogin.instance.lockedBuildings[i].name;
                }
                else if (SceneLogin.instance.lockedBuildings[i].groupId == 2)
                {
                    coloredName = "\n[FBFF00FF]" + SceneLogin.instance.lockedBuildings[i].name;
                }
                else if (SceneLogin.instance.lockedBuildings[i].groupId == 3)
                {
                    coloredName = "\n[FF4747FF]" + SceneLogin.instance.lockedBuildings[i].name;
                }
                else
                {
                    coloredName = "\n[008AFFFF]" + SceneLogin.instance.lockedBuildings[i].name;
                }
                str += coloredName;
                TipsMgr.Instance.ShowTips(TipsType.TipsText, str,2f);

                // Passing i lets UnlockIcon remove that entry from lockedBuildings after 1.8s,
                // shortly before ClosePanel at 2s.
                StartCoroutine(UnlockIcon(1.8f,i));
            }
        }
        // Scheduled whether or not any locked building matched.
        Invoke("ClosePanel", 2f);
    }
    private void EffectInit()
    {
        // The guard makes the effect load and instantiate at most once per panel instance.
        if(unlockEffect ==null)
        {
            unlockEffect = PoolMgr.instance.Load<GameObject>("Effect/UI/effect_panelcity_skill_unlock");
            // The loaded asset is replaced by a scene copy, and that copy is what gets parented
            // and toggled.
            unlockEffect = UnityEngine.Object.Instantiate(unlockEffect);
            // It stays inactive until a purchase succeeds.
            unlockEffect.SetActive(false);
            unlockEffect.transform.parent = sprBuildingIcon.transform;
            unlockEffect.transform.localPosition = Vector3.zero;
            unlockEffect.transform.localScale = Vector3.one;
        }
    }
    //解锁过后显示解锁后的建筑图标
    private IEnumerator UnlockIcon(float time,int i)
    {

        yield return new WaitForSeconds(time);
        sprBuildingIcon.spriteName = DBMgr.instance.buildingTemplates[buildingId].icon;
        // Removes the entry that ShowSuccess matched, using the index captured when the coroutine
        // started.
        SceneLogin.instance.lockedBuildings.Remove(SceneLogin.instance.lockedBuildings[i]);
    }
    //解锁全部
    private IEnumerator UnlockAllIcon(float time)
    {
        yield return new WaitForSeconds(time);
        sprBuildingIcon.spriteName = DBMgr.instance.buildingTemplates[buildingId].icon;
        SceneLogin.instance.lockedBuildings.Clear();
        // The whole locked list is cleared before SceneLogin.Buyall is called.
        SceneLogin.instance.Buyall();
        
    }
    public void OnIAPSuccess(object obj, IAPEventArgs args)
    {
        // Removed first, so this handler runs once per subscription.
        IAPMgr.instance.IAPEvent -= OnIAPSuccess;
        
        Log.Debug("OnIAPSuccess scenarioId = " + SceneLogin.instance.scenarioId);
        // With scenarioId 0 the event is consumed but nothing is shown or refreshed.
        if (SceneLogin.instance.scenarioId != 0)
        {
            ShowSuccess();
            lblCash.text = DBMgr.instance.userData.cash.ToString();
        }
    }
    public void BuyAllSuccess(object obj, IAPEventArgs args)
    {
        IAPMgr.instance.IAPEvent -= BuyAllSuccess;
        string str = DBMgr.instance.GetStrByName("CODE_BudingBuy_Unlock");
        //播放音效
        unlockEffect.SetActive(true);
        unlockEffect.transform.Find("ji neng jiesuo").GetComponent<ParticleSystem>().Play();
        SoundMgr.instance.PlayClip(skinTransform.gameObject, "sound_panelcity_skill_unlock");
        // Every template whose typeId is not yet in unlockBuildings is passed to BuySuccess and
        // appended to the tip in its group color.
        foreach (BuildingTemplate data in DBMgr.instance.buildingTemplates.Values)
        {
            if(DBMgr.instance.userData.unlockBuildings.Contains(data.typeId)==false)
            {   
                SceneLogin.instance.BuySuccess(data);
                string coloredName;
                if (data.groupId == 1)
                {
                    coloredName = "\n[008AFFFF]" + data.name;
                    
                }
                else if (data.groupId == 2)
                {
                    coloredName = "\n[FBFF00FF]" + data.name;
                    
                }
                else if (data.groupId == 3)
                {
                    coloredName = "\n[FF4747FF]" + data.name;
                    
                }
                else
                {
                    coloredName = "\n[008AFFFF]" + data.name;
                    
                }
                str += coloredName;
            }
        }
        // The cash label is refreshed in case the purchase changed the balance.
        lblCash.text = DBMgr.instance.userData.cash.ToString();
        TipsMgr.Instance.ShowTips(TipsType.TipsText,str, 2f);//解锁成功并显示
        // The icon swap and list clear happen at 1.8s, before ClosePanel at 2s.
        StartCoroutine(UnlockAllIcon(1.8f));
        Invoke("ClosePanel", 2f);
    }
}
