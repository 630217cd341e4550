/// <summary>
/// Name and score pair; HighScoreList sorts these and saves them as "name score" strings.
/// </summary>
public class Score {
	public string playerName;
	public int score;

	public Score(string playerName, int score) {
		this.playerName = playerName;
		this.score = score;
	}
}
