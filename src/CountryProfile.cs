/// <summary>
/// A country record kept entirely as strings: ten shared fields, then three parallel sets of
/// thirteen fields ending in 1, 2 and 3, each set holding description and spy text, features, ally
/// links, attention, recovery and completion values, counter and king text.
/// </summary>
public struct CountryProfile {
	public string minimapCountry;
	public string typeId;
	public string order;
	public string name;
	public string image;
	public string color;
	public string bgmSuffix;
	public string cityIcon;
	public string kingIcon;
	public string mapId;
	public string desc1;
	public string descSpy1;
	public string features1;
	public string allyList1;
	public string allyConnect1;
	public string allyAttention1;
	public string eventDestroyID1;
	public string attentionFade1;
	public string completeRecovery1;
	public string attention1;
	public string complete1;
	public string counter1;
	public string kingDesc1;

	/// <summary>
	/// The second set repeats the first set's names ending in 2, so a field added to one set needs
	/// its counterpart in the other two.
	/// </summary>
	public string desc2;
	public string descSpy2;
	public string features2;
	public string allyList2;
	public string allyConnect2;
	public string allyAttention2;
	public string eventDestroyID2;
	public string attentionFade2;
	public string completeRecovery2;
	public string attention2;
	public string complete2;
	public string counter2;
	public string kingDesc2;

	public string desc3;
	public string descSpy3;
	public string features3;
	public string allyList3;
	public string allyConnect3;
	public string allyAttention3;
	public string eventDestroyID3;
	public string attentionFade3;
	public string completeRecovery3;
	public string attention3;
	public string complete3;
	public string counter3;
	public string kingDesc3;
}
