/*
 * Boots ECDPlayScene and drives it with the host's command lines: clicks on its buttons, the
 * Escape key, shared values set as the car would set them, and the trigger the car enters. The
 * tests check the screen's images and controls, the time scale, volume and quality, the prefs, the
 * printed ad and level lines, the opponents copied into the scene and the rotor's angle.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The race screen in ECDPlayScene, its opponent spawner and rotor.</summary>
public class RaceTests : Scene
{
	static readonly string[] Controls = { "Pause_Button", "Repair_Shop_Button", "Camera_Button", "ReSpawn_Button", "RaceButton", "ReverseButton", "BrakeButton", "Text_Speed" };

	/// <summary>
	/// True only when every control matches, so a false result for shown means at least one control
	/// is hidden, not all of them.
	/// </summary>
	static bool ControlsShown(bool shown) => System.Array.TrueForAll(Controls, c => Active(c) == shown);

	[Fact]
	public void RaceStartSetsUpTheScreen()
	{
		Boot("ECDPlayScene", "pref mute 1", "pref GFXQuality 2", "set ECDGlobalVariables.FuelBar 0.3", "set ECDGlobalVariables.ForwardGearEnabled false");
		// Boot puts both at 1; setting them to 0 afterwards shows that the first frame restores
		// them.
		Time.timeScale = 0;
		AudioListener.volume = 0;
		Run("frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.False(Obj("PlayerCar1").transform.FindChild("Camera_DriverView").gameObject.activeInHierarchy);
		Assert.Equal(1, ECDGlobalVariables.FuelBar);
		Assert.True(ECDGlobalVariables.ForwardGearEnabled);
		Assert.True(ControlsShown(true));
		Assert.False(Active("Image_Pause") || Active("Image_GameOver") || Active("Image_LevelComplete"));
		Assert.Equal(1, Count("ad: HideBanner"));
	}

	[Fact]
	public void PauseButtonTogglesThePause()
	{
		Boot("ECDPlayScene", "pref mute 1", "frames 1", "click OnPauseButtonClick");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Active("Image_Pause") && ECDGlobalVariables.isPause);
		Assert.Equal(1, Count("ad: ShowUnityHeyzappApplovin"));
		Assert.Equal(1, Count("ad: ShowBannerAtTop"));
		Assert.True(ControlsShown(false));
		Run("click OnPauseButtonClick");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.False(Active("Image_Pause"));
		Assert.Equal(2, Count("ad: HideBanner"));
		Assert.True(ControlsShown(true));
	}

	[Fact]
	public void EscapeAndIncomingCallPause()
	{
		// A key pressed by the host is seen by the next frame only, so each Escape needs its own
		// frame.
		Boot("ECDPlayScene", "frames 1", "key Escape", "frames 1");
		Assert.Equal(0, Time.timeScale);
		Run("key Escape", "frames 1");
		Assert.Equal(1, Time.timeScale);
		// A call pauses a running race and leaves a paused one paused.
		Run("set ECDGlobalVariables.isIncomingCall true", "frames 1");
		Assert.Equal(0, Time.timeScale);
		Run("set ECDGlobalVariables.isIncomingCall true", "frames 1");
		Assert.Equal(0, Time.timeScale);
		Assert.False(ECDGlobalVariables.isIncomingCall);
		// Once the race is over, Escape no longer pauses or resumes.
		Run("key Escape", "frames 1", "set ECDGlobalVariables.isGameover true", "key Escape", "frames 1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelCompleteEndsTheRaceOnce()
	{
		// FuelBar is also below zero here, yet the test expects the level-complete image and not
		// the game-over one.
		Boot("ECDPlayScene", "pref Cash 10", "frames 1", "set ECDGlobalVariables.levelcomplete true",
			"set ECDGlobalVariables.User_Score 100", "set ECDGlobalVariables.TotalCrashes 5", "set ECDGlobalVariables.FuelBar -0.01", "frames 3");
		Assert.True(ECDGlobalVariables.isGameover);
		Assert.True(Active("Image_LevelComplete"));
		Assert.False(Active("Image_GameOver"));
		Assert.True(Obj("PlayerCar1").rigidbody.isKinematic);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(ControlsShown(false));
		Assert.Equal(0, ECDGlobalVariables.TotalCrashes);
		// The award, the ad and the banner come once, though the race stays over for three frames.
		Assert.Equal(35, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(1, Count("ad: ShowUnityElseApplovin"));
		Assert.Equal(1, Count("ad: ShowBannerAtTop"));
		Assert.Equal(0, Count("ad: ShowHeyzappOrApplovin"));
	}

	[Fact]
	public void FuelBelowZeroIsGameOverAndZeroPlaysOn()
	{
		// Zero is the boundary: fuel at exactly 0 for two frames keeps the race going, and -0.01
		// ends it.
		Boot("ECDPlayScene", "frames 1", "set ECDGlobalVariables.FuelBar 0", "frames 2");
		Assert.False(ECDGlobalVariables.isGameover);
		Assert.True(ControlsShown(true));
		Run("set ECDGlobalVariables.FuelBar -0.01", "frames 3");
		Assert.True(Active("Image_GameOver"));
		Assert.False(Active("Image_LevelComplete"));
		Assert.Equal(1, Count("ad: ShowHeyzappOrApplovin"));
		Assert.Equal(0, Count("ad: ShowUnityElseApplovin"));
	}

	[Fact]
	public void ControlsHideInTheRepairShopAndWhilePaused()
	{
		Boot("ECDPlayScene", "frames 1", "set ECDGlobalVariables.isVechileinRepairShop true", "frames 1");
		Assert.True(ControlsShown(false));
		Run("set ECDGlobalVariables.isVechileinRepairShop false", "set ECDGlobalVariables.isPause true", "frames 1");
		Assert.True(ControlsShown(false));
		Run("set ECDGlobalVariables.isPause false", "frames 1");
		Assert.True(ControlsShown(true));
	}

	[Fact]
	public void RepairAndRespawnButtonsLightUp()
	{
		float Alpha(string button) => Obj(button).GetComponent<Image>().alpha;
		// Three crashes at speed 2 expect alpha 0.2; four crashes at 1.9 expect 5, the value the
		// stub Image keeps from the last CrossFadeAlpha.
		Boot("ECDPlayScene", "frames 1", "set ECDGlobalVariables.TotalCrashes 3", "set ECDGlobalVariables.User_Speed 2", "frames 1");
		Assert.Equal(0.2f, Alpha("Repair_Shop_Button"));
		Assert.Equal(0.2f, Alpha("ReSpawn_Button"));
		Run("set ECDGlobalVariables.TotalCrashes 4", "set ECDGlobalVariables.User_Speed 1.9", "frames 1");
		Assert.Equal(5f, Alpha("Repair_Shop_Button"));
		Assert.Equal(5f, Alpha("ReSpawn_Button"));
	}

	[Fact]
	public void CameraSwitchesToTheDriverViewAndBack()
	{
		Boot("ECDPlayScene", "frames 1", "click Camera_Switch");
		Assert.False(Obj("Camera_Main").GetComponent<Camera>().enabled);
		Assert.True(Obj("PlayerCar1").transform.FindChild("Camera_DriverView").gameObject.activeInHierarchy);
		Run("click Camera_Switch");
		Assert.True(Obj("Camera_Main").GetComponent<Camera>().enabled);
		Assert.False(Obj("PlayerCar1").transform.FindChild("Camera_DriverView").gameObject.activeInHierarchy);
	}

	[Fact]
	public void GearRespawnRestartAndMenu()
	{
		Boot("ECDPlayScene", "frames 1", "click OnGearChangeClick");
		Assert.False(ECDGlobalVariables.ForwardGearEnabled);
		Run("click OnGearChangeClick", "click onReSpawnClick");
		Assert.True(ECDGlobalVariables.ForwardGearEnabled);
		Assert.True(ECDGlobalVariables.isReSpawnClicked);
		Output = "";
		Run("click OnRestartClick");
		// The load lands at the end of the click's own frame; the stub engine does that for a load
		// already marked done, as Application.LoadLevel marks it.
		Assert.Equal("ad: HideBanner\nlevel ECDPlayScene loaded\n", Output);
		Output = "";
		// The first frame starts the reloaded scene's scripts before the menu click; the four
		// frames after it cover an async load, and Menu is not a level here.
		Run("frames 1", "click OnMenuClick", "frames 4");
		Assert.Contains("ad: HideBanner\nlevel Menu is not in the project", Output);
	}

	[Fact]
	public void SpawnerReleasesOpponentsOncePerMinute()
	{
		int Opponents() => Engine.Objects.FindAll(o => o.name.StartsWith("OpponentCar")).Count;
		// The test expects one entry to copy all three prefabs to the spawn point; the prefabs
		// left Engine.Objects when the scene was built, so only the copies count.
		Boot("ECDPlayScene", "frames 1", "enter");
		Assert.Equal(3, Opponents());
		Assert.Equal(new Vector3(100, 0.5f, 50), Obj("OpponentCar2(Clone)").transform.position);
		// Game time moves 0.1 s a frame: the first entry came at 0.1 s and this one at about 59.1
		// s, so no copies; after 11 more frames, about 60.2 s, three more.
		Run("frames 590", "enter");
		Assert.Equal(3, Opponents());
		Run("frames 11", "enter");
		Assert.Equal(6, Opponents());
	}

	[Fact]
	public void RotorTurnsAtItsMultiplier()
	{
		Boot("ECDPlayScene");
		Obj("Rotor").GetComponent<RotationHelper>().multiplier = 3;
		// Ten frames of 0.1 s make one second of game time at a time scale of 1.
		Run("frames 10");
		Assert.Equal(30, Obj("Rotor").transform.eulerAngles.x, 3);
	}
}
