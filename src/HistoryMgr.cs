/*
 * Keeps the running game's history events grouped into pools by type and group id, each with a
 * roll cool-down. The single instance is made on first access, and InitHistoryData replaces its
 * pools each time it is called.
 */
using System.Collections.Generic;

/// <summary>
/// Holds the running game's history pools.
/// </summary>
public class HistoryMgr {
	private static HistoryMgr _instance;
	public List<HistoryPoolModel> curActionHistoryPools = new List<HistoryPoolModel>();

	public static HistoryMgr instance {
		get {
			if (_instance == null) {
				_instance = new HistoryMgr();
			}
			return _instance;
		}
	}

	/// <summary>
	/// With saved pools, rebuilds them and each entry's cool-down; with none (a new game), groups
	/// the models into pools by type and eventId.
	/// </summary>
	public void InitHistoryData(List<HistoryModel> models, SaveHistoryProfile data) {
		curActionHistoryPools = new List<HistoryPoolModel>();
		// A save holds a non-null pool list; pools are restored in saved order and the method
		// returns, so the grouping below never runs.
		if (data.curActionHistoryPools != null) {
			foreach (SaveHistoryPoolProfile item in data.curActionHistoryPools) {
				HistoryPoolModel pool = new HistoryPoolModel();
				pool.type = (HistoryType)System.Enum.Parse(typeof(HistoryType), item.type);
				pool.groupId = uint.Parse(item.groupId);
				pool.rollCd = float.Parse(item.rollCd);
				foreach (SaveHistoryDataProfile saved in item.historyData) {
					HistoryModel model = models.Find(m => m.templateData.typeId == uint.Parse(saved.typeId));
					model.isCd = bool.Parse(saved.isCd);
					model.cdFinishTime = float.Parse(saved.cdFinishTime);
					pool.historyData.Add(model);
				}
				curActionHistoryPools.Add(pool);
			}
			return;
		}
		foreach (HistoryModel model in models) {
			// Models sharing type and eventId land in one pool in first-seen order, and that pool
			// takes rollCd from the first model of its group.
			HistoryPoolModel pool = curActionHistoryPools.Find(p => p.type == model.templateData.type && p.groupId == model.templateData.eventId);
			if (pool == null) {
				pool = new HistoryPoolModel();
				pool.type = model.templateData.type;
				pool.groupId = model.templateData.eventId;
				pool.rollCd = model.templateData.rollCd;
				curActionHistoryPools.Add(pool);
			}
			pool.historyData.Add(model);
		}
	}
}
