/// <summary>
/// A history entry record of eighteen string fields: ids, type, phase, country, weight, featureId,
/// triggerEra, duration, cd and rollCd, plus icon, texts, effect, sound and hint.
/// </summary>
public struct HistoryProfile {
   	public string type;
   	public string eventId;
    public string id;
    public string phase;
    public string country;
    public string weight;
	public string featureId;
    public string triggerEra;
    public string duration;
    public string cd;
    public string rollCd;
	public string icon;
	public string tittle;
    public string mailDesc;
	public string spyDesc;
	public string effect;
	public string sound;
	public string hint;
}
