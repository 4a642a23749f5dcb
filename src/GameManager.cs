// What myMission sets for the race level.
public class GameManager
{
	public static string GameType;
	public static int MissionIndex;
	public static string MissionName;
	public static bool isTimeTrial;
}
