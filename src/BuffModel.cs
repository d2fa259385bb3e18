using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A timed effect on a country; args holds two values. effectMapElement is the effect shown on
/// the map, null when there is none.
/// </summary>
public class BuffModel {
	public CountryModel     country;
	public string           buffType;
	public float[]          args;
	public float            finishTime;
	public string           spyDesc;
	public string           spyIcon;
	public List<uint>       featureList;
	public GameObject       effectMapElement;

	/// <summary>
	/// A saved buff of the country that holds it.
	/// </summary>
	public BuffModel(SaveBuffProfile data, CountryModel country) {
		this.country = country;
		buffType = data.buffType;
		args = System.Array.ConvertAll(data.args, float.Parse);
		finishTime = float.Parse(data.finishTime);
		spyDesc = data.spyDesc;
		spyIcon = data.spyIcon;
		featureList = data.featureList.ConvertAll(uint.Parse);
		// saved empty when there was none
		if (data.effectMapElement != string.Empty) {
			effectMapElement = new GameObject(data.effectMapElement);
		}
	}
}
