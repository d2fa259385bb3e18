using System;
using System.Collections.Generic;

/// <summary>
/// One achievement's progress, a value per target. A registered model counts the messages whose
/// AchievementMessage value equals its achieveType (values 1 to 7 match AchievementType), and is
/// complete once every target is reached. The senders are the game's rules.
/// </summary>
public class AchievementModel {
	public delegate void AchievementEvent(AchievementMessage message);
	static event AchievementEvent OnAchievementMessage;

	public uint                 typeId;
	public AchievementTemplate  templateData;
	public bool                 isComplete;
	public List<float>          progress = new List<float>();

	public AchievementModel(AchievementTemplate template) {
		typeId = template.typeId;
		templateData = template;
		foreach (float target in template.target) {
			progress.Add(0);
		}
	}

	public AchievementModel(SaveAchievementProfile data) {
		typeId = uint.Parse(data.typeId);
		templateData = DBMgr.instance.achievementTemplates[typeId];
		isComplete = bool.Parse(data.isComplete);
		progress = data.progress.ConvertAll(float.Parse);
	}

	public static void SendMessage(AchievementMessage message) {
		if (OnAchievementMessage != null) {
			OnAchievementMessage(message);
		}
	}

	// Registering again does not count a message twice.
	public void RegistEvent() {
		OnAchievementMessage -= OnMessage;
		OnAchievementMessage += OnMessage;
	}

	void OnMessage(AchievementMessage message) {
		if (isComplete || (uint)message != templateData.achieveType) {
			return;
		}
		isComplete = true;
		for (int i = 0; i < progress.Count; i++) {
			progress[i] = Math.Min(progress[i] + 1, templateData.target[i]);
			isComplete &= progress[i] >= templateData.target[i];
		}
		Log.Debug("achievement " + typeId + " complete = " + isComplete);
		DBMgr.instance.SaveAchievementData(DBMgr.instance.userData.achievementList);
	}
}
