using System.Collections.Generic;

/// <summary>
/// The player in a running game. progress maps the game time a country was destroyed to it.
/// </summary>
public class PlayerModel {
	public int                                  gold;
	public uint                                 actionPoint;
	public float                                counter;
	public float                                stability;
	public int                                  goldProduce;
	public Dictionary<float, CountryModel>      progress = new Dictionary<float, CountryModel>();
	public List<BuildingModel>                  buildingList = new List<BuildingModel>();
}
