/*
 * Base MonoBehaviour for UI views. Init runs its hooks in a fixed order: OnInit, then OnInitSkin
 * loads a skin for the configured language through PoolMgr and parents it here, then
 * OnInitSkinDone, then each collider under the object gets OnClick as its click handler, then
 * OnInitDone fills labels from DBMgr strings. Unity's Start, Update and OnDestroy are forwarded to
 * virtual hooks, and the open, close and click events are raised through public Dispatch methods.
 */
using System.Collections.Generic;
using UnityEngine;

// UI "基类"
public class UIBase : MonoBehaviour
{	
	private GameObject _skin;
	string               mainSkinPath = ""; 
	
    public   delegate void OnUIStartOpenEvent();
    public   delegate void OnUIEndOpenEvent();
    public   delegate void OnUIStartCloseEvent();
    public   delegate void OnUIEndCloseEvent();

    public event OnUIStartOpenEvent             OnUIStartOpen;
    public event OnUIEndOpenEvent               OnUIEndOpen;
    public event OnUIStartCloseEvent            OnUIStartClose;
    public event OnUIEndCloseEvent              OnUIEndClose;

    public event System.EventHandler<UIClickEventArgs>  UIClickEvent;

    private List<Collider> colliderList = new List<Collider>();

    


    public void DispatchUIStartOpenEvent() {
        if (OnUIStartOpen != null) {
            OnUIStartOpen();
        }
    }

    public void DispatchUIEndOpenEvent() {
        if (OnUIEndOpen != null) {
            OnUIEndOpen();
        }
    }

    public void DispatchUIStartCloseEvent() {
        if (OnUIStartClose != null) {
            OnUIStartClose();
        }
    }

    public void DispatchUIEndCloseEvent() {
        if (OnUIEndClose != null) {
            OnUIEndClose();
        }
    }

    public void DispatchUIClickEvent(EventMessage key, GameObject go) {
        if (UIClickEvent != null) {
            UIClickEvent(this, new UIClickEventArgs(key, go));
        }
    }

    public GameObject skin
    {
        get {return _skin;}
    }
    
    /// <summary>
    /// Reads _skin.transform, so it needs OnInitSkin to have set a skin first; OnInitDone depends
    /// on this.
    /// </summary>
    public Transform skinTransform {
        get { return _skin.transform; }
    }
    
    /// <summary>
    /// Sets the base path that OnInitSkin builds on; call it before Init, or from OnInit at the
    /// latest, because Init loads the skin right after OnInit.
    /// </summary>
    protected void SetMainSkinPath(string path)
    {
        mainSkinPath = path;
    }

	
	/// <summary>
	/// dl backs args here; TipsBase stores its OnInit arguments in it, while SceneBase keeps its
	/// own _args and its args property hides this one.
	/// </summary>
	protected object[] dl;

	public object[]      args
	{
		get { return dl;}
	}

	void Start() {
		OnStart();
	}

	void Update() {
		OnUpdate();
	}

	public void OnDestroy() {
        OnDestroyFront();
        colliderList.Clear();
        colliderList = null;
		OnDestroyEnd();
	}
  
    /// <summary>
    /// 初始化界面
    /// </summary>
	public void Init() {      

        OnInit();

        OnInitSkin();

        OnInitSkinDone();

		// Runs after the skin is parented, so the skin's colliders are included, and passing true
		// also picks up inactive ones. Assigning onClick replaces any handler the listener already
		// had.
		Collider[] colliders = this.GetComponentsInChildren<Collider>(true);
		for (int i = 0, imax = colliders.Length; i < imax; ++i) {
			Collider go = colliders[i];
			UIEventListener eventListener = UIEventListener.Get(go.gameObject);
			eventListener.onClick = OnClick;
            colliderList.Add(go);
		}
	    OnInitDone();
    }



	protected virtual void OnStart() {

	}

	protected virtual void OnUpdate() {

	}

	protected virtual void OnInit() {

	}
	
	protected virtual void OnInitDone() {
		// Only LanguageId objects with a UILabel on the same object get text; the others are
		// logged and left as they are. An override that skips the base call also skips this
		// localisation.
		LanguageId[] languageIds = skinTransform.GetComponentsInChildren<LanguageId>(true);
        for (int i = 0; i < languageIds.Length; ++i) {

            Log.Debug("LanguageId = " + languageIds[i].key);
            UILabel label = languageIds[i].transform.GetComponent<UILabel>();
            if (label != null)
            {
                label.text = DBMgr.instance.GetStrByName(languageIds[i].key);
                Log.Debug("Label = " + label.text);
                continue;
            }
			Log.Debug("No Label!!");
        }
        Log.Debug("OnInitDone");
	}

	protected virtual void OnDestroyFront() {

	}

	protected virtual void OnDestroyEnd() {

	}


	protected virtual void OnClick(GameObject click) {

	}

    protected virtual void OnInitSkin()
    {
		// Example: path Panel/City with language fr loads Panel/City_fr, and falls back to
		// Panel/City_en if that returns null.
		string skinResourcesPath = mainSkinPath + "_" + DBMgr.instance.gameConfig.language;
		Log.Debug("skin path = " + Application.dataPath + "/Resources/" + skinResourcesPath);
		this._skin = PoolMgr.instance.CreateGameObject(skinResourcesPath, false);
		if (this._skin == null) {
			this._skin = PoolMgr.instance.CreateGameObject(mainSkinPath + "_en", false);
		}
        this._skin.transform.parent          = this.transform;
        this._skin.transform.localEulerAngles = Vector3.zero;
        this._skin.transform.localPosition    = Vector3.zero;
        this._skin.transform.localScale       = Vector3.one;
    }
	
	protected virtual void OnInitSkinDone() {

	}	
}
