/*
 * Runs the race-screen UI. Start restores normal time, applies the saved quality and volume
 * settings, clears the shared race-result flags and hides the result images and banner. Update
 * checks those flags every frame; once the race ends it mutes audio, hides the minimap and respawn
 * button, shows the win or lose image, and makes one AdsManager call, which flag limits to a
 * single call. The button handlers request a respawn, leave the network session and load another
 * scene, or toggle pause.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManagerScript : MonoBehaviour {
	public GameObject Image_YouLose;
	public GameObject Image_YouWon;
	public GameObject RespawnButton;
	public GameObject RankText;
	public GameObject minimap;
	private bool flag = true;
	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1;
		flag = true;
		//Set Graphics settings
		QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("QualitySetting"),true); 
		//Set sound settings
		AudioListener.volume = PlayerPrefs.GetInt("mute");
		MPGlobalVariables.isRaceEnded = false;
		MPGlobalVariables.YouWon = false;
		MPGlobalVariables.YouLose = false;
		Image_YouLose.SetActive (false);
		Image_YouWon.SetActive (false);
		hide_admob_banner ();
	}

	private void show_hz_Or_applovin()
	{
		AdsManager.Instance.ShowHeyzappOrApplovin ();
	}

	private void show_UnityOrApplovin()
	{
		AdsManager.Instance.ShowUnityElseApplovin ();
	}

	private void show_admob_banner()
	{
		AdsManager.Instance.ShowBannerAtTop ();
	}

	private void hide_admob_banner()
	{
		AdsManager.Instance.HideBanner ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (MPGlobalVariables.isRaceEnded)
		{
			AudioListener.volume=0;
			minimap.SetActive (false);
			RespawnButton.SetActive (false);
			// Uses half the screen size in pixels, e.g. 1920x1080 gives (960, -540).
			RankText.GetComponent<RectTransform>().anchoredPosition = new Vector2(Screen.width/2,-Screen.height/2);
			if (MPGlobalVariables.YouWon)
			{
				Image_YouWon.SetActive(true);
				if(flag)
				{
					flag=false;
					show_UnityOrApplovin();
				}
			}
			
			else if (MPGlobalVariables.YouLose)
			{
				Image_YouLose.SetActive(true);	
				if(flag)
				{
					flag=false;
					show_hz_Or_applovin();
				}
			}
			// Clears flag even when neither result is set yet, so a result that arrives later
			// shows its image but makes no ad call.
			if(flag)
			{
				flag = false;
			}
		}
	}
	
	public void OnRespawnButtonClick() 
	{
		ECDGlobalVariables.isReSpawnClicked = true;
	}
	
	public void OnRestartButtonClick()
	{
		Network.Disconnect ();
		Network.Destroy (GameObject.Find ("PlayerCar"));
		Application.LoadLevelAsync ("NetworkTest");
		hide_admob_banner ();
		hide_admob_banner ();
	}
	
	public void OnMenuButtonClick()
	{
		Network.Disconnect ();
		Network.Destroy (GameObject.Find ("PlayerCar"));
		Application.LoadLevelAsync ("Mode");
		hide_admob_banner ();
	}
	
	public void OnPauseButtonClick()
	{
		// Switches between paused (0) and running (1) and hides the respawn button while paused.
		if (Time.timeScale == 0) 
		{
			Time.timeScale = 1;
			RespawnButton.SetActive (true);
		} 
		else 
		{
			Time.timeScale = 0;
			RespawnButton.SetActive (false);
		}
			
	}
}
