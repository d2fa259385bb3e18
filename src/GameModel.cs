/// <summary>
/// The running game. gameTime and gameFinishTime count days.
/// </summary>
public class GameModel {
	/// <summary>
	/// GameMgr.Update adds deltaTime times timeSpeed each unpaused frame, so at speed 2 one real
	/// second adds two days.
	/// </summary>
	public float    gameTime;
	public float    gameFinishTime;
	public uint     phase;
	public float    timeSpeed = 1;
	public bool     isPaused;
	public uint     uidIndex;
	public int      level;
	public uint     scenarioId;
	public int      leftAds;

	/// <summary>
	/// A new game starts at day 0 and phase 0, unpaused, with speed 1 and no ads left.
	/// </summary>
	public GameModel(uint scenarioId, int level, float gameFinishTime) {
		this.scenarioId = scenarioId;
		this.level = level;
		this.gameFinishTime = gameFinishTime;
	}

	public GameModel(SaveGameProfile data) {
		gameTime = float.Parse(data.gameTime);
		gameFinishTime = float.Parse(data.gameFinishTime);
		phase = uint.Parse(data.gamePhase);
		timeSpeed = float.Parse(data.timeSpeed);
		isPaused = bool.Parse(data.isPaused);
		uidIndex = uint.Parse(data.uidIndex);
		level = int.Parse(data.level);
		scenarioId = uint.Parse(data.scenarioId);
		leftAds = int.Parse(data.leftAds);
	}
}
