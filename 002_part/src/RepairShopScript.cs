/*
 * Runs the repair-shop screen from shared race flags. It shows the chosen car, draws the fuel bar,
 * and ends the game on negative fuel. On a repair click it parks the car in the shop. On repair it
 * returns the car and swaps Repair and Pause buttons.
 */
using UnityEngine;
using UnityEngine.UI;
// The race values are ECDGlobalVariables, which the race screen sets and reads too.
using CALROLINGlobalVariables = ECDGlobalVariables;

public class RepairShopScript : MonoBehaviour {

	public GameObject PlayerCar1;
	public GameObject PlayerCar2;
	public GameObject PlayerCar3;
    public GameObject PlayerCar4;
    public GameObject PlayerCar5;
	GameObject DemagePlayerCar;
	
	public Button Button_Repair;
	public Button Button_Pause;

	public int User_Cash;
	public Image Image_FulBarFull;
	public Texture tex;
	public Camera RepairShopCamera;

	/// <summary>
	/// Start clears pause, game-over and repair flags, shows only cars whose shared flags are true,
	/// and loads cash (default 0).
	/// </summary>
	void Start () {
		Time.timeScale = 1;
		CALROLINGlobalVariables.isPause = false;
		CALROLINGlobalVariables.isGameover = false;

		CALROLINGlobalVariables.isVechileinRepairShop = false;
		CALROLINGlobalVariables.isRepairButtonClick = false;
		CALROLINGlobalVariables.isReSpawnClicked = false;
		
		PlayerCar1.SetActive (CALROLINGlobalVariables.playercar1);
		PlayerCar2.SetActive (CALROLINGlobalVariables.playercar2);
		PlayerCar3.SetActive (CALROLINGlobalVariables.playercar3);
        PlayerCar4.SetActive(CALROLINGlobalVariables.playercar4);
        PlayerCar5.SetActive(CALROLINGlobalVariables.playercar5);
		User_Cash = PlayerPrefs.GetInt ("user_cash", 0);
	}


	void Update () {
		
		// FuelBar scales the bar's width directly, so 0.5 draws it half wide.
		Image_FulBarFull.transform.localScale = new Vector2 (CALROLINGlobalVariables.FuelBar, 1);

		// Only a negative value ends the game; exactly zero does not.
		if (CALROLINGlobalVariables.FuelBar < 0) {
			CALROLINGlobalVariables.isGameover=true;
		}
		
		if (CALROLINGlobalVariables.isRepairButtonClick) {
			// Clearing the flag first makes the move run once per click.
			CALROLINGlobalVariables.isRepairButtonClick=false;
			DemagePlayerCar = GameObject.FindGameObjectWithTag ("PlayerCar");
			// Kinematic stops physics from pushing the parked car off the shop spot.
			DemagePlayerCar.GetComponent<Rigidbody>().isKinematic = true;
			// Saved so the repair step can put the car back here.
			CALROLINGlobalVariables.PlayerCarPosition = DemagePlayerCar.transform.position;
			DemagePlayerCar.transform.position = new Vector3 (72, 1.52f, -386);
			// Zeroes roll only, keeping pitch and heading.
			DemagePlayerCar.transform.eulerAngles = new Vector3 (DemagePlayerCar.transform.eulerAngles.x, DemagePlayerCar.transform.eulerAngles.y, 0);
			CALROLINGlobalVariables.isVechileinRepairShop=true;
		}

		// The Repair button brings the car back to where it was, repaired: the crash count is the
		// damage that the race keeps.
		if (CALROLINGlobalVariables.RepairVechile) {
			CALROLINGlobalVariables.RepairVechile=false;
			// Relies on the repair-click step having set DemagePlayerCar first.
			DemagePlayerCar.transform.position = CALROLINGlobalVariables.PlayerCarPosition;
			DemagePlayerCar.GetComponent<Rigidbody>().isKinematic = false;
			RepairShopCamera.enabled=false;
			CALROLINGlobalVariables.isVechileinRepairShop=false;
			CALROLINGlobalVariables.TotalCrashes=0;
		}
		
		// While paused neither branch runs, so the buttons keep their state.
		if (CALROLINGlobalVariables.isVechileinRepairShop&& !CALROLINGlobalVariables.isPause) {
			RepairShopCamera.enabled=true;
			Button_Repair.gameObject.SetActive(true);
			Button_Pause.gameObject.SetActive(false);
		}
		else if (!CALROLINGlobalVariables.isPause) {
			Button_Repair.gameObject.SetActive(false);
			Button_Pause.gameObject.SetActive(true);
		}
	}
}
