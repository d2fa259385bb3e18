/// <summary>
/// Declares the shared enums for achievements, AnalysisEventType, event messages, game mode and
/// version, UI layers, panels, tips, scenes and the FeatureType stats. Where values are implicit
/// they count up from 0 or from the last explicit value, so inserting a member renumbers those
/// after it.
/// </summary>
public enum AchievementMessage
{
    // 打成就消息
    Message_Use_Skill = 0,
    /// <summary>
    /// From here the values match AchievementType by name: Message_Complete_Rank_C is 1 like
    /// Complete_Rank_C, up to Message_Complete_StabilityInLevel and Complete_StabilityInLevel at 7,
    /// so a cast between the two enums lands on the same name.
    /// </summary>
    Message_Complete_Rank_C,
    Message_Complete_Rank_B,
    Message_Complete_Rank_A,
    Message_Complete_Rank_S,
    Message_Complete_Level,
    Message_Complete_TimeInLevel,
    Message_Complete_StabilityInLevel
}

public enum AchievementType : uint
{
    Complete_Rank_C = 1,
    Complete_Rank_B = 2,
    Complete_Rank_A = 3,
    Complete_Rank_S = 4,
    Complete_Level  = 5,
    Complete_TimeInLevel = 6,
    Complete_StabilityInLevel = 7
}
public enum AnalysisEventType
{
    Start_Game,
    Fail_Game,
    Finish_Game,
    Share,
    Payment
}

public enum EventMessage {
    Event_Stability_Change = 0,
    Event_Attention_Change,
    Event_Gold_Change,
    Event_Point_Change,
    Event_Buff_Start,
    Event_Buff_End,
    Event_Add_Spy,
    Event_ClickUI,

	Event_ContinueGuide,

    Event_Resistance_Change,
    Event_Add_Buff,

    /// <summary>
    /// Implicit numbering makes this 11, with Event_ClickUI at 7.
    /// </summary>
    Event_Purchase_Success
}
public enum GameMode {
    DEBUG_TEST,
    RELEASE_TEST,
    RELEASE
}
/// <summary>
/// 游戏版本
/// </summary>
public enum GameVersion {

    /// <summary>
    /// 标准带内购
    /// </summary>
    Standard_IAP,

    /// <summary>
    /// 免费带内购
    /// </summary>
    Free_IAP,

    /// <summary>
    /// 完整版
    /// </summary>
    FULL,

    HD
}
public enum LayerType
{
    /// <summary>
    /// The values rise from Scene to Notice with gaps between them, so a new layer can sit between
    /// two without renumbering.
    /// </summary>
    Scene       = 50,
    Panel       = 200,
    Tips        = 400,
    Notice      = 1000
}

public enum PanelType {
    PanelLoading = 0,
    PanelCity,
    PanelSetting,
    PanelQuest,
    PanelOrganize,
    PanelEventPre,
    PanelCountryDead,
    PanelShotBlue,
    PanelShotYellow,
    PanelShotRed,
    PanelMenu,
    PanelVictory,
    PanelLose,
    PanelGuide,
    PanelBuyScenario,
    PanelBuy,
    PanelOptionMenu,
    PanelNewGame,
    PanelLanguage
}
public enum TipsType {
    TipsText,
    TipsTextWithBtn
}
public enum SceneType {
    SceneLogin,
    SceneGame
}
namespace ENUMS {
    /// <summary>
    /// The country stats that features change, as CountryModel saves them.
    /// </summary>
    public enum FeatureType {
        Resistance,
        MaxStability,
        StabilityDamage,
        AttentionRecovery,
        MaxAttentionPlus,
        MinAttentionPlus,
        CounterPlus,
        SkillSeriesPlus
    }
}
