/// <summary>
/// Plain records with public fields and no behaviour. Starting, finishing and failing a game carry
/// scenarioId, level and five numbered building fields, while ad plays and shares carry only
/// strings and a payment adds a decimal price. Finish and fail differ only in their time field,
/// gameTime against leftTime.
/// </summary>
public struct AnalysisDataFinishGame {
    public int scenarioId;
    public int level;
    public string rank;
    public int gameTime;
    public int leftStability;
    public int building1;
    public int building2;
    public int building3;
    public int building4;
    public int building5;
}

public struct AnalysisDataStartGame {
    public int scenarioId;
    public int level;
    public int score;
    public int building1;
    public int building2;
    public int building3;
    public int building4;
    public int building5;
}

public struct AnalysisDataPlayAds
{
    public string platform;
    public string type;
}

public struct AnalysisDataShare
{
    public string platform;
    public string panel;
}

public struct AnalysisDataPayment
{
    public string productId;
    /// <summary>
    /// Being decimal rather than double, an amount such as 0.99 is held exactly.
    /// </summary>
    public decimal price;
    public string currency;
    public string receipt;
    public string signature;
}

public struct AnalysisDataFailGame
{
    public int scenarioId;
    public int level;
    public string rank;
    public int leftTime;
    public int leftStability;
    public int building1;
    public int building2;
    public int building3;
    public int building4;
    public int building5;
}
