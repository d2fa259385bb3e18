/*
 * Two field-only records: the outcome of a battle between two CountryModel instances with an int
 * array per side, and the texts, icons and country lists a history trigger carries.
 */
using System.Collections.Generic;

public struct HistoryWinBattleData {

    public CountryModel attackCountry;
    public CountryModel defCountry;
    public bool isAttackWin;
    public int[] attackerStatic;
    public int[] defenserStatic;
}

public struct HistoryTriggerStruct {

	public string countryName;
	public string countryIcon;
	public string historyName;
	public string title;
    public string desc;
	public string historyIcon;
	public uint gameCountryId;

	public int type;
	public List<string> countryIconList;
	public List<string> countryNameList;

}
