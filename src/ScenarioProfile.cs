/// <summary>
/// One row of profiles/scenarios. Lists are comma-separated and dates are year.month.day.
/// </summary>
public struct ScenarioProfile {
	public string typeId;
	public string path;
	public string name;
	public string description;
	public string minimapImage;
	public string worldmapFile;
	public string order;
	public string btnimage;
	public string medal;
	/// <summary>
	/// Building ids every new game is given, ahead of those picked from selectableBuildings up to
	/// selectableNum.
	/// </summary>
	public string givenBuildings;
	public string selectableNum;
	public string selectableBuildings;
	/// <summary>
	/// Becomes the player's starting stability in a new game.
	/// </summary>
	public string cultComplete;
	public string rankC;
	public string rankB;
	public string rankA;
	public string rankS;
	public string pointDefault;
	public string pointKill;
	public string goldEasy;
	public string goldNormal;
	public string goldHard;
	public string startGoldeasy;
	public string startGoldnormal;
	public string startGoldhard;
	/// <summary>
	/// Read as year.month.day; a new game's length is the whole days between startDate and endDate.
	/// </summary>
	public string startDate;
	public string endDate;
	public string cameraHeight;
	public string cameraZoomLevel;
	public string cameraCenterPosX;
	public string cameraCenterPosY;
	public string cameraMinPosX;
	public string cameraMinPosY;
	public string cameraMaxPosX;
	public string cameraMaxPosY;
}
