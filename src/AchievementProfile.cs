/// <summary>
/// Declares the HistoryType enum, numbered from 0 (HistoryGetGold) to 6 (HistoryTreasure), and
/// AchievementProfile, a record whose eight fields are all held as strings.
/// </summary>
public enum HistoryType : uint {
    HistoryGetGold  = 0,
    HistoryWinBattle,
    HistoryDisease,
    HistoryEarthQuake,
    HistoryRebel,
    HistoryFire,
    HistoryTreasure
}
public struct AchievementProfile {
	public string                       typeId;
	public string                       scenarioId;
	public string                       name;
	public string                       icon;
	public string                       desc;
	public string                       num;
	public string                       achieveType;
    public string                       target;
}
