/*
 * Loads and saves all game data for a Unity game. Static JSON tables are read as TextAssets
 * through PoolMgr, parsed by LitJson into string-typed profile objects, and converted field by
 * field into typed templates. Player state lives in JSON files under persistentDataPath/savedata.
 * InitDB must run first and in its fixed order, because later steps read earlier results.
 * LoadScenarioData adds the per-difficulty tables for one scenario, LoadData rebuilds a saved
 * session into GameMgr and HistoryMgr, and SaveData writes that session back with every value
 * turned into a string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using LitJson;
using UnityEngine;
using ENUMS;

/// <summary>
/// Loaded tables and user data are public fields that other managers read directly, and one
/// instance is shared through the instance property.
/// </summary>
public class DBMgr
{
	/// <summary>
	/// The constructor assigns this field, so the most recently constructed DBMgr becomes the
	/// shared one, even when it was created with new instead of through instance.
	/// </summary>
	private static DBMgr _instance;
	public List<string> mScenarioList;

	// 选择界面相关
	public Dictionary<ushort, ScenarioTemplate> mSelectableScenarioTemplates;
	// 各剧本中能够选择的国家
	// 一级key ： 剧本ID
	// 二级key ： 国家ID
	public Dictionary<ushort, Dictionary<ushort, CountryTemplate>> mSelectableCountryTemplates;

	// 当前剧本数据
	public ScenarioModel mScenarioData;


	// ================================================
	// 所有剧本数据模型
	// 以剧本ID为key值
	// ================================================
	public Dictionary<uint, ScenarioModel> scenarioModels;
	// 所有技能模板模型
	// 以技能库ID为key值
	// ================================================
	public Dictionary<uint, SkillTemplate> skillTemplates;
	// 所有建筑模板模型
	// 以建筑库ID为key值
	// ================================================
	public Dictionary<uint, BuildingTemplate> buildingTemplates;
	// 所有成就模板类型
	// 以成就库ID为key值
	// ================================================
	public Dictionary<uint, AchievementTemplate> achievementTemplates;
	// 所有剧本辅助信息模板
	// 以剧本库ID为key值
	// 难度表
	// ================================================
	public Dictionary<uint, ScenarioInfoTemplate> scenarioInfoTemplates;

	// 用户数据
	public UserModel userData;

	// 游戏版本号
	public string version;
	// 本地化文本
	// 一级key ： 文本对应的名称
	// 二级key ：  语言
	public Dictionary<string, Dictionary<string, string>> gameStrings;

	// 游戏设置
	public GameConfigModel gameConfig;


	/// <summary>
	/// Construction only registers the object as the shared instance; every table dictionary and
	/// userData stay null until InitDB fills them.
	/// </summary>
	public DBMgr()
	{
		_instance = this;
		mScenarioList = new List<string>();
	}


	// 单例
	public static DBMgr instance
	{
		// Creates a DBMgr on first access; that creation loads nothing, so callers still need
		// InitDB before reading any table.
		get
		{
			if (_instance == null)
			{
				_instance = new DBMgr();
			}
			return _instance;
		}
	}


	// ================================================
	// 初始化数据库
	// 包括剧本模板、国家模板、用户数据
	// ================================================
	public void InitDB()
	{
		// 读取版本号
		Log.Debug("读取版本号");
		// The version is read before the game config because LoadGameConfigData passes it to a
		// fresh GameConfigModel when gameconfig.dat is empty.
		LoadVersion();
		// 读取游戏设置
		Log.Debug("读取游戏设置");
		gameConfig = LoadGameConfigData();
		// The running build's version replaces whatever version the saved config held, but only in
		// memory; the file keeps its old value until SaveGameConfigData runs.
		gameConfig.version = version;
		// 读取本地化文件
		Log.Debug("读取本地化字符串");
		// GetStrByName needs both gameStrings and gameConfig.language, so both are ready here
		// before any scenario data is touched.
		gameStrings = LoadGameString();
		// 读取剧本数据配置
		Log.Debug("读取剧本列表");
		// LoadScenarioList adds to this dictionary instead of creating it, so the dictionary must
		// exist before that call.
		scenarioModels = new Dictionary<uint, ScenarioModel>();
		LoadScenarioList();
		// 读取建筑数据
		Log.Debug("读取建筑配置");
		buildingTemplates = LoadBuildingTemplates();
		// 读取技能数据
		Log.Debug("读取技能配置");
		skillTemplates = LoadSkillTemplates();
		// 读取成就数据
		Log.Debug("读取成就配置");
		// Achievement templates have to be in place before LoadAchieveData at the end of InitDB,
		// which builds the player's achievement table by walking these templates.
		achievementTemplates = LoadAchievementTemplates();

		// 读取选择界面所需的各剧本配置
		Log.Debug("读取选择界面需要的各剧本配置");
		mSelectableScenarioTemplates = new Dictionary<ushort, ScenarioTemplate>();
		mSelectableCountryTemplates = new Dictionary<ushort, Dictionary<ushort, CountryTemplate>>();

		// Country templates are attached to every scenario up front, read from each scenario's
		// path under profiles/scenarios; history and feature tables wait until LoadScenarioData
		// for the chosen scenario.
		foreach (ScenarioModel scenario in scenarioModels.Values)
		{
			scenario.mCountryTemplates = LoadCountryTemplates(scenario.mScenarioTemplate.path);
			Log.Debug("读取完成！！");
		}

		// 读取剧本的一些辅助信息（辅助信息，如评价、等级等）
		Log.Debug("读取剧本一些辅助信息 ");
		// Scenario info comes from profiles/difficult and is keyed by its own typeId, independent
		// of scenarioModels.
		scenarioInfoTemplates = LoadScenarioInfoTemplates();

		// 获取玩家数据
		userData = LoadUserData();
		// 刷新成就
		userData.achievementList = LoadAchieveData();
		Log.Debug("初始化数据完成！！！");

	}


	// ================================================
	// 加载版本号
	// ================================================
	public void LoadVersion()
	{
		// The whole text of the ver asset becomes the version string as it stands, with no
		// trimming or parsing.
		TextAsset ta = PoolMgr.instance.Load<TextAsset>("ver");
		version = ta.ToString();
	}



	// ================================================
	// 加载用户数据
	// ================================================
	public UserModel LoadUserData()
	{
		// Ensures that the savedata folder and user.dat exist, creating an empty file when needed,
		// so the reader below never opens a missing path. An empty file marks a first run: a
		// default UserModel is built and written at once, so the next start finds JSON instead of
		// an empty file.
		string path = Application.persistentDataPath + "/savedata/user.dat";
		if (!Directory.Exists(Application.persistentDataPath + "/savedata"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/savedata");
			// File.Create returns an open stream; closing it at once frees the handle so the
			// StreamReader below can open the same file.
			File.Create(path).Close();
		}
		else if (!File.Exists(path))
		{
			File.Create(path).Close();
		}
		// 逻辑开始
		if (File.Exists(path))
		{
			// 存档存在
			StreamReader sr = new StreamReader(path);
			string jsonStr = sr.ReadToEnd();
			// An empty string covers both a file created just above and an existing file with no
			// content; both lead to a new default profile.
			if (jsonStr != string.Empty)
			{
				// The reader is closed before parsing, so malformed JSON leaves no handle open.
				sr.Close();
				// The parsed SaveUserProfile holds every value as a string; the UserModel
				// constructor receives it and builds the in-memory model.
				SaveUserProfile usd = JsonMapper.ToObject<SaveUserProfile>(jsonStr);
				Log.Debug("读取用户数据");
				UserModel userData = new UserModel(usd);
				return userData;
			}
			else
			{
				// 存档为空
				sr.Close();
				// 创建新的存档
				UserModel userData = new UserModel();
				// Writing the default model right away means user.dat holds valid JSON from the
				// first run on.
				SaveUserData(userData);
				return userData;
			}
		}
		else
		{
			// 存档不存在
			// 创建新的存档
			UserModel userData = new UserModel();
			SaveUserData(userData);
			return userData;
		}
	}



	// ================================================
	// 加载游戏设置
	// ================================================
	public GameConfigModel LoadGameConfigData()
	{
		// Uses the same create-if-missing pattern as LoadUserData, here for gameconfig.dat, so
		// both files are guaranteed to exist after InitDB.
		string path = Application.persistentDataPath + "/savedata/gameconfig.dat";
		if (!Directory.Exists(Application.persistentDataPath + "/savedata"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/savedata");
			File.Create(path).Close();
		}
		else if (!File.Exists(path))
		{
			File.Create(path).Close();
		}
		// 逻辑开始
		if (File.Exists(path))
		{
			// 存档存在
			StreamReader sr = new StreamReader(path);
			string jsonStr = sr.ReadToEnd();
			if (jsonStr != string.Empty)
			{
				sr.Close();
				SaveGameConfigProfile usd = JsonMapper.ToObject<SaveGameConfigProfile>(jsonStr);
				Log.Debug("读取游戏设置数据");
				GameConfigModel gameConfig = new GameConfigModel(usd);

				return gameConfig;
			}
			else
			{
				// 存档为空
				sr.Close();
				// 创建新的游戏设置存档
				GameConfigModel gameConfig = new GameConfigModel(version);
				// The new config is seeded with the current version, which is why LoadVersion runs
				// first in InitDB.
				this.SaveGameConfigData(gameConfig);
				return gameConfig;
			}
		}
		else
		{
			// 存档不存在
			// 创建新的游戏设置存档
			GameConfigModel gameConfig = new GameConfigModel(version);
			this.SaveGameConfigData(gameConfig);
			return gameConfig;
		}
	}


	// ================================================
	// 加载游戏本地化文件
	// ================================================
	public Dictionary<string, Dictionary<string, string>> LoadGameString()
	{
		// profiles/languages is one JSON object mapping each string name to an object of language
		// to text, so the result reads as gameStrings[name][language], the shape GetStrByName
		// walks.
		TextAsset languages = PoolMgr.instance.Load<TextAsset>("profiles/languages");
		if (languages == null)
		{
			Log.Error("本地化文件不存在！！ profiles/languages");
		}
		string json = languages.ToString();
		Dictionary<string, Dictionary<string, string>> srcData = JsonMapper.ToObject<Dictionary<string, Dictionary<string, string>>>(json);
		if (srcData == null)
		{
			Log.Error("没有本地化数据！！ profiles/languages");
		}
		else
		{
			Log.Debug("读取本地化文件完成！  profiles/languages");
		}
		return srcData;
	}



	// ================================================
	// 加载玩家成就数据
	// ================================================
	public Dictionary<uint, Dictionary<uint, AchievementModel>> LoadAchieveData()
	{
		// Merges saved achievement progress with the current templates. Each template yields one
		// AchievementModel, taken from the save when its typeId was saved and built fresh from the
		// template otherwise. Saved entries whose typeId has no template are dropped, because only
		// templates are iterated. The merged table is then written back, so the file always
		// matches the current template set.
		string path = Application.persistentDataPath + "/savedata/achievement.dat";
		if (!Directory.Exists(Application.persistentDataPath + "/savedata"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/savedata");
			File.Create(path).Close();
		}
		else if (!File.Exists(path))
		{
			File.Create(path).Close();
		}

		// 逻辑开始
		StreamReader sr = new StreamReader(path);
		string jsonStr = sr.ReadToEnd();
		// The reader is closed before parsing, so a parse failure leaves no file handle open.
		sr.Close();

		List<SaveAchievementProfile> srcList;
		// An empty file, such as one created just above, becomes an empty list, so every
		// achievement starts from its template.
		if (jsonStr != string.Empty)
		{
			// 存档存在
			srcList = JsonMapper.ToObject<List<SaveAchievementProfile>>(jsonStr);
			Log.Debug("读取用户数据");
		}
		// 存档不存在
		else
		{
			srcList = new List<SaveAchievementProfile>();
		}

		// Saved entries are indexed by numeric typeId; Dictionary.Add throws if the file holds two
		// entries with the same typeId.
		Dictionary<uint, SaveAchievementProfile> dicSrc = new Dictionary<uint, SaveAchievementProfile>();

		foreach (SaveAchievementProfile usd in srcList)
		{
			dicSrc.Add(uint.Parse(usd.typeId), usd);
		}

		Dictionary<uint, Dictionary<uint, AchievementModel>> outData = new Dictionary<uint, Dictionary<uint, AchievementModel>>();


		// The result is grouped by scenario, then by achievement typeId; for example, a template
		// with typeId 301 and scenarioId 2 lands in outData[2][301], and the first achievement of
		// a scenario creates its inner dictionary.
		foreach (AchievementTemplate achieveTemplate in achievementTemplates.Values)
		{
			AchievementModel outModel;
			if (dicSrc.ContainsKey(achieveTemplate.typeId))
			{
				outModel = new AchievementModel(dicSrc[achieveTemplate.typeId]);
			}
			else
			{
				outModel = new AchievementModel(achieveTemplate);
			}
			// The grouping key comes from the model's templateData, so saved and fresh models are
			// grouped the same way.
			uint scenarioId = outModel.templateData.scenarioId;
			// 已经存在该剧本key
			if (outData.ContainsKey(scenarioId))
			{
				outData[scenarioId].Add(outModel.typeId, outModel);
			}
			// 不存在
			else
			{
				Dictionary<uint, AchievementModel> scenarioAch = new Dictionary<uint, AchievementModel>();
				scenarioAch.Add(outModel.typeId, outModel);
				outData.Add(scenarioId, scenarioAch);
			}
		}

		// 初始化时保存一次，防止模板中新添加项
		this.SaveAchievementData(outData);

		return outData;
	}




	// ================================================
	// 保存游戏结果
	// 更新剧本完成进度与最高分数，并写入用户存档
	// ================================================
	public void SaveGameResult(uint scenarioId, int score)
	{
		// Keeps the best record for each scenario. The completion level, taken from the current
		// GameMgr game, is only raised, never lowered: stored 1 and finished at level 2 gives 2,
		// while finished at 0 keeps 1. The first finish of a scenario stores its level directly.
		if (userData.scenarioComplete.ContainsKey(scenarioId))
		{
			if (userData.scenarioComplete[scenarioId] < GameMgr.instance.gameData.level)
			{
				// 更新存档进度
				userData.scenarioComplete[scenarioId] = GameMgr.instance.gameData.level;
			}
		}
		else
		{
			userData.scenarioComplete.Add(scenarioId, GameMgr.instance.gameData.level);
		}


		// The score follows the same rule of keeping the maximum: a stored 800 and a new 650 keep
		// 800, and a new 900 replaces it.
		if (userData.scenarioScores.ContainsKey(scenarioId))
		{
			if (userData.scenarioScores[scenarioId] < score)
			{
				// 更新分数记录
				userData.scenarioScores[scenarioId] = score;
			}
		}
		else
		{
			userData.scenarioScores.Add(scenarioId, score);
		}
		// 存储数据
		SaveUserData(userData);
	}


	// ================================================
	// 储存用户数据
	// ================================================
	public void SaveUserData(UserModel userData)
	{
		// Flattens UserModel into a SaveUserProfile of strings and overwrites user.dat in UTF-8,
		// because the StreamWriter is opened with append set to false.
		string path = Application.persistentDataPath + "/savedata/user.dat";
		StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.UTF8);
		SaveUserProfile saveData = new SaveUserProfile();
		saveData.cash = userData.cash.ToString();
		// 剧本分数
		saveData.scenarioScores = new Dictionary<string, string>();
		// JSON object keys are strings, so both the scenario id keys and the score values are
		// stringified here and handed back as strings to the UserModel constructor on load.
		foreach (KeyValuePair<uint, int> item in userData.scenarioScores)
		{
			saveData.scenarioScores.Add(item.Key.ToString(), item.Value.ToString());
		}
		// 已解锁建筑
		saveData.unlockBuildings = new List<string>();
		// Every collection is created even when empty, so the written JSON always carries these
		// keys as empty arrays or objects instead of null.
		saveData.unlockScenarios = new List<string>();

		saveData.scenarioComplete = new Dictionary<string, string>();

		foreach (var bid in userData.unlockBuildings)
		{
			saveData.unlockBuildings.Add(bid.ToString());
		}
		// 已解锁剧本
		foreach (var sid in userData.unlockScenarios)
		{
			saveData.unlockScenarios.Add(sid.ToString());
		}
		// 剧本完成进度
		foreach (KeyValuePair<uint, int> item in userData.scenarioComplete)
		{
			saveData.scenarioComplete.Add(item.Key.ToString(), item.Value.ToString());
		}

		// Boolean flags are written through bool.ToString, giving "True" or "False".
		saveData.isNewUser = userData.isNewUser.ToString();
		saveData.isFacebookShared = userData.isFacebookShared.ToString();
		saveData.isTwitterShared = userData.isTwitterShared.ToString();

		saveData.leftAds = userData.leftAds.ToString();
		saveData.adsDate = userData.adsDate.ToString();
		string jsonString = JsonMapper.ToJson(saveData);
		sw.Write(jsonString);
		sw.Close();
	}



	// ================================================
	// 储存游戏设置
	// ================================================
	public void SaveGameConfigData(GameConfigModel gameConfig)
	{
		// Only version and language are persisted; any other state held in GameConfigModel is not
		// written to gameconfig.dat.
		string path = Application.persistentDataPath + "/savedata/gameconfig.dat";
		StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.UTF8);
		SaveGameConfigProfile saveData = new SaveGameConfigProfile();
		saveData.version = gameConfig.version;
		saveData.language = gameConfig.language;
		string jsonString = JsonMapper.ToJson(saveData);
		sw.Write(jsonString);
		sw.Close();
	}


	// ================================================
	// 储存成就数据
	// ================================================
	public void SaveAchievementData(Dictionary<uint, Dictionary<uint, AchievementModel>> data)
	{
		string path = Application.persistentDataPath + "/savedata/achievement.dat";
		StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.UTF8);

		// Achievements are written as one flat list, without the scenario grouping;
		// LoadAchieveData rebuilds that grouping from the templates.
		List<SaveAchievementProfile> saveData = new List<SaveAchievementProfile>();

		foreach (Dictionary<uint, AchievementModel> scenarioAch in data.Values)
		{
			foreach (AchievementModel ach in scenarioAch.Values)
			{
				SaveAchievementProfile item = new SaveAchievementProfile();
				item.typeId = ach.typeId.ToString();
				item.isComplete = ach.isComplete.ToString();
				item.progress = new List<string>();
				// Each progress value is stored as one string in the same order, so the list
				// length on load matches what the model held here.
				foreach (float pro in ach.progress)
				{
					item.progress.Add(pro.ToString());
				}
				saveData.Add(item);
			}
		}

		string jsonString = JsonMapper.ToJson(saveData);
		sw.Write(jsonString);
		sw.Close();
	}



	/// <summary>
	/// Makes the scenario current and attaches its history and feature tables. The history files
	/// are added in the order easy, normal, hard, so mHistoryTemplates index 0, 1 and 2 line up
	/// with gameData.level as used by LoadHistoryData. scenarioModels[scenarioId] throws
	/// KeyNotFoundException for an id that LoadScenarioList did not load.
	/// </summary>
	public void LoadScenarioData(uint scenarioId)
	{
		// 获取当前剧本数据
		this.mScenarioData = scenarioModels[scenarioId];

		// 读取剧本事件信息
		Log.Debug("获取剧本事件信息");
		scenarioModels[scenarioId].mHistoryTemplates.Add(LoadHistoryTemplates(
			scenarioModels[scenarioId].mScenarioTemplate.path + "/history_easy"));
		scenarioModels[scenarioId].mHistoryTemplates.Add(LoadHistoryTemplates(
			scenarioModels[scenarioId].mScenarioTemplate.path + "/history_normal"));
		scenarioModels[scenarioId].mHistoryTemplates.Add(LoadHistoryTemplates(
			scenarioModels[scenarioId].mScenarioTemplate.path + "/history_hard"));

		// 读取剧本特性配置信息
		Log.Debug("获取特性信息");
		// Feature templates replace any table assigned earlier, because this is a plain
		// assignment.
		scenarioModels[scenarioId].mFeatureTemplates = LoadFeatureTemplates(
			scenarioModels[scenarioId].mScenarioTemplate.path);

		Log.Debug("读取所有配置完成！！！");
	}


	// ================================================
	// 加载剧本数据配置信息
	// ================================================
	void LoadScenarioList()
	{
		Log.Debug("读取剧本数据配置文件");
		// 初始化剧本
		Debug.Log("datapath = " + Application.dataPath);
		Debug.Log("persistantPath = " + Application.persistentDataPath);
		// profiles/scenarios is a JSON object whose "scenarios" key holds a list of
		// ScenarioProfile with every field as a string; each entry becomes a ScenarioTemplate
		// wrapped in a new ScenarioModel.
		TextAsset scenarios = PoolMgr.instance.Load<TextAsset>("profiles/scenarios");
		if (scenarios == null)
		{
			Log.Error("剧本文件不存在！！ profiles/scenarios");
		}
		string json = scenarios.ToString();
		Dictionary<string, List<ScenarioProfile>> srcData = JsonMapper.ToObject<Dictionary<string, List<ScenarioProfile>>>(json);
		if (srcData == null || !srcData.ContainsKey("scenarios"))
		{
			Log.Error("没有剧本数据！！ profiles/scenarios");
		}
		else
		{
			Log.Debug("读取剧本配置文件完成！  profiles/scenarios");
		}


		Dictionary<uint, ScenarioTemplate> outData = new Dictionary<uint, ScenarioTemplate>();

		Log.Debug("转换剧本配置");
		// Every field below is parsed from text, so a malformed value throws and stops scenario
		// loading; the debug line before each step records which field was reached.
		for (int i = 0; i < srcData["scenarios"].Count; i++)
		{
			ScenarioProfile item = srcData["scenarios"][i];
			ScenarioTemplate template = new ScenarioTemplate();
			ScenarioModel scenarioModel = new ScenarioModel();

			Log.Debug("剧本  " + item.typeId + " 转换剧本id");
			template.typeId = uint.Parse(item.typeId);
			Log.Debug("剧本  " + item.typeId + " 转换剧本路径");
			template.path = item.path;
			Log.Debug("剧本  " + item.typeId + " 转换名称");
			template.name = item.name;
			Log.Debug("剧本  " + item.typeId + " 转换描述");
			template.description = item.description;
			Log.Debug("剧本  " + item.typeId + " 转换小地图文件");
			template.minimapImage = item.minimapImage;
			Log.Debug("剧本  " + item.typeId + " 转换世界地图文件");
			template.worldmapFile = item.worldmapFile;
			Log.Debug("剧本  " + item.typeId + " 转换排列顺序");
			template.order = uint.Parse(item.order);
			Log.Debug("剧本  " + item.typeId + " 转换剧本图片");
			template.btnimage = item.btnimage;
			template.medal = item.medal;

			Log.Debug("剧本  " + item.typeId + " 转换默认建筑");
			// givenBuildings is a comma list in which each "0" is skipped, not treated as an end
			// marker: "0" gives an empty list, and "101,0,102" still yields 101 and 102.
			string[] buildings = item.givenBuildings.Split(',');
			template.givenBuildings = new List<uint>();
			foreach (string curb in buildings)
			{
				if (curb != "0")
				{
					template.givenBuildings.Add(uint.Parse(curb));
				}
			}
			Log.Debug("剧本  " + item.typeId + " 转换可选建筑数量");
			// byte.Parse limits the count to 0..255 and throws for anything larger.
			template.selectableNum = byte.Parse(item.selectableNum);
			Log.Debug("剧本  " + item.typeId + " 转换可选建筑");
			string[] canbuildings = item.selectableBuildings.Split(',');
			template.selectableBuildings = new List<uint>();
			foreach (string curb in canbuildings)
			{
				if (curb != "0")
				{
					template.selectableBuildings.Add(uint.Parse(curb));
				}
			}
			Log.Debug("剧本  " + item.typeId + " 转换组织完整度");
			template.cultComplete = uint.Parse(item.cultComplete);
			Log.Debug("剧本  " + item.typeId + " 转换评价c要求分数");
			template.rankC = uint.Parse(item.rankC);
			Log.Debug("剧本  " + item.typeId + " 转换评价b要求分数");
			template.rankB = uint.Parse(item.rankB);
			Log.Debug("剧本  " + item.typeId + " 转换评价a要求分数");
			template.rankA = uint.Parse(item.rankA);
			Log.Debug("剧本  " + item.typeId + " 转换评价s要求分数");
			template.rankS = uint.Parse(item.rankS);
			Log.Debug("剧本  " + item.typeId + " 转换初始组织点数");
			template.pointDefault = uint.Parse(item.pointDefault);
			Log.Debug("剧本  " + item.typeId + " 转换消灭国家后获得的组织点数");
			// Unlike the building lists, every entry here is parsed, including "0", so "0" yields
			// a list holding a single zero.
			string[] points = item.pointKill.Split(',');
			template.pointKill = new List<uint>();
			foreach (string point in points)
			{
				template.pointKill.Add(uint.Parse(point));
			}

			Log.Debug("剧本  " + item.typeId + " 转换金币获取速度");
			// Three values indexed 0 easy, 1 normal and 2 hard. The invariant culture makes a dot
			// the decimal separator on any device locale, so "1.5" always reads as 1.5.
			template.goldProduce = new List<float>();
			template.goldProduce.Add(float.Parse(item.goldEasy, CultureInfo.InvariantCulture));
			template.goldProduce.Add(float.Parse(item.goldNormal, CultureInfo.InvariantCulture));
			template.goldProduce.Add(float.Parse(item.goldHard, CultureInfo.InvariantCulture));
			Log.Debug("剧本  " + item.typeId + " 转换初始金币");
			// The start gold uses the same easy, normal, hard order as goldProduce, so both lists
			// are indexed by the same difficulty.
			template.initGold = new List<float>();
			template.initGold.Add(float.Parse(item.startGoldeasy, CultureInfo.InvariantCulture));
			template.initGold.Add(float.Parse(item.startGoldnormal, CultureInfo.InvariantCulture));
			template.initGold.Add(float.Parse(item.startGoldhard, CultureInfo.InvariantCulture));

			Log.Debug("剧本  " + item.typeId + " 转换开始年代");
			// Dates are written as dot-separated parts a.b.c and stored as ushort[]{a, b, c}. With
			// fewer than three parts, only an error is logged and startDate keeps its default,
			// while parts beyond the third are ignored.
			string[] startDate = item.startDate.Split('.');
			if (startDate.Length < 3)
			{
				Log.Error("年代数据错误");
			}
			else
			{
				// ushort.Parse throws for a negative part or one above 65535.
				ushort year = ushort.Parse(startDate[0]);
				ushort month = ushort.Parse(startDate[1]);
				ushort day = ushort.Parse(startDate[2]);
				template.startDate = new ushort[] { year, month, day };
			}


			Log.Debug("剧本  " + item.typeId + " 转换结束年代");
			string[] endDate = item.endDate.Split('.');
			if (endDate.Length < 3)
			{
				Log.Error("年代数据错误");
			}
			else
			{
				ushort year = ushort.Parse(endDate[0]);
				ushort month = ushort.Parse(endDate[1]);
				ushort day = ushort.Parse(endDate[2]);
				template.endDate = new ushort[] { year, month, day };
			}


			Log.Debug("剧本  " + item.typeId + " 转换相机高度");
			template.cameraHeight = float.Parse(item.cameraHeight, CultureInfo.InvariantCulture);
			Log.Debug("剧本  " + item.typeId + " 转换地图缩进");
			template.cameraZoomLevel = float.Parse(item.cameraZoomLevel, CultureInfo.InvariantCulture);
			Log.Debug("剧本  " + item.typeId + " 转换相机中心位置");
			// Each camera vector is built from separate X and Y fields, both parsed with the
			// invariant culture.
			template.cameraCenterPos = new Vector2(float.Parse(item.cameraCenterPosX, CultureInfo.InvariantCulture),
				float.Parse(item.cameraCenterPosY, CultureInfo.InvariantCulture));
			Log.Debug("剧本  " + item.typeId + " 转换相机最小边界");
			template.cameraMinPos = new Vector2(float.Parse(item.cameraMinPosX, CultureInfo.InvariantCulture),
				float.Parse(item.cameraMinPosY, CultureInfo.InvariantCulture));
			Log.Debug("剧本  " + item.typeId + " 转换相机最大边界");
			template.cameraMaxPos = new Vector2(float.Parse(item.cameraMaxPosX, CultureInfo.InvariantCulture),
				float.Parse(item.cameraMaxPosY, CultureInfo.InvariantCulture));

			scenarioModel.mScenarioTemplate = template;

			// Dictionary.Add throws on a repeated typeId, so scenario ids in profiles/scenarios
			// must be unique.
			scenarioModels.Add(template.typeId, scenarioModel);
		}
	}


	/// <summary>
	/// Builds the country table for one scenario from profiles/scenarios/&lt;path&gt;/countries.
	/// Most country fields come in groups suffixed 1 to 3, which are stored as three-element lists
	/// indexed 0 to 2 in suffix order, matching the three history tables loaded per scenario.
	/// Countries are keyed by typeId, and a repeated id throws at Add.
	/// </summary>
	Dictionary<uint, CountryTemplate> LoadCountryTemplates(string path)
	{
		Log.Debug("读取国家数据配置文件");
		TextAsset countries = PoolMgr.instance.Load<TextAsset>(
			"profiles/scenarios/" + path + "/countries");
		if (countries == null)
		{
			Log.Error("国家文件不存在！！ profiles/scenarios/" + path + "/countries");
		}
		string json = countries.ToString();
		Dictionary<string, List<CountryProfile>> srcData = JsonMapper.ToObject<Dictionary<string, List<CountryProfile>>>(json);
		if (srcData == null || !srcData.ContainsKey("countries"))
		{
			Log.Error("没有国家数据！！ profiles/scenarios/" + path + "/countries");
		}
		else
		{
			Log.Debug("读取国家数据配置文件完成！  profiles/scenarios/" + path + "/countries");
		}


		// 转换成CountryTemplate
		Dictionary<uint, CountryTemplate> outData = new Dictionary<uint, CountryTemplate>();

		Log.Debug("转换国家配置");
		for (ushort i = 0; i < srcData["countries"].Count; i++)
		{
			CountryProfile item = srcData["countries"][i];
			CountryTemplate template = new CountryTemplate();
			// 读取各项数据

			template.minimapCountry = item.minimapCountry;
			template.typeId = uint.Parse(item.typeId);
			template.name = item.name;
			template.image = item.image;
			// The bool result of TryParseHtmlString is not checked, so an unparsable color string
			// does not stop loading; accepted forms include "#RRGGBB" and "#RRGGBBAA".
			ColorUtility.TryParseHtmlString(item.color, out template.color);
			template.bgmSuffix = item.bgmSuffix;
			template.cityIcon = item.cityIcon;
			template.kingIcon = item.kingIcon;
			// mapCountryId is parsed as a signed int, unlike most ids here, so negative values are
			// accepted.
			template.mapCountryId = int.Parse(item.mapId);
			template.description = new List<string>();
			template.description.Add(item.desc1);
			template.description.Add(item.desc2);
			template.description.Add(item.desc3);
			template.spyDescription = new List<string>();
			template.spyDescription.Add(item.descSpy1);
			template.spyDescription.Add(item.descSpy2);
			template.spyDescription.Add(item.descSpy3);
			// 特性
			template.features = new List<List<uint>>();
			// Here "0" ends the list through break, unlike the building lists in LoadScenarioList,
			// which skip it: "5,0,7" yields only [5], and "0" yields an empty list.
			string[] featuresStr1 = item.features1.Split(',');
			List<uint> features1 = new List<uint>();
			foreach (string s in featuresStr1)
			{
				if (s == "0")
				{
					break;
				}
				features1.Add(uint.Parse(s));
			}
			// The three feature lists are appended in suffix order, so template.features[0] holds
			// features1 and template.features[2] holds features3.
			template.features.Add(features1);

			string[] featuresStr2 = item.features2.Split(',');
			List<uint> features2 = new List<uint>();
			foreach (string s in featuresStr2)
			{
				if (s == "0")
				{
					break;
				}
				features2.Add(uint.Parse(s));
			}
			template.features.Add(features2);

			string[] featuresStr3 = item.features3.Split(',');
			List<uint> features3 = new List<uint>();
			foreach (string s in featuresStr3)
			{
				if (s == "0")
				{
					break;
				}
				features3.Add(uint.Parse(s));
			}
			template.features.Add(features3);

			// 同盟
			template.allyList = new List<List<uint>>();
			// Ally lists follow the same rule, with "0" ending the list, and are also stored in
			// suffix order.
			string[] allyListStr1 = item.allyList1.Split(',');
			List<uint> allyList1 = new List<uint>();
			foreach (string s in allyListStr1)
			{
				if (s == "0")
				{
					break;
				}
				allyList1.Add(uint.Parse(s));
			}
			template.allyList.Add(allyList1);

			string[] allyListStr2 = item.allyList2.Split(',');
			List<uint> allyList2 = new List<uint>();
			foreach (string s in allyListStr2)
			{
				if (s == "0")
				{
					break;
				}
				allyList2.Add(uint.Parse(s));
			}
			template.allyList.Add(allyList2);

			string[] allyListStr3 = item.allyList3.Split(',');
			List<uint> allyList3 = new List<uint>();
			foreach (string s in allyListStr3)
			{
				if (s == "0")
				{
					break;
				}
				allyList3.Add(uint.Parse(s));
			}
			template.allyList.Add(allyList3);

			// 同盟紧密度
			template.allyConnect = new List<float>();
			// All float triples from here on are parsed with the invariant culture, so the table's
			// decimal dots read the same on every locale.
			template.allyConnect.Add(float.Parse(item.allyConnect1, CultureInfo.InvariantCulture));
			template.allyConnect.Add(float.Parse(item.allyConnect2, CultureInfo.InvariantCulture));
			template.allyConnect.Add(float.Parse(item.allyConnect3, CultureInfo.InvariantCulture));

			template.allyAttention = new List<float>();
			template.allyAttention.Add(float.Parse(item.allyAttention1, CultureInfo.InvariantCulture));
			template.allyAttention.Add(float.Parse(item.allyAttention2, CultureInfo.InvariantCulture));
			template.allyAttention.Add(float.Parse(item.allyAttention3, CultureInfo.InvariantCulture));

			// 摧毁特殊事件
			template.destroyHistory = new List<uint>();
			// Destroy event ids are parsed with no zero filtering, so a "0" is kept as the id 0 in
			// its slot, and the list always has three entries.
			template.destroyHistory.Add(uint.Parse(item.eventDestroyID1));
			template.destroyHistory.Add(uint.Parse(item.eventDestroyID2));
			template.destroyHistory.Add(uint.Parse(item.eventDestroyID3));

			template.attentionFade = new List<float>();
			template.attentionFade.Add(float.Parse(item.attentionFade1, CultureInfo.InvariantCulture));
			template.attentionFade.Add(float.Parse(item.attentionFade2, CultureInfo.InvariantCulture));
			template.attentionFade.Add(float.Parse(item.attentionFade3, CultureInfo.InvariantCulture));

			template.completeRecovery = new List<float>();
			template.completeRecovery.Add(float.Parse(item.completeRecovery1, CultureInfo.InvariantCulture));
			template.completeRecovery.Add(float.Parse(item.completeRecovery2, CultureInfo.InvariantCulture));
			template.completeRecovery.Add(float.Parse(item.completeRecovery3, CultureInfo.InvariantCulture));

			template.maxComplete = new List<float>();
			template.maxComplete.Add(float.Parse(item.complete1, CultureInfo.InvariantCulture));
			template.maxComplete.Add(float.Parse(item.complete2, CultureInfo.InvariantCulture));
			template.maxComplete.Add(float.Parse(item.complete3, CultureInfo.InvariantCulture));

			template.maxAttention = new List<float>();
			template.maxAttention.Add(float.Parse(item.attention1, CultureInfo.InvariantCulture));
			template.maxAttention.Add(float.Parse(item.attention2, CultureInfo.InvariantCulture));
			template.maxAttention.Add(float.Parse(item.attention3, CultureInfo.InvariantCulture));

			template.counter = new List<float>();
			template.counter.Add(float.Parse(item.counter1, CultureInfo.InvariantCulture));
			template.counter.Add(float.Parse(item.counter2, CultureInfo.InvariantCulture));
			template.counter.Add(float.Parse(item.counter3, CultureInfo.InvariantCulture));

			template.kingDesc = new List<string>();
			template.kingDesc.Add(item.kingDesc1);
			template.kingDesc.Add(item.kingDesc2);
			template.kingDesc.Add(item.kingDesc3);

			outData.Add(template.typeId, template);
		}
		Log.Debug("转换国家数据完成！！");
		return outData;
	}

	// ================================================
	//	剧本辅助信息（如评价、难度等）
	// ================================================
	Dictionary<uint, ScenarioInfoTemplate> LoadScenarioInfoTemplates()
	{
		Log.Debug("读取剧本辅助配置文件");

		// profiles/difficult holds a "difficult" list; each entry carries four points, four hints
		// and four extra strings, keyed by typeId.
		TextAsset difficult = PoolMgr.instance.Load<TextAsset>("profiles/difficult");
		string json = difficult.ToString();
		Dictionary<string, List<ScenarioInfoProfile>> srcData = JsonMapper.ToObject<Dictionary<string, List<ScenarioInfoProfile>>>(json);
		if (srcData == null || !srcData.ContainsKey("difficult"))
		{
			Log.Error("剧本辅助配置成就数据！！ profiles/difficult");
		}
		else
		{
			Log.Debug("读取剧本辅助配置配置文件完成！  profiles/difficult");
		}

		Dictionary<uint, ScenarioInfoTemplate> outData = new Dictionary<uint, ScenarioInfoTemplate>();

		Log.Debug("转换剧本辅助配置");
		for (ushort i = 0; i < srcData["difficult"].Count; i++)
		{
			ScenarioInfoProfile item = srcData["difficult"][i];
			ScenarioInfoTemplate template = new ScenarioInfoTemplate();
			template.typeId = uint.Parse(item.typeId);
			// The fields suffixed 1 to 4 fill indexes 0 to 3 of fixed four-element arrays, so
			// every template has exactly four of each.
			template.point = new int[4];
			template.point[0] = int.Parse(item.point1);
			template.point[1] = int.Parse(item.point2);
			template.point[2] = int.Parse(item.point3);
			template.point[3] = int.Parse(item.point4);
			template.hint = new string[4];
			template.hint[0] = item.hint1;
			template.hint[1] = item.hint2;
			template.hint[2] = item.hint3;
			template.hint[3] = item.hint4;
			template.other = new string[4];
			template.other[0] = item.other1;
			template.other[1] = item.other2;
			template.other[2] = item.other3;
			template.other[3] = item.other4;

			outData.Add(template.typeId, template);
		}
		Log.Debug("转换剧本辅助数据完成！！");
		return outData;
	}


	/// <summary>
	/// path is relative to profiles/scenarios and already names the file, for example the scenario
	/// path plus "/history_easy" as built by LoadScenarioData.
	/// </summary>
	Dictionary<uint, HistoryTemplate> LoadHistoryTemplates(string path)
	{
		Log.Debug("读取事件数据配置文件");

		TextAsset history = PoolMgr.instance.Load<TextAsset>(
			"profiles/scenarios/" + path);
		if (history == null)
		{
			Log.Error("事件文件不存在！！ profiles/scenarios/" + path);
		}
		string json = history.ToString();
		Dictionary<string, List<HistoryProfile>> srcData =
			JsonMapper.ToObject<Dictionary<string, List<HistoryProfile>>>(json);
		if (srcData == null || !srcData.ContainsKey("history"))
		{
			Log.Error("没有事件数据！！ profiles/scenarios/" + path);
		}
		else
		{
			Log.Debug("读取事件数据配置文件完成！  profiles/scenarios/" + path);
		}


		// 转换成HistoryTemplate
		Dictionary<uint, HistoryTemplate> outData =
			new Dictionary<uint, HistoryTemplate>();

		Log.Debug("转换事件配置");
		for (ushort i = 0; i < srcData["history"].Count; i++)
		{
			HistoryProfile item = srcData["history"][i];
			HistoryTemplate template = new HistoryTemplate();

			template.typeId = uint.Parse(item.id);
			template.eventId = uint.Parse(item.eventId);
			// Enum.Parse is case-sensitive here and throws ArgumentException when the text names
			// no HistoryType member; a numeric string is taken as the underlying value.
			template.type = (HistoryType)System.Enum.Parse(typeof(HistoryType), item.type);
			template.phase = uint.Parse(item.phase);
			template.country = uint.Parse(item.country);
			template.weight = int.Parse(item.weight);
			template.featureIdList = new List<uint>();
			// Feature ids stop at the first "0", so "3,0,9" gives [3] and "0" gives an empty list.
			string[] feature = item.featureId.Split(',');
			foreach (string s in feature)
			{
				if (s == "0")
				{
					break;
				}
				template.featureIdList.Add(uint.Parse(s));
			}
			template.triggerEra = uint.Parse(item.triggerEra);
			template.duration = uint.Parse(item.duration);
			// cd and rollCd are floats parsed with the invariant culture, while duration above is
			// parsed as an unsigned integer.
			template.cd = float.Parse(item.cd, CultureInfo.InvariantCulture);
			template.rollCd = float.Parse(item.rollCd, CultureInfo.InvariantCulture);
			template.icon = item.icon;
			template.tittle = item.tittle;
			template.mailDesc = item.mailDesc;
			template.spyDesc = item.spyDesc;
			template.effect = item.effect;
			template.sound = item.sound;
			// Any text other than exactly "0", such as "1", gives true.
			template.hint = item.hint == "0" ? false : true;

			outData.Add(template.typeId, template);
		}
		Log.Debug("转换事件数据完成！！");
		return outData;
	}

	// ================================================
	// 成就各信息
	// ================================================
	Dictionary<uint, AchievementTemplate> LoadAchievementTemplates()
	{
		Log.Debug("读取成就数据配置文件");

		// profiles/achievements holds an "achievements" list; each entry names its scenarioId,
		// which LoadAchieveData later uses to group the player's achievements.
		TextAsset achieve = PoolMgr.instance.Load<TextAsset>("profiles/achievements");
		string json = achieve.ToString();
		Dictionary<string, List<AchievementProfile>> srcData = JsonMapper.ToObject<Dictionary<string, List<AchievementProfile>>>(json);
		if (srcData == null || !srcData.ContainsKey("achievements"))
		{
			Log.Error("没有成就数据！！ profiles/achievements");
		}
		else
		{
			Log.Debug("读取成就数据配置文件完成！  profiles/achievements");
		}


		// 转换成AchievementTemplate
		Dictionary<uint, AchievementTemplate> outData = new Dictionary<uint, AchievementTemplate>();

		Log.Debug("转换成就配置");
		for (ushort i = 0; i < srcData["achievements"].Count; i++)
		{
			AchievementProfile item = srcData["achievements"][i];
			AchievementTemplate template = new AchievementTemplate();

			template.typeId = uint.Parse(item.typeId);
			template.scenarioId = uint.Parse(item.scenarioId);
			template.name = item.name;
			template.icon = item.icon;
			template.desc = item.desc;
			template.num = ushort.Parse(item.num);
			template.achieveType = uint.Parse(item.achieveType);
			// Each target is parsed as an unsigned integer and then stored as a float, so "10,20"
			// gives [10f, 20f], while a decimal such as "1.5" throws FormatException.
			string[] targetStr = item.target.Split(',');
			template.target = new List<float>();
			foreach (string s in targetStr)
			{
				template.target.Add(uint.Parse(s));
			}

			outData.Add(template.typeId, template);
		}
		Log.Debug("转换成就数据完成！！");
		return outData;
	}


	Dictionary<uint, BuildingTemplate> LoadBuildingTemplates()
	{
		Log.Debug("读取建筑数据配置文件");

		TextAsset buildings = PoolMgr.instance.Load<TextAsset>("profiles/buildings");
		string json = buildings.ToString();
		Dictionary<string, List<BuildingProfile>> srcData = JsonMapper
			.ToObject<Dictionary<string, List<BuildingProfile>>>(json);
		if (srcData == null || !srcData.ContainsKey("buildings"))
		{
			Log.Error("没有建筑数据！！ profiles/buildings");
		}
		else
		{
			Log.Debug("读取建筑数据配置文件完成！  profiles/buildings");
		}


		// 转换成BuildingTemplate
		Dictionary<uint, BuildingTemplate> outData = new Dictionary<uint, BuildingTemplate>();

		Log.Debug("转换建筑配置");
		for (ushort i = 0; i < srcData["buildings"].Count; i++)
		{
			BuildingProfile item = srcData["buildings"][i];
			BuildingTemplate template = new BuildingTemplate();

			template.typeId = uint.Parse(item.typeId);
			// groupId must fit a byte (0..255) or byte.Parse throws.
			template.groupId = byte.Parse(item.groupId);
			template.order = uint.Parse(item.order);
			template.name = item.name;
			template.icon = item.icon;
			template.iconBg = item.iconBg;
			template.price = uint.Parse(item.price);
			// 解锁条件
			string[] skillUnlocks = item.skillUnlock.Split(',');
			template.skillUnlock = new List<uint>();
			// skillUnlock, scenarioId and skillList all stop at the first "0", so "0" alone yields
			// an empty list.
			foreach (string unlockId in skillUnlocks)
			{
				if (unlockId == "0")
				{
					break;
				}
				template.skillUnlock.Add(uint.Parse(unlockId));
			}
			// 出现剧本
			string[] scenarios = item.scenarioId.Split(',');
			template.scenarioId = new List<uint>();
			foreach (string s in scenarios)
			{
				if (s == "0")
				{
					break;
				}
				template.scenarioId.Add(uint.Parse(s));
			}
			// 所含技能
			string[] skillLists = item.skillList.Split(',');
			template.skillList = new List<uint>();
			foreach (string s in skillLists)
			{
				if (s == "0")
				{
					break;
				}
				template.skillList.Add(uint.Parse(s));
			}

			outData.Add(template.typeId, template);
		}
		Log.Debug("转换建筑数据完成！！");
		return outData;
	}


	Dictionary<uint, SkillTemplate> LoadSkillTemplates()
	{
		Log.Debug("读取技能数据配置文件");

		TextAsset skill = PoolMgr.instance.Load<TextAsset>("profiles/skills");
		string json = skill.ToString();
		Dictionary<string, List<SkillProfile>> srcData = JsonMapper.ToObject<Dictionary<string, List<SkillProfile>>>(json);
		if (srcData == null || !srcData.ContainsKey("skills"))
		{
			Log.Error("没有技能数据！！ profiles/skills");
		}
		else
		{
			Log.Debug("读取技能数据配置文件完成！  profiles/skills");
		}


		// 转换成SkillTemplate
		Dictionary<uint, SkillTemplate> outData = new Dictionary<uint, SkillTemplate>();

		Log.Debug("转换技能配置");
		for (ushort i = 0; i < srcData["skills"].Count; i++)
		{
			SkillProfile item = srcData["skills"][i];
			SkillTemplate template = new SkillTemplate();

			// The template's typeId comes from the profile's skillId field, and that value is also
			// the dictionary key.
			template.typeId = uint.Parse(item.skillId);
			template.skillName = item.skillName;
			template.skillIcon = item.skillIcon;
			template.skillDescBoard = item.skillDescBoard;
			template.skillCost = uint.Parse(item.skillCost);
			template.skillResult = uint.Parse(item.skillResult);
			// In DEBUG_TEST mode, skill 70000's result is forced to 5000 whatever the table says.
			if (GlobalDefine.mode == GameMode.DEBUG_TEST && template.typeId == 70000)
			{
				template.skillResult = 5000;
			}
			template.skillAttention = uint.Parse(item.skillAttention);
			template.skillCd = uint.Parse(item.skillCd);
			template.duration = uint.Parse(item.duration);
			template.effect = item.effect;
			template.uiEffect = item.uiEffect;
			template.sound = item.sound;

			outData.Add(template.typeId, template);
		}
		Log.Debug("转换技能数据完成！！");
		return outData;
	}


	Dictionary<uint, FeatureTemplate> LoadFeatureTemplates(string path)
	{
		Log.Debug("读取特性数据配置文件");

		// Features are per scenario and read from profiles/scenarios/<path>/features, so each
		// scenario can define its own ids.
		TextAsset feature = PoolMgr.instance.Load<TextAsset>(
			"profiles/scenarios/" + path + "/features");
		string json = feature.ToString();
		Dictionary<string, List<FeatureProfile>> srcData =
			JsonMapper.ToObject<Dictionary<string, List<FeatureProfile>>>(json);
		if (srcData == null || !srcData.ContainsKey("features"))
		{
			Log.Error("没有特性数据！！ profiles/features");
		}
		else
		{
			Log.Debug("读取特性数据配置文件完成！  profiles/scenarios/" + path +
				"/features");
		}


		// 转换成FeatureTemplate
		Dictionary<uint, FeatureTemplate> outData = new Dictionary<uint, FeatureTemplate>();

		Log.Debug("转换特性配置");
		for (ushort i = 0; i < srcData["features"].Count; i++)
		{
			FeatureProfile item = srcData["features"][i];
			FeatureTemplate template = new FeatureTemplate();

			template.typeId = uint.Parse(item.typeId);
			template.name = item.name;
			// As with HistoryType, the text must name a FeatureType member, with matching case, or
			// Enum.Parse throws.
			template.type = (FeatureType)System.Enum.Parse(typeof(FeatureType), item.type);
			template.param = uint.Parse(item.param);
			template.value = int.Parse(item.value);
			template.percent = int.Parse(item.percent);

			// The warning names the repeated typeId; Dictionary.Add then throws ArgumentException
			// for that key, so loading stops at the first duplicate.
			if (outData.ContainsKey(template.typeId))
			{
				Log.Warning("重复 feature" + template.typeId);
			}

			outData.Add(template.typeId, template);
		}
		return outData;
	}



	// ================================================
	// 读取当前存档
	// ================================================
	public void LoadData()
	{
		// Restores a saved session in a fixed order. Scenario tables come first because later
		// steps index them; gameData follows because its level and scenarioId are read further
		// down. Countries must be in GameMgr.instance.mCountryList before LoadPlayerData resolves
		// progress entries, and history uses the table for gameData.level.
		string path = Application.persistentDataPath + "/savedata/save.dat";

		// 读取存档
		StreamReader sr = new StreamReader(path);
		string jsonStr = sr.ReadToEnd();
		sr.Close();
		SaveProfile sp = JsonMapper.ToObject<SaveProfile>(jsonStr);

		// 加载剧本数据
		Log.Debug("读取剧本数据");
		instance.LoadScenarioData(uint.Parse(sp.gameData.scenarioId));

		// 加载游戏数据
		GameMgr.instance.gameData = LoadGameData(sp.gameData);
		// 加载国家数据
		GameMgr.instance.mCountryList = LoadCountryData(sp.countryData);
		GameMgr.instance.playerData = LoadPlayerData(sp.playerData);
		// 加载事件数据
		LoadHistoryData(sp.historyData);

		// 初始化成就统计
		Log.Debug("注册成就统计");
		// Only the achievements of the resumed scenario register their events; achievementList is
		// keyed by scenario id as built in LoadAchieveData.
		foreach (AchievementModel ach in userData.achievementList[GameMgr.instance.gameData.scenarioId].Values)
		{
			ach.RegistEvent();
		}
	}


	// 读取游戏数据
	public GameModel LoadGameData(SaveGameProfile data)
	{
		GameModel gameData = new GameModel(data);


		return gameData;
	}

	// 读取国家数据
	public Dictionary<uint, CountryModel> LoadCountryData(List<SaveCountryProfile> countryData)
	{
		// Countries are keyed by templateData.typeId, and a repeated country in the save throws at
		// Add.
		Dictionary<uint, CountryModel> dic =
			new Dictionary<uint, CountryModel>();
		foreach (SaveCountryProfile item in countryData)
		{
			CountryModel country = new CountryModel(item);
			dic.Add(country.templateData.typeId, country);
		}
		return dic;
	}

	public PlayerModel LoadPlayerData(SavePlayerProfile data)
	{
		PlayerModel playerData = new PlayerModel();

		// Parsing here uses the current culture, like the plain ToString calls in SavePlayerData
		// that wrote these values.
		playerData.gold = int.Parse(data.gold);
		playerData.actionPoint = uint.Parse(data.actionPoint);
		playerData.counter = float.Parse(data.counter);
		playerData.stability = float.Parse(data.stability);
		playerData.goldProduce = int.Parse(data.goldProduce);

		// 进度列表
		playerData.progress = new Dictionary<float, CountryModel>();
		// Each progress key is a float written as text, and each value is a country typeId,
		// resolved to the CountryModel that LoadCountryData already placed in
		// GameMgr.instance.mCountryList.
		foreach (KeyValuePair<string, string> item in data.progress)
		{
			playerData.progress.Add(float.Parse(item.Key),
				GameMgr.instance.mCountryList[uint.Parse(item.Value)]);
		}

		// 建筑列表
		playerData.buildingList = new List<BuildingModel>();
		foreach (SaveBuildingProfile item in data.buildingList)
		{
			BuildingModel building = new BuildingModel(item);
			playerData.buildingList.Add(building);
		}

		return playerData;
	}

	public void LoadHistoryData(SaveHistoryProfile data)
	{
		// 初始化历史数据
		List<HistoryModel> historydata = new List<HistoryModel>();
		// Picks the history table for the game's level (0 easy, 1 normal, 2 hard, in
		// LoadScenarioData's order), wraps each template in a new HistoryModel, and hands these
		// together with the saved pool data to HistoryMgr.InitHistoryData.
		foreach (HistoryTemplate hisTemplate in instance.mScenarioData.mHistoryTemplates[GameMgr.instance.gameData.level].Values)
		{
			HistoryModel historyModel = new HistoryModel(hisTemplate);
			historydata.Add(historyModel);
		}

		// HistoryMgr中初始化
		HistoryMgr.instance.InitHistoryData(historydata, data);
	}

	// 检测是否存在存档
	public bool IfExistSave()
	{
		string path = Application.persistentDataPath + "/savedata/save.dat";

		// Both checks must pass: a missing folder or a missing save.dat each report that no save
		// exists, and file contents are not inspected.
		if (!Directory.Exists(Application.persistentDataPath + "/savedata"))
		{
			// 没有目录
			return false;
		}
		else if (!File.Exists(path))
		{
			// 没有存档文件
			return false;
		}
		// 存档存在 
		return true;
	}


	// 删除存档
	public void DeleteSave()
	{
		string path = Application.persistentDataPath + "/savedata/save.dat";
		// Only save.dat is removed; user, config and achievement files stay untouched.
		if (File.Exists(path))
		{
			File.Delete(path);
			Log.Debug("delete save file success");
		}
		else
		{
			Log.Warning("no save file to delete");
		}
	}


	// 储存当前剧本
	public void SaveData()
	{
		// Overwrites save.dat with four sections taken from GameMgr and HistoryMgr; LoadData reads
		// the same sections back in its own order.
		string path = Application.persistentDataPath + "/savedata/save.dat";
		StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.UTF8);
		SaveProfile sp = new SaveProfile();

		sp.gameData = SaveGameData();
		sp.playerData = SavePlayerData();
		sp.countryData = SaveCountryData();
		sp.historyData = SaveHistoryData();

		string jsonString = JsonMapper.ToJson(sp);
		sw.Write(jsonString);
		sw.Close();
	}


	public SaveGameProfile SaveGameData()
	{
		SaveGameProfile sg = new SaveGameProfile();
		// Every game field is written as a string, and gameData.phase is stored under the name
		// gamePhase.
		sg.gameTime = GameMgr.instance.gameData.gameTime.ToString();
		sg.gameFinishTime = GameMgr.instance.gameData.gameFinishTime.ToString();
		sg.gamePhase = GameMgr.instance.gameData.phase.ToString();
		sg.timeSpeed = GameMgr.instance.gameData.timeSpeed.ToString();
		sg.isPaused = GameMgr.instance.gameData.isPaused.ToString();
		sg.uidIndex = GameMgr.instance.gameData.uidIndex.ToString();
		sg.level = GameMgr.instance.gameData.level.ToString();
		sg.scenarioId = GameMgr.instance.gameData.scenarioId.ToString();
		sg.leftAds = GameMgr.instance.gameData.leftAds.ToString();
		return sg;
	}
	public SavePlayerProfile SavePlayerData()
	{
		// PlayerModle转换存档格式 SavePlayerProfile
		SavePlayerProfile save = new SavePlayerProfile();
		save.gold = GameMgr.instance.playerData.gold.ToString();
		save.actionPoint = GameMgr.instance.playerData.actionPoint.ToString();
		save.counter = GameMgr.instance.playerData.counter.ToString();
		save.stability = GameMgr.instance.playerData.stability.ToString();
		save.goldProduce = GameMgr.instance.playerData.goldProduce.ToString();

		Dictionary<string, string> progress = new Dictionary<string, string>();
		foreach (KeyValuePair<float, CountryModel> item in GameMgr.instance.playerData.progress)
		{
			// Progress stores the country's typeId, not the model, and LoadPlayerData maps it back
			// to the CountryModel.
			progress.Add(item.Key.ToString(), item.Value.typeId.ToString());
		}
		save.progress = progress;

		save.buildingList = new List<SaveBuildingProfile>();
		for (int i = 0; i < GameMgr.instance.playerData.buildingList.Count; i++)
		{
			// 保存建筑
			SaveBuildingProfile building = new SaveBuildingProfile();
			building.typeId = GameMgr.instance.playerData.buildingList[i].typeId.ToString();

			// Each skill is saved by its template typeId together with its enabled flag and
			// cooldown state; the rest of the skill is not written.
			building.skillList = new List<SaveSkillProfile>();
			// 保存技能列表
			for (int j = 0; j < GameMgr.instance.playerData.buildingList[i].skillList.Count; j++)
			{
				SaveSkillProfile skill = new SaveSkillProfile();
				skill.typeId = GameMgr.instance.playerData.buildingList[i].skillList[j].templateData.typeId.ToString();


				skill.isEnabled = GameMgr.instance.playerData.buildingList[i].skillList[j]
					.isEnabled.ToString();
				skill.cdFinishTime = GameMgr.instance.playerData.buildingList[i].skillList[j]
					.cdFinishTime.ToString();
				skill.isCd = GameMgr.instance.playerData.buildingList[i].skillList[j]
					.isCd.ToString();

				building.skillList.Add(skill);
			}

			save.buildingList.Add(building);
		}


		return save;
	}

	public List<SaveCountryProfile> SaveCountryData()
	{
		List<SaveCountryProfile> save = new List<SaveCountryProfile>();
		foreach (CountryModel country in GameMgr.instance.mCountryList.Values)
		{
			SaveCountryProfile saveData = new SaveCountryProfile();
			saveData.typeId = country.typeId.ToString();
			saveData.isDestroyed = country.isDestroyed.ToString();
			saveData.isCounter = country.isCounter.ToString();

			saveData.features = new List<string>();
			// Country features are saved as a list of id strings in the order the country holds
			// them.
			foreach (uint feature in country.features)
			{
				saveData.features.Add(feature.ToString());
			}

			saveData.stability = country.stability.ToString();
			saveData.attention = country.attention.ToString();

			saveData.maxStabilityValue = country.maxStabilityValue.ToString();
			saveData.maxStabilityPercent = country.maxStabilityPercent.ToString();
			saveData.stabilityDamageValue = country.stabilityDamageValue.ToString();
			saveData.stabilityDamagePercent = country.stabilityDamagePercent.ToString();
			saveData.attentionRecoveryValue = country.attentionRecoveryValue.ToString();
			saveData.attentionRecoveryPercent = country.attentionRecoveryPercent.ToString();
			saveData.maxAttentionPlusValue = country.maxAttentionPlusValue.ToString();
			saveData.maxAttentionPlusPercent = country.maxAttentionPlusPercent.ToString();
			saveData.minAttentionPlusValue = country.minAttentionPlusValue.ToString();
			saveData.minAttentionPlusPercent = country.minAttentionPlusPercent.ToString();
			saveData.counterPlusValue = country.counterPlusValue.ToString();
			saveData.counterPlusPercent = country.counterPlusPercent.ToString();

			saveData.skillSeriesPlusValue = new List<string>();
			saveData.skillSeriesPlusPercent = new List<string>();
			foreach (float skillPlus in country.skillSeriesPlusValue)
			{
				saveData.skillSeriesPlusValue.Add(skillPlus.ToString());
			}
			foreach (float skillPlus in country.skillSeriesPlusPercent)
			{
				saveData.skillSeriesPlusPercent.Add(skillPlus.ToString());
			}

			saveData.resistanceValue = new Dictionary<string, string>();
			saveData.resistancePercent = new Dictionary<string, string>();
			// Resistance dictionaries keep their uint keys and int values, both turned into
			// strings.
			foreach (KeyValuePair<uint, int> resistance in country.resistanceValue)
			{
				saveData.resistanceValue.Add(resistance.Key.ToString(), resistance.Value.ToString());
			}

			foreach (KeyValuePair<uint, int> resistance in country.resistancePercent)
			{
				saveData.resistancePercent.Add(resistance.Key.ToString(), resistance.Value.ToString());
			}

			saveData.buffs = new List<SaveBuffProfile>();
			// A null buffs list is written as an empty list, so the saved JSON always holds an
			// array for buffs.
			if (country.buffs != null)
			{
				foreach (BuffModel buff in country.buffs)
				{
					SaveBuffProfile buffData = new SaveBuffProfile();
					buffData.countryId = buff.country.typeId.ToString();
					buffData.buffType = buff.buffType.ToString();
					buffData.finishTime = buff.finishTime.ToString();
					buffData.spyDesc = buff.spyDesc.ToString();
					buffData.spyIcon = buff.spyIcon.ToString();

					buffData.featureList = new List<string>();
					foreach (uint feature in buff.featureList)
					{
						buffData.featureList.Add(feature.ToString());
					}

					// 由于无法序列化游戏物体类，因此保留为空时记录为空字符串，反序列化时再转换为null
					if (buff.effectMapElement != null)
					{
						buffData.effectMapElement = buff.effectMapElement.name;
					}
					else
					{
						buffData.effectMapElement = string.Empty;
					}
					// Exactly the first two args are saved, so buff.args needs at least two
					// entries or the indexing throws.
					buffData.args = new string[2];
					buffData.args[0] = buff.args[0].ToString();
					buffData.args[1] = buff.args[1].ToString();

					saveData.buffs.Add(buffData);
				}
			}
			save.Add(saveData);
		}
		return save;
	}


	public SaveHistoryProfile SaveHistoryData()
	{
		SaveHistoryProfile save = new SaveHistoryProfile();
		save.curActionHistoryPools = new List<SaveHistoryPoolProfile>();
		// Each history pool keeps its roll cooldown, type and groupId; each entry in a pool keeps
		// only its cooldown state and template typeId.
		foreach (HistoryPoolModel hpm in HistoryMgr.instance.curActionHistoryPools)
		{
			SaveHistoryPoolProfile shpm = new SaveHistoryPoolProfile();
			shpm.rollCd = hpm.rollCd.ToString();
			shpm.type = hpm.type.ToString();
			shpm.groupId = hpm.groupId.ToString();
			shpm.historyData = new List<SaveHistoryDataProfile>();
			foreach (var historyData in hpm.historyData)
			{
				SaveHistoryDataProfile item = new SaveHistoryDataProfile();
				item.isCd = historyData.isCd.ToString();
				item.cdFinishTime = historyData.cdFinishTime.ToString();
				item.typeId = historyData.templateData.typeId.ToString();
				shpm.historyData.Add(item);
			}

			save.curActionHistoryPools.Add(shpm);
		}

		return save;
	}

	// 根据本地化文件名获得对应语言的文字
	public string GetStrByName(string name)
	{
		// Falls back to the lookup name when either the name or the current language is missing; a
		// name with no text for gameConfig.language comes back unchanged, so missing text shows
		// its key.
		if (!gameStrings.ContainsKey(name))
		{
			return name;
		}
		if (!gameStrings[name].ContainsKey(gameConfig.language))
		{
			return name;
		}

		return gameStrings[name][gameConfig.language];
	}


	// 重置本地存档
	public void ResetLocalData()
	{
		// Deletes whichever of the four save files exist, but leaves the savedata folder and all
		// in-memory data as they are; LoadUserData, LoadGameConfigData and LoadAchieveData
		// recreate their files when next called.
		string userPath = Application.persistentDataPath + "/savedata/user.dat";
		string configPath = Application.persistentDataPath + "/savedata/gameconfig.dat";
		string achPath = Application.persistentDataPath + "/savedata/achievement.dat";
		string savePath = Application.persistentDataPath + "/savedata/save.dat";

		if (File.Exists(userPath))
		{
			File.Delete(userPath);
			Log.Debug("delete user.dat");
		}
		if (File.Exists(configPath))
		{
			File.Delete(configPath);
			Log.Debug("delete gameconfig.dat");
		}
		if (File.Exists(achPath))
		{
			File.Delete(achPath);
			Log.Debug("delete achievement.dat");
		}
		if (File.Exists(savePath))
		{
			File.Delete(savePath);
			Log.Debug("delete save.dat");
		}
	}
}
