/// <summary>
/// Holds the score; addCustomScore adds points to it without any cap.
/// </summary>
public class InputData {

	public int score;

	public void addCustomScore(int points){
		score += points;
	}
}
