/// <summary>
/// A building's skill in a running game.
/// </summary>
public class SkillModel {
	public SkillTemplate    templateData;
	public bool             isEnabled;
	public bool             isCd;
	public float            cdFinishTime;

	public SkillModel(uint typeId) {
		templateData = DBMgr.instance.skillTemplates[typeId];
	}
}
