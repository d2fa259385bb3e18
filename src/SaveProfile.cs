/*
 * Defines the save-data records: SaveProfile nests game, player, country and history state,
 * SaveUserProfile holds cash, scores and unlock lists, and smaller records cover the file list and
 * config. Scalars are kept as strings, flags such as isDestroyed and numbers such as gold
 * included, apart from the typed fields of SaveOverviewTemplate. These are structs, so copying one
 * copies the List and Dictionary references and both copies share the same collections.
 */
using System.Collections.Generic;


public struct SaveAchievementProfile {
    public string typeId;
    public string isComplete;             
    public List<string> progress;
}
/// <summary>
/// One buff on a country, with its string arguments, finish time, spy text and icon, feature list
/// and map element.
/// </summary>
public struct SaveBuffProfile
{
	public string countryId;
	public string buffType;
	public string[] args;
	public string finishTime;
	public string spyDesc;
	public string spyIcon;
	public List<string> featureList;
	public string effectMapElement;
}

public struct SaveBuildingProfile {
	public string                           typeId;
	public List<SaveSkillProfile>           skillList;             //技能列表
}

/// <summary>
/// One country's saved state. Each of the eight FeatureType members has a Value and a Percent field
/// named after it: most are single strings, but Resistance is a pair of dictionaries and
/// SkillSeriesPlus a pair of lists, so those two stats hold several entries each.
/// </summary>
public struct SaveCountryProfile {
	public string                               typeId;
	public string                               isDestroyed;
	public string                               isCounter;
	public List<string>                         features;
	public List<SaveBuffProfile>                buffs;
	public string                               stability;
	public string                               attention;
	public Dictionary<string, string>           resistanceValue;
	public Dictionary<string, string>           resistancePercent;
	public string                               maxStabilityValue;
	public string                               maxStabilityPercent;
	public string                               stabilityDamageValue;
	public string                               stabilityDamagePercent;	
	public string                               attentionRecoveryValue;
	public string                               attentionRecoveryPercent;
	public string                               maxAttentionPlusValue;
	public string                               maxAttentionPlusPercent;
	public string                               minAttentionPlusValue;
	public string                               minAttentionPlusPercent;
	public string                               counterPlusValue;
	public string                               counterPlusPercent;
	public List<string>                         skillSeriesPlusValue;
	public List<string>                         skillSeriesPlusPercent;

}

/// <summary>
/// Keyed by string; SaveFileListTemplate holds the same overview records under uint keys.
/// </summary>
public struct SaveFileListProfile {
	public Dictionary<string, SaveOverviewProfile>                 saveFileList;
}


public struct SaveFileListTemplate {
	public Dictionary<uint, SaveOverviewProfile>                 saveFileList;
}


/// <summary>
/// SaveGameConfigData and SaveGameConfigProfile have identical fields, version and language, both
/// strings.
/// </summary>
public struct SaveGameConfigData {
	public string version;
	public string language;
}

public struct SaveGameConfigProfile {
	public string               version;
	public string               language;
}
public struct SaveGameProfile {
	public string                           gameTime;
	public string                           gameFinishTime;
	public string                           gamePhase;
	public string                           timeSpeed;
	public string                           isPaused;
	public string                           uidIndex;
	public string                           level;
	public string                           scenarioId;
	public string                           leftAds;
}

/// <summary>
/// One history entry's cooldown state, isCd and cdFinishTime, stored under the entry's typeId.
/// </summary>
public struct SaveHistoryDataProfile {
	public string                           isCd;
	public string                           cdFinishTime;
	public string                           typeId;
}

/// <summary>
/// One pool of history entries with its own rollCd, type and groupId; SaveHistoryProfile keeps a
/// list of these pools.
/// </summary>
public struct SaveHistoryPoolProfile {
	public List<SaveHistoryDataProfile>         historyData;
	public string                               rollCd;
	public string                               type;
	public string                               groupId;
}

public struct SaveHistoryProfile {
	public List<SaveHistoryPoolProfile>         curActionHistoryPools;
}

public struct SaveOverviewProfile {
	public string                            scenarioId;
	public string                            level;
	public string                            leftTime;
	public string                            maxTime;
}

/// <summary>
/// Same four fields as SaveOverviewProfile but typed: scenarioId is uint, matching the uint keys of
/// SaveFileListTemplate, and level, leftTime and maxTime are int.
/// </summary>
public struct SaveOverviewTemplate {
	public uint                            scenarioId;
	public int                            level;
	public int                            leftTime;
	public int                            maxTime;
}

/// <summary>
/// The whole of save.dat.
/// </summary>
public struct SaveProfile {
	/// <summary>
	/// The four parts nest the records above: game data, player data, a list of SaveCountryProfile
	/// entries and the history pools.
	/// </summary>
	public SaveGameProfile                      gameData;
	public SavePlayerProfile                    playerData;
	public List<SaveCountryProfile>             countryData;
	public SaveHistoryProfile                   historyData;
}

/// <summary>
/// progress maps the game time a country was destroyed to its typeId.
/// </summary>
public struct SavePlayerProfile {
	public string                               gold;
	public string                               actionPoint;
	public string                               counter;
	public string                               stability;
	public string                               goldProduce;
	public Dictionary<string, string>           progress;
	public List<SaveBuildingProfile>            buildingList;
}

/// <summary>
/// A skill's saved state, with isEnabled and isCd kept as text beside cdFinishTime;
/// SaveBuildingProfile lists these per building.
/// </summary>
public struct SaveSkillProfile {
	public string                           typeId;
	public string                           isEnabled;
	public string                           cdFinishTime;
	public string                           isCd;
}

/// <summary>
/// The whole of user.dat; adsDate is the DateTime's own ToString.
/// </summary>
public struct SaveUserProfile {
	public string                               cash;
	/// <summary>
	/// Per-scenario data sits in dictionaries keyed by string, scenarioScores and scenarioComplete,
	/// while unlocks are plain string lists.
	/// </summary>
	public Dictionary<string, string>           scenarioScores;
	public List<string>                         unlockBuildings;
	public List<string>                         unlockScenarios;
	public Dictionary<string, string>           scenarioComplete;
	public string                               isNewUser;
	public string                               isFacebookShared;
	public string                               isTwitterShared;
	public string                               leftAds;
	public string                               adsDate;
}
