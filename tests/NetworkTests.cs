/*
 * Boots the NetworkTest scene and drives it with the host's command lines, then checks its
 * race-end screens, ads, pause, restart, menu and minimap. Each test reads back the scene's
 * objects, the shared global values and the stubs' time scale, volume and quality level, and
 * counts the lines the stubs print for ads and the network.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The multiplayer race screen in NetworkTest and its minimap's RotateScript.</summary>
public class NetworkTests : Scene
{
	[Fact]
	public void StartResetsTheRaceEnd()
	{
		Boot("NetworkTest", "pref QualitySetting 3", "pref mute 1", "set MPGlobalVariables.isRaceEnded true", "set MPGlobalVariables.YouWon true");
		// Boot puts both at 1, so setting them to 0 afterwards makes the expected 1 come from the
		// scene's first frame.
		Time.timeScale = 0;
		AudioListener.volume = 0;
		Run("frames 1");
		Assert.False(MPGlobalVariables.isRaceEnded || MPGlobalVariables.YouWon || MPGlobalVariables.YouLose);
		Assert.False(Active("Image_YouWon") || Active("Image_YouLose"));
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Count("ad: HideBanner"));
	}

	[Fact]
	public void WonRaceShowsYouWonOnce()
	{
		Boot("NetworkTest", "frames 1", "set MPGlobalVariables.isRaceEnded true", "set MPGlobalVariables.YouWon true", "frames 3");
		Assert.True(Active("Image_YouWon"));
		Assert.False(Active("Image_YouLose") || Active("minimap") || Active("RespawnButton"));
		Assert.Equal(0, AudioListener.volume);
		// Half of the stubs' 1920 by 1080 screen, with y negated.
		Assert.Equal(new Vector2(960, -540), Obj("RankText").GetComponent<RectTransform>().anchoredPosition);
		Assert.Equal(1, Count("ad: ShowUnityElseApplovin"));
		Assert.Equal(0, Count("ad: ShowHeyzappOrApplovin"));
	}

	[Fact]
	public void LostRaceShowsYouLoseOnce()
	{
		Boot("NetworkTest", "frames 1", "set MPGlobalVariables.isRaceEnded true", "set MPGlobalVariables.YouLose true", "frames 3");
		Assert.True(Active("Image_YouLose"));
		Assert.False(Active("Image_YouWon"));
		Assert.Equal(1, Count("ad: ShowHeyzappOrApplovin"));
		Assert.Equal(0, Count("ad: ShowUnityElseApplovin"));
	}

	[Fact]
	public void RespawnPauseRestartAndMenu()
	{
		Boot("NetworkTest", "frames 1", "click OnRespawnButtonClick");
		Assert.True(ECDGlobalVariables.isReSpawnClicked);
		Run("click OnPauseButtonClick");
		Assert.Equal(0, Time.timeScale);
		Run("click OnPauseButtonClick");
		Assert.Equal(1, Time.timeScale);
		Run("click OnRestartButtonClick");
		Assert.Equal(1, Count("network: Disconnect"));
		Assert.Null(GameObject.Find("PlayerCar"));
		// The click already ran one frame; four more cover an async load's four 0.25 progress
		// steps and the frame that then loads it.
		Run("frames 4");
		Assert.Contains("level NetworkTest loaded", Output);
		Run("click OnMenuButtonClick");
		Assert.Equal(2, Count("network: Disconnect"));
		Assert.Null(GameObject.Find("PlayerCar"));
		Run("frames 4");
		Assert.Contains("level Mode is not in the project", Output);
	}

	[Fact]
	public void MinimapFollowsATouchDrag()
	{
		// The drag is a Moved touch at the screen centre with delta (10, -20), seen by the second
		// frame only.
		Boot("NetworkTest", "frames 1", "touch 10 -20", "frames 1");
		var camera = Obj("MinimapCamera");
		Assert.Equal(-20, camera.transform.position.y);
		Assert.Equal(15, camera.GetComponent<Camera>().orthographicSize);
		// The label ends with the delta in the stub Vector2's invariant format.
		Assert.Equal("dfsk (10, -20)", GUI.labelText);
	}
}
