/*
 * Each test boots ECDPlayScene afresh and plays text commands through the Scene base: "set" writes
 * a static field of ECDGlobalVariables, "click" calls a named handler and "frames" advances the
 * scene. The tests then check which objects are active, the car's transform and rigidbody, the
 * shop camera, and the static globals the handlers read and write. Commands run in the order
 * given, so a flag set before "frames 1" is already in place when that first frame runs.
 */
using UnityEngine;
using Xunit;

/// <summary>The repair shop in ECDPlayScene.</summary>
public class RepairShopTests : Scene
{
	[Fact]
	public void ChosenCarIsTheRaceCar()
	{
		// The car flags change before the first frame, and afterwards only PlayerCar5 may be
		// active and tagged PlayerCar.
		Boot("ECDPlayScene", "set ECDGlobalVariables.playercar1 false", "set ECDGlobalVariables.playercar5 true", "frames 1");
		Assert.True(Active("PlayerCar5"));
		Assert.False(Active("PlayerCar1") || Active("PlayerCar2") || Active("PlayerCar3") || Active("PlayerCar4"));
		Assert.Same(Obj("PlayerCar5"), GameObject.FindGameObjectWithTag("PlayerCar"));
		// Changing flags after the first frame is not enough here; the restart click plus one
		// frame must choose again, now PlayerCar3.
		Run("set ECDGlobalVariables.playercar5 false", "set ECDGlobalVariables.playercar3 true", "click OnRestartClick", "frames 1");
		Assert.True(Active("PlayerCar3"));
		Assert.False(Active("PlayerCar5"));
	}

	[Fact]
	public void ShopButtonSendsTheCarToTheShop()
	{
		Boot("ECDPlayScene", "frames 1");
		var car = Obj("PlayerCar1").transform;
		car.position = new Vector3(5, 0.5f, 7);
		// A non-zero z angle is set so the shop move can be seen to zero z while keeping x and y.
		car.eulerAngles = new Vector3(10, 20, 30);
		Run("click OnRepairShopButtonClick");
		Assert.Equal(new Vector3(72, 1.52f, -386), car.position);
		Assert.Equal(new Vector3(10, 20, 0), car.eulerAngles);
		Assert.True(car.gameObject.rigidbody.isKinematic);
		Assert.True(Obj("RepairShopCamera").GetComponent<Camera>().enabled);
		Assert.True(Active("Button_Repair"));
		Assert.False(Active("Pause_Button") || Active("RaceButton"));
		// The position from before the click is kept here; RepairBringsTheCarBack expects the car
		// to be returned to it.
		Assert.Equal(new Vector3(5, 0.5f, 7), ECDGlobalVariables.PlayerCarPosition);
	}

	[Fact]
	public void RepairBringsTheCarBack()
	{
		Boot("ECDPlayScene", "frames 1");
		var car = Obj("PlayerCar1").transform;
		car.position = new Vector3(5, 0.5f, 7);
		// Six crashes are set only so the repair can be seen to reset the count to 0.
		Run("set ECDGlobalVariables.TotalCrashes 6", "click OnRepairShopButtonClick", "frames 5", "click OnRepairClick");
		Assert.Equal(new Vector3(5, 0.5f, 7), car.position);
		Assert.False(car.gameObject.rigidbody.isKinematic);
		Assert.False(Obj("RepairShopCamera").GetComponent<Camera>().enabled);
		Assert.False(ECDGlobalVariables.isVechileinRepairShop || ECDGlobalVariables.RepairVechile);
		Assert.Equal(0, ECDGlobalVariables.TotalCrashes);
		Assert.False(Active("Button_Repair"));
		Assert.True(Active("Pause_Button") && Active("RaceButton") && Active("Repair_Shop_Button"));
	}

	[Fact]
	public void FuelBarFollowsTheFuel()
	{
		Boot("ECDPlayScene", "frames 1", "set ECDGlobalVariables.FuelBar 0.25", "frames 1");
		Assert.Equal(0.25f, Obj("Image_FulBarFull").transform.localScale.x);
		// A negative fuel value reaches the bar's scale as it is and also sets isGameover.
		Run("set ECDGlobalVariables.FuelBar -0.5", "frames 1");
		Assert.Equal(-0.5f, Obj("Image_FulBarFull").transform.localScale.x);
		Assert.True(ECDGlobalVariables.isGameover);
	}
}
