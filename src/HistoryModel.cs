using System.Collections.Generic;

/// <summary>
/// A history event of the running game, with its cool-down.
/// </summary>
public class HistoryModel {
	public HistoryTemplate  templateData;
	public bool             isCd;
	public float            cdFinishTime;

	public HistoryModel(HistoryTemplate template) {
		templateData = template;
	}
}

/// <summary>
/// The events of one type and group, rolled together every rollCd.
/// </summary>
public class HistoryPoolModel {
	public HistoryType          type;
	public uint                 groupId;
	public float                rollCd;
	public List<HistoryModel>   historyData = new List<HistoryModel>();
}
