using UnityEngine;

/// <summary>
/// The values that the race scripts share: the race screen, the repair shop and the car shop read
/// and set them, and the car (not in this project) feeds its speed, fuel, crashes and score in.
/// </summary>
public class ECDGlobalVariables
{
	public static float FuelBar = 1;
	public static bool ForwardGearEnabled = true;
	public static bool isGameover;
	public static bool isIncomingCall;
	public static bool levelcomplete;
	public static bool isPause;
	public static int TotalCrashes;
	public static int User_Score;
	public static float User_Speed;
	public static bool CameraAutoChanged;
	public static bool isRepairButtonClick;
	public static bool RepairVechile;
	public static bool isVechileinRepairShop;
	public static bool isReSpawnClicked;
	public static Vector3 PlayerCarPosition;
	// The car chosen in the shop; the first car is the race's car until the shop picks another.
	public static bool playercar1 = true;
	public static bool playercar2;
	public static bool playercar3;
	public static bool playercar4;
	public static bool playercar5;
}
