/*
 * A UI base for scenes that keeps its own argument array, fills it before Init runs so the init
 * hooks can read it, and deactivates its GameObject on hiding.
 */
using UnityEngine;

public class SceneBase : UIBase {
    protected object[] _args;
    
    public object[] args 
    {
        get { return this._args; }
    }
    
    public virtual void OnInit(params object[] args) {
        this._args = args;
        Init();
    }
	
	public virtual void OnShowing() {
	}
	
	public virtual void OnResetArgs(params object[] args) {
        this._args = args;
	}
	
	public virtual void OnHiding() {
		NGUITools.SetActive(gameObject, false);
	}
}
