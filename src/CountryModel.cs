/*
 * Holds a country's state for a running game, made either fresh from a scenario template at a
 * difficulty level or from a saved profile whose fields are all strings parsed back into numbers,
 * flags and id lists. The modifier stats come in Value and Percent pairs; a new game leaves them
 * at zero and the skill series lists empty. Loading a save looks the template up in DBMgr's
 * current scenario data, so that scenario must be loaded before the saved countries are built.
 */
using System.Collections.Generic;

/// <summary>
/// A country in a running game: its stats as Value and Percent pairs, features and buffs.
/// </summary>
public class CountryModel {
	public uint                     typeId;
	public CountryTemplate          templateData;
	public bool                     isDestroyed;
	public bool                     isCounter;
	public List<uint>               features;
	public List<BuffModel>          buffs = new List<BuffModel>();
	public float                    stability;
	public float                    attention;
	// key: the skill series the resistance is against
	public Dictionary<uint, int>    resistanceValue = new Dictionary<uint, int>();
	public Dictionary<uint, int>    resistancePercent = new Dictionary<uint, int>();
	public float                    maxStabilityValue;
	public float                    maxStabilityPercent;
	public float                    stabilityDamageValue;
	public float                    stabilityDamagePercent;
	public float                    attentionRecoveryValue;
	public float                    attentionRecoveryPercent;
	public float                    maxAttentionPlusValue;
	public float                    maxAttentionPlusPercent;
	public float                    minAttentionPlusValue;
	public float                    minAttentionPlusPercent;
	public float                    counterPlusValue;
	public float                    counterPlusPercent;
	public List<float>              skillSeriesPlusValue = new List<float>();
	public List<float>              skillSeriesPlusPercent = new List<float>();

	/// <summary>
	/// A new game's country: the features of that level and full stability.
	/// </summary>
	public CountryModel(CountryTemplate template, int level) {
		typeId = template.typeId;
		templateData = template;
		// A copy, so features gained or lost during play leave the template's list for that level
		// untouched.
		features = new List<uint>(template.features[level]);
		// level indexes both per-level tables; with level 0, features[0] and maxComplete[0] are
		// used, and stability starts at that maximum.
		stability = template.maxComplete[level];
	}

	/// <summary>
	/// A saved country; its template comes from the current scenario.
	/// </summary>
	public CountryModel(SaveCountryProfile data) {
		typeId = uint.Parse(data.typeId);
		// Throws KeyNotFoundException if the current scenario has no country with this typeId.
		templateData = DBMgr.instance.mScenarioData.mCountryTemplates[typeId];
		isDestroyed = bool.Parse(data.isDestroyed);
		isCounter = bool.Parse(data.isCounter);
		features = data.features.ConvertAll(uint.Parse);
		stability = float.Parse(data.stability);
		attention = float.Parse(data.attention);
		// Save keys and values are strings; each pair is parsed and added, so two keys that parse
		// to the same id make Add throw.
		foreach (KeyValuePair<string, string> item in data.resistanceValue) {
			resistanceValue.Add(uint.Parse(item.Key), int.Parse(item.Value));
		}
		foreach (KeyValuePair<string, string> item in data.resistancePercent) {
			resistancePercent.Add(uint.Parse(item.Key), int.Parse(item.Value));
		}
		maxStabilityValue = float.Parse(data.maxStabilityValue);
		maxStabilityPercent = float.Parse(data.maxStabilityPercent);
		stabilityDamageValue = float.Parse(data.stabilityDamageValue);
		stabilityDamagePercent = float.Parse(data.stabilityDamagePercent);
		attentionRecoveryValue = float.Parse(data.attentionRecoveryValue);
		attentionRecoveryPercent = float.Parse(data.attentionRecoveryPercent);
		maxAttentionPlusValue = float.Parse(data.maxAttentionPlusValue);
		maxAttentionPlusPercent = float.Parse(data.maxAttentionPlusPercent);
		minAttentionPlusValue = float.Parse(data.minAttentionPlusValue);
		minAttentionPlusPercent = float.Parse(data.minAttentionPlusPercent);
		counterPlusValue = float.Parse(data.counterPlusValue);
		counterPlusPercent = float.Parse(data.counterPlusPercent);
		skillSeriesPlusValue = data.skillSeriesPlusValue.ConvertAll(float.Parse);
		skillSeriesPlusPercent = data.skillSeriesPlusPercent.ConvertAll(float.Parse);
		// Buffs are built last and each is given this country as its holder.
		foreach (SaveBuffProfile buff in data.buffs) {
			buffs.Add(new BuffModel(buff, this));
		}
	}
}
