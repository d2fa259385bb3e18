/// <summary>
/// One row of profiles/skills; every number is stored as a string.
/// </summary>
public struct SkillProfile {
	public string           skillId;
	public string           skillName;
	public string           skillIcon;
	public string           skillDescBoard;
	public string           skillCost;
	public string           skillResult;
	public string           skillAttention;
	public string           skillCd;
	public string           duration;
	public string           effect;
	public string           uiEffect;
	public string           sound;
}
