// The player's and the rival's car for the race: set by myMission and GetCarName, read by GetCarDetails.
public class CarActivator
{
	public static int PlayerIndex;
	public static int EnemyIndex;
}
