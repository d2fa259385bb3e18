/*
 * Holds the player's saved progress; the second constructor rebuilds it from the all-string
 * SaveUserProfile by parsing every field.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The player's lasting data, kept in user.dat. 69999 in unlockBuildings unlocks every building.
/// </summary>
public class UserModel {
	public int                                                  cash;
	public Dictionary<uint, int>                                scenarioScores = new Dictionary<uint, int>();
	public List<uint>                                           unlockBuildings = new List<uint>();
	public List<uint>                                           unlockScenarios = new List<uint>();
	public Dictionary<uint, int>                                scenarioComplete = new Dictionary<uint, int>();
	public bool                                                 isNewUser = true;
	public bool                                                 isFacebookShared;
	public bool                                                 isTwitterShared;
	public int                                                  leftAds;
	public DateTime                                             adsDate = DateTime.Now;
	// scenarioId -> typeId -> achievement, set by InitDB
	public Dictionary<uint, Dictionary<uint, AchievementModel>> achievementList;

	/// <summary>
	/// A fresh player: zero cash, empty collections, isNewUser true and adsDate at the moment of
	/// construction.
	/// </summary>
	public UserModel() {
	}

	/// <summary>
	/// Text that does not parse throws FormatException and stops the load. Keys that parse to the
	/// same number, such as "1" and "01", make Add throw ArgumentException.
	/// </summary>
	public UserModel(SaveUserProfile data) {
		cash = int.Parse(data.cash);
		foreach (KeyValuePair<string, string> item in data.scenarioScores) {
			scenarioScores.Add(uint.Parse(item.Key), int.Parse(item.Value));
		}
		// ConvertAll replaces the empty lists made by the field initializers.
		unlockBuildings = data.unlockBuildings.ConvertAll(uint.Parse);
		unlockScenarios = data.unlockScenarios.ConvertAll(uint.Parse);
		foreach (KeyValuePair<string, string> item in data.scenarioComplete) {
			scenarioComplete.Add(uint.Parse(item.Key), int.Parse(item.Value));
		}
		isNewUser = bool.Parse(data.isNewUser);
		isFacebookShared = bool.Parse(data.isFacebookShared);
		isTwitterShared = bool.Parse(data.isTwitterShared);
		leftAds = int.Parse(data.leftAds);
		// DateTime.Parse reads with the current culture, so the stored text must match it.
		adsDate = DateTime.Parse(data.adsDate);
	}
}
