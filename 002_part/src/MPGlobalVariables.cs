/// <summary>
/// The multiplayer race's shared values, set by the network race (not in this project) and read by
/// UIManagerScript.
/// </summary>
public class MPGlobalVariables
{
	public static bool isRaceEnded;
	public static bool YouWon;
	public static bool YouLose;
}
