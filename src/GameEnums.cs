/// <summary>
/// Holds the PlayerPrefs key under which the total score is saved.
/// </summary>
public class GameEnums {

	public const string Totalscore = "Totalscore";
}
