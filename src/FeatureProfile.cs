/// <summary>
/// A feature record of six string fields, with value and percent held separately.
/// </summary>
public struct FeatureProfile
{
	public string                       typeId;
	public string                       name;
	public string                       type;
	public string                       param;
	public string                       value;
    public string                       percent;
}
