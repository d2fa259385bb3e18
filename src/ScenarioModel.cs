using System.Collections.Generic;

/// <summary>
/// One scenario's tables. Countries are loaded by InitDB; history (a table per level) and
/// features by DBMgr.LoadScenarioData.
/// </summary>
public class ScenarioModel {
	public ScenarioTemplate                             mScenarioTemplate;
	public Dictionary<uint, CountryTemplate>            mCountryTemplates;
	public List<Dictionary<uint, HistoryTemplate>>      mHistoryTemplates = new List<Dictionary<uint, HistoryTemplate>>();
	public Dictionary<uint, FeatureTemplate>            mFeatureTemplates;
}
