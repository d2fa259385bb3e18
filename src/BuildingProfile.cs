/// <summary>
/// A building record with ten fields, every one held as a string, including order, price and both
/// skill fields.
/// </summary>
public struct BuildingProfile {
	public string           typeId;
	public string           groupId;
	public string           scenarioId;
	public string           order;
	public string           name;
	public string           icon;
	public string           iconBg;
	public string           price;
	public string           skillUnlock;
	public string           skillList;   //要操作的技能列表
}
