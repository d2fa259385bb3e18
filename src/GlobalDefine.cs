/// <summary>
/// Build-wide settings. PlatformMode.eAIQIYI is 0, the value of GameMode.DEBUG_TEST.
/// </summary>
public class GlobalDefine {
    public static GameMode mode = GameMode.RELEASE;

    public enum PlatformMode {
        eAIQIYI
    }
}
