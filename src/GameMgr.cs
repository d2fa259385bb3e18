using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start, which Unity finds in the first scene, and the running game: its data, clock, pause,
/// save and exit.
/// </summary>
public class GameMgr : MonoBehaviour {
	public static GameMgr instance;

	public GameModel                        gameData;
	public Dictionary<uint, CountryModel>   mCountryList;
	public PlayerModel                      playerData;

	void Awake() {
		instance = this;
		DBMgr.instance.InitDB();
	}

	void Start() {
		SceneMgr.instance.SwitchScene(SceneType.SceneLogin);
	}

	// The game clock counts days, while a game runs unpaused.
	void Update() {
		if (gameData != null && !gameData.isPaused) {
			gameData.gameTime += Time.deltaTime * gameData.timeSpeed;
		}
	}

	public bool CheckNetwork() {
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Pays the building's price in cash, unlocks it and saves user.dat.
	/// </summary>
	public void UnLockBuilding(uint id) {
		DBMgr.instance.userData.cash -= (int)DBMgr.instance.buildingTemplates[id].price;
		DBMgr.instance.userData.unlockBuildings.Add(id);
		DBMgr.instance.SaveUserData(DBMgr.instance.userData);
	}

	public void PauseGame() {
		gameData.isPaused = true;
	}

	public void RestoreGame() {
		gameData.isPaused = false;
	}

	/// <summary>
	/// All its work comes before the first yield, since PanelMenu closes (and so stops its
	/// coroutines) right after starting it.
	/// </summary>
	public IEnumerator CreateNewGame(uint type, int level, List<uint> buildings) {
		DBMgr.instance.LoadScenarioData(type);
		ScenarioTemplate scenario = DBMgr.instance.mScenarioData.mScenarioTemplate;
		// The game ends at the scenario's end date, counted in days from its start date.
		TimeSpan length = new DateTime(scenario.endDate[0], scenario.endDate[1], scenario.endDate[2])
			- new DateTime(scenario.startDate[0], scenario.startDate[1], scenario.startDate[2]);
		gameData = new GameModel(type, level, (float)length.TotalDays);

		mCountryList = new Dictionary<uint, CountryModel>();
		foreach (CountryTemplate country in DBMgr.instance.mScenarioData.mCountryTemplates.Values) {
			mCountryList.Add(country.typeId, new CountryModel(country, level));
		}

		playerData = new PlayerModel();
		playerData.gold = (int)scenario.initGold[level];
		playerData.actionPoint = scenario.pointDefault;
		playerData.goldProduce = (int)scenario.goldProduce[level];
		playerData.stability = scenario.cultComplete;
		foreach (uint id in buildings) {
			playerData.buildingList.Add(new BuildingModel(id));
		}

		DBMgr.instance.LoadHistoryData(new SaveHistoryProfile());
		foreach (AchievementModel ach in DBMgr.instance.userData.achievementList[type].Values) {
			ach.RegistEvent();
		}
		SceneMgr.instance.SwitchScene(SceneType.SceneGame);
		yield return null;
	}

	public void SaveGame() {
		DBMgr.instance.SaveData();
	}

	public void ExitGame() {
		gameData = null;
		SceneMgr.instance.SwitchScene(SceneType.SceneLogin);
	}
}
