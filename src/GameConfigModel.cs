/// <summary>
/// Game settings, kept in gameconfig.dat.
/// </summary>
public class GameConfigModel {
	public string version;
	public string language = "en";

	public GameConfigModel(string version) {
		this.version = version;
	}

	public GameConfigModel(SaveGameConfigProfile data) {
		version = data.version;
		language = data.language;
	}

	/// <summary>
	/// Saves at once; screens opened after this use the new language.
	/// </summary>
	public void ChangeLan(string lan) {
		language = lan;
		DBMgr.instance.SaveGameConfigData(this);
	}
}
