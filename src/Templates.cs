/*
 * Holds the static game data as plain structs, one per kind of row, each with a uint typeId;
 * SkillModel, for one, takes its SkillTemplate from DBMgr.instance.skillTemplates by that id.
 * Because they are structs, each assignment or read from a collection copies a template. The
 * copies still share the same List and array objects, so changing such a list through any copy
 * changes it for all. The enum-typed fields use HistoryType and FeatureType from ENUMS.
 */
using System.Collections.Generic;
using UnityEngine;
using ENUMS;

/// <summary>
/// The typed forms of the profile rows, as DBMgr converts them. Lists of three are indexed by the
/// level: easy, normal, hard.
/// </summary>
public struct ScenarioTemplate {
	public uint                         typeId;
	public string                       path;
	public string                       name;
	public string                       description;
	public string                       minimapImage;
	public string                       worldmapFile;
	public uint                         order;
	public string                       btnimage;
	public string                       medal;
	public List<uint>                   givenBuildings;
	/// <summary>
	/// A byte, so at most 255.
	/// </summary>
	public byte                         selectableNum;
	public List<uint>                   selectableBuildings;
	public uint                         cultComplete;
	public uint                         rankC;
	public uint                         rankB;
	public uint                         rankA;
	public uint                         rankS;
	public uint                         pointDefault;
	public List<uint>                   pointKill;
	public List<float>                  goldProduce;
	public List<float>                  initGold;
	/// <summary>
	/// Each part is a ushort, 0 to 65535; the array's length is not fixed here but set wherever the
	/// array is made.
	/// </summary>
	public ushort[]                     startDate;
	public ushort[]                     endDate;
	public float                        cameraHeight;
	public float                        cameraZoomLevel;
	/// <summary>
	/// Vector2 is a value type, so a template left unset has the camera centre and both bounds at
	/// (0, 0).
	/// </summary>
	public Vector2                      cameraCenterPos;
	public Vector2                      cameraMinPos;
	public Vector2                      cameraMaxPos;
}

public struct CountryTemplate {
	public string                       minimapCountry;
	public uint                         typeId;
	public string                       name;
	public string                       image;
	/// <summary>
	/// Unity's Color holds float channels, usually 0 to 1; an unset one is (0, 0, 0, 0), fully
	/// transparent black.
	/// </summary>
	public Color                        color;
	public string                       bgmSuffix;
	public string                       cityIcon;
	public string                       kingIcon;
	public int                          mapCountryId;
	public List<string>                 description;
	public List<string>                 spyDescription;
	/// <summary>
	/// A list of lists: the inner lists can differ in length, and a copy of the template shares
	/// them as well.
	/// </summary>
	public List<List<uint>>             features;
	public List<List<uint>>             allyList;
	public List<float>                  allyConnect;
	public List<float>                  allyAttention;
	public List<uint>                   destroyHistory;
	public List<float>                  attentionFade;
	public List<float>                  completeRecovery;
	public List<float>                  maxComplete;
	public List<float>                  maxAttention;
	public List<float>                  counter;
	public List<string>                 kingDesc;
}

/// <summary>
/// Holds SkillProfile's numeric columns as uint rather than text, so a value such as -1 or 2.5
/// cannot be held.
/// </summary>
public struct SkillTemplate {
	public uint                         typeId;
	public string                       skillName;
	public string                       skillIcon;
	public string                       skillDescBoard;
	public uint                         skillCost;
	public uint                         skillResult;
	public uint                         skillAttention;
	/// <summary>
	/// A whole number, while SkillModel tracks cdFinishTime as a float.
	/// </summary>
	public uint                         skillCd;
	public uint                         duration;
	public string                       effect;
	public string                       uiEffect;
	public string                       sound;
}

public struct BuildingTemplate {
	public uint                         typeId;
	public byte                         groupId;
	public uint                         order;
	public string                       name;
	public string                       icon;
	public string                       iconBg;
	public uint                         price;
	public List<uint>                   skillUnlock;
	public List<uint>                   scenarioId;
	public List<uint>                   skillList;
}

public struct AchievementTemplate {
	public uint                         typeId;
	public uint                         scenarioId;
	public string                       name;
	public string                       icon;
	public string                       desc;
	/// <summary>
	/// A ushort, 0 to 65535.
	/// </summary>
	public ushort                       num;
	public uint                         achieveType;
	public List<float>                  target;
}

public struct ScenarioInfoTemplate {
	public uint                         typeId;
	/// <summary>
	/// Fixed-length arrays, unlike most collection fields in these templates, which are Lists.
	/// </summary>
	public int[]                        point;
	public string[]                     hint;
	public string[]                     other;
}

public struct HistoryTemplate {
	public uint                         typeId;
	public uint                         eventId;
	public HistoryType                  type;
	public uint                         phase;
	public uint                         country;
	/// <summary>
	/// Signed, so a weight may be zero or negative.
	/// </summary>
	public int                          weight;
	public List<uint>                   featureIdList;
	public uint                         triggerEra;
	public uint                         duration;
	public float                        cd;
	public float                        rollCd;
	public string                       icon;
	public string                       tittle;
	public string                       mailDesc;
	public string                       spyDesc;
	public string                       effect;
	public string                       sound;
	public bool                         hint;
}

public struct FeatureTemplate {
	public uint                         typeId;
	public string                       name;
	public FeatureType                  type;
	public uint                         param;
	/// <summary>
	/// value and percent are signed ints, so either can be negative.
	/// </summary>
	public int                          value;
	public int                          percent;
}
