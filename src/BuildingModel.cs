using System.Collections.Generic;

/// <summary>
/// A building the player has in a running game, with its skills.
/// </summary>
public class BuildingModel {
	public uint                 typeId;
	public BuildingTemplate     templateData;
	public List<SkillModel>     skillList = new List<SkillModel>();

	/// <summary>
	/// A new game's building: a skill listed in skillUnlock starts disabled.
	/// </summary>
	public BuildingModel(uint typeId) {
		this.typeId = typeId;
		templateData = DBMgr.instance.buildingTemplates[typeId];
		foreach (uint skillId in templateData.skillList) {
			SkillModel skill = new SkillModel(skillId);
			skill.isEnabled = !templateData.skillUnlock.Contains(skillId);
			skillList.Add(skill);
		}
	}

	public BuildingModel(SaveBuildingProfile data) {
		typeId = uint.Parse(data.typeId);
		templateData = DBMgr.instance.buildingTemplates[typeId];
		foreach (SaveSkillProfile item in data.skillList) {
			SkillModel skill = new SkillModel(uint.Parse(item.typeId));
			skill.isEnabled = bool.Parse(item.isEnabled);
			skill.cdFinishTime = float.Parse(item.cdFinishTime);
			skill.isCd = bool.Parse(item.isCd);
			skillList.Add(skill);
		}
	}
}
