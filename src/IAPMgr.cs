using System;
using Billing;

/// <summary>
/// Buys the game's products from the app store: unlock_ins_&lt;building typeId&gt; unlocks that
/// building, unlock_ins_all every building (the marker 69999). A paid product is granted, saved in
/// user.dat, then told through IAPEvent.
/// </summary>
public class IAPMgr {
	private static IAPMgr _instance;
	public event EventHandler<IAPEventArgs> IAPEvent;

	public static IAPMgr instance {
		get {
			if (_instance == null) {
				_instance = new IAPMgr();
			}
			return _instance;
		}
	}

	/// <summary>
	/// False for a product that is not known; else the store is asked.
	/// </summary>
	public bool BuyProductID(string productId) {
		uint id;
		if (productId != "unlock_ins_all" && !(productId.StartsWith("unlock_ins_")
			&& uint.TryParse(productId.Substring(11), out id) && DBMgr.instance.buildingTemplates.ContainsKey(id))) {
			Log.Warning("unknown product " + productId);
			return false;
		}
		Store.Purchase(productId, OnPurchase);
		return true;
	}

	public void RestorePurchases() {
		Store.Restore(Grant);
	}

	void OnPurchase(string productId, bool paid) {
		Log.Debug("purchase " + productId + " paid = " + paid);
		if (paid) {
			Grant(productId);
		}
	}

	void Grant(string productId) {
		uint id = productId == "unlock_ins_all" ? 69999u : uint.Parse(productId.Substring(11));
		if (!DBMgr.instance.userData.unlockBuildings.Contains(id)) {
			DBMgr.instance.userData.unlockBuildings.Add(id);
		}
		DBMgr.instance.SaveUserData(DBMgr.instance.userData);
		if (IAPEvent != null) {
			IAPEvent(this, new IAPEventArgs(productId));
		}
	}
}
