/*
 * Drives the play-scene HUD from shared flags in ECDGlobalVariables. Start resets the HUD and
 * flags. Update then polls the pause, incoming-call, fuel and game-over flags each frame and shows
 * or hides the driving buttons to match, while LateUpdate fades two buttons by crash count and
 * speed. Most button handlers only raise flags in ECDGlobalVariables for other scripts to act on,
 * but OnPauseButtonClick toggles Time.timeScale between 0 and 1 itself. The flag field limits the
 * game-over payout and ad calls to once per scene load: Start sets it true and the first game-over
 * frame clears it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class InputManagerPlaySceneScript : MonoBehaviour
{
    public Button Repair_Shop_Button;

    public Button Pause_Button;

    public Button Camera_Button;

    public Button ReSpawn_Button;

    public Image Image_Pause;

    public GameObject Camera_Main;

    public Button RaceButton;

    public Button ReverseButton;

    public Button BrakeButton;

    public Image Image_GameOver;

    public Image Image_LevelComplete;

    public Image Image_UpperBar;

    public Text Text_Speed;

    /// <summary>
    /// True from Start until the first frame spent in game-over; it guards the one-time cash award,
    /// ad calls and banner there.
    /// </summary>
    public bool flag;

    public virtual void Start()
    {
        Time.timeScale = 1;
        // Uses the stored mute value directly as the volume, so 0 silences audio and 1 gives full
        // volume; with no stored key the default of 0 gives silence.
        AudioListener.volume = PlayerPrefs.GetInt("mute", 0);
        // An object tagged DriverCamera must exist in the scene, because the lookup result is used
        // without a null check.
        GameObject.FindGameObjectWithTag("DriverCamera").SetActive(false);
        ECDGlobalVariables.FuelBar = 1;
        Pause_Button.gameObject.SetActive(true);
        Repair_Shop_Button.gameObject.SetActive(true);
        Camera_Button.gameObject.SetActive(true);
        ReSpawn_Button.gameObject.SetActive(true);
        ECDGlobalVariables.ForwardGearEnabled = true;
        Image_GameOver.gameObject.SetActive(false);
        Image_LevelComplete.gameObject.SetActive(false);
        Image_Pause.gameObject.SetActive(false);
        flag = true;
        QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("GFXQuality", 0), true);
        // The banner starts hidden; pause and game-over show it again.
        hide_admob_banner();
    }

    public virtual void show_unity_heyzap_Applovin() => AdsManager.Instance.ShowUnityHeyzappApplovin();

    public virtual void show_unity_OrApplovin() => AdsManager.Instance.ShowUnityElseApplovin();

    public virtual void show_heyzap_OrApplovin() => AdsManager.Instance.ShowHeyzappOrApplovin();

    public virtual void show_admob_int()
    {
    }

    public virtual void show_admob_banner() => AdsManager.Instance.ShowBannerAtTop();

    public virtual void hide_admob_banner() => AdsManager.Instance.HideBanner();

    public virtual void Update()
    {
        // Escape toggles pause, but is ignored once the run is over.
        if (Input.GetKeyDown(KeyCode.Escape) && !ECDGlobalVariables.isGameover)
        {
            OnPauseButtonClick();
        }
        // The incoming-call flag is consumed here, and pause is only triggered when not already
        // paused, because OnPauseButtonClick toggles and would otherwise resume the game.
        if (ECDGlobalVariables.isIncomingCall)
        {
            ECDGlobalVariables.isIncomingCall = false;
            if (Time.timeScale != 0)
            {
                OnPauseButtonClick();
            }
        }
        // Only fuel strictly below zero ends the run; a value of exactly 0 does not.
        if (ECDGlobalVariables.FuelBar < 0)
        {
            ECDGlobalVariables.isGameover = true;
        }
        // This branch repeats every frame while isGameover stays true, so freezing the car, muting
        // and hiding the controls run again each frame; only the flag-guarded steps run once.
        if (ECDGlobalVariables.isGameover)
        {
            GameObject.FindGameObjectWithTag("PlayerCar").rigidbody.isKinematic = true;
            AudioListener.volume = 0;
            Image_Pause.gameObject.SetActive(false);
            // levelcomplete decides which result image is shown and which ad call is made.
            if (ECDGlobalVariables.levelcomplete)
            {
                Image_LevelComplete.gameObject.SetActive(true);
                if (flag)
                {
                    show_unity_OrApplovin();
                }
            }
            else
            {
                Image_GameOver.gameObject.SetActive(true);
                if (flag)
                {
                    show_heyzap_OrApplovin();
                }
            }
            Pause_Button.gameObject.SetActive(false);
            Repair_Shop_Button.gameObject.SetActive(false);
            Camera_Button.gameObject.SetActive(false);
            ReSpawn_Button.gameObject.SetActive(false);
            RaceButton.gameObject.SetActive(false);
            ReverseButton.gameObject.SetActive(false);
            BrakeButton.gameObject.SetActive(false);
            Text_Speed.gameObject.SetActive(false);
            if (flag)
            {
                ECDGlobalVariables.TotalCrashes = 0;
                int num = PlayerPrefs.GetInt("Cash", 0);
                flag = false;
                // Adds a quarter of the score, rounded up, to the stored Cash; for example, a
                // User_Score of 20 adds 5.
                PlayerPrefs.SetInt("Cash", num + Mathf.CeilToInt(ECDGlobalVariables.User_Score / 4));
                show_admob_banner();
            }
        }
        else if (ECDGlobalVariables.isVechileinRepairShop || ECDGlobalVariables.isPause)
        {
            Pause_Button.gameObject.SetActive(false);
            Repair_Shop_Button.gameObject.SetActive(false);
            Camera_Button.gameObject.SetActive(false);
            ReSpawn_Button.gameObject.SetActive(false);
            RaceButton.gameObject.SetActive(false);
            ReverseButton.gameObject.SetActive(false);
            BrakeButton.gameObject.SetActive(false);
            Text_Speed.gameObject.SetActive(false);
        }
        else
        {
            // During normal play the controls are re-shown every frame, which also undoes the
            // hiding done by the pause branch once isPause clears.
            Pause_Button.gameObject.SetActive(true);
            Repair_Shop_Button.gameObject.SetActive(true);
            Camera_Button.gameObject.SetActive(true);
            ReSpawn_Button.gameObject.SetActive(true);
            RaceButton.gameObject.SetActive(true);
            ReverseButton.gameObject.SetActive(true);
            BrakeButton.gameObject.SetActive(true);
            Image_GameOver.gameObject.SetActive(false);
            Text_Speed.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Brightens the repair-shop button once TotalCrashes exceeds 3 and the respawn button while
    /// User_Speed is under 2; otherwise each fades toward 0.2 alpha.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (ECDGlobalVariables.TotalCrashes > 3)
        {
            Repair_Shop_Button.GetComponent<Image>().CrossFadeAlpha(5f, 5f, false);
        }
        else
        {
            Repair_Shop_Button.GetComponent<Image>().CrossFadeAlpha(0.2f, 0.2f, false);
        }
        if (ECDGlobalVariables.User_Speed < 2)
        {
            ReSpawn_Button.GetComponent<Image>().CrossFadeAlpha(5f, 5f, false);
        }
        else
        {
            ReSpawn_Button.GetComponent<Image>().CrossFadeAlpha(0.2f, 0.21f, false);
        }
    }

    /// <summary>
    /// Swaps between Camera_Main's Camera component and the PlayerCar's Camera_DriverView child. It
    /// also clears CameraAutoChanged, so a manual switch is recorded as not automatic.
    /// </summary>
    public virtual void Camera_Switch()
    {
        ECDGlobalVariables.CameraAutoChanged = false;
        if (Camera_Main.GetComponent<Camera>().enabled)
        {
            Camera_Main.GetComponent<Camera>().enabled = false;
            GameObject.FindGameObjectWithTag("PlayerCar").transform.FindChild("Camera_DriverView").gameObject.SetActive(true);
        }
        else
        {
            GameObject.FindGameObjectWithTag("PlayerCar").transform.FindChild("Camera_DriverView").gameObject.SetActive(false);
            Camera_Main.GetComponent<Camera>().enabled = true;
        }
    }

    public virtual void OnRepairShopButtonClick() => ECDGlobalVariables.isRepairButtonClick = true;

    public virtual void OnRepairClick() => ECDGlobalVariables.RepairVechile = true;

    public virtual void OnPauseButtonClick()
    {
        // Pause state is judged by Time.timeScale, not isPause, so any code that zeroes timeScale
        // makes the next call resume.
        if (Time.timeScale <= 0)
        {
            Time.timeScale = 1;
            Image_UpperBar.gameObject.SetActive(true);
            Pause_Button.gameObject.SetActive(true);
            Repair_Shop_Button.gameObject.SetActive(true);
            Camera_Button.gameObject.SetActive(true);
            ReSpawn_Button.gameObject.SetActive(true);
            ECDGlobalVariables.isPause = false;
            Image_Pause.gameObject.SetActive(false);
            // Resuming restores the stored mute setting rather than a saved volume.
            AudioListener.volume = PlayerPrefs.GetInt("mute", 0);
            hide_admob_banner();
        }
        else
        {
            Image_UpperBar.gameObject.SetActive(false);
            ECDGlobalVariables.isPause = true;
            Pause_Button.gameObject.SetActive(false);
            Repair_Shop_Button.gameObject.SetActive(false);
            Camera_Button.gameObject.SetActive(false);
            ReSpawn_Button.gameObject.SetActive(false);
            Image_Pause.gameObject.SetActive(true);
            Repair_Shop_Button.gameObject.SetActive(true);
            show_unity_heyzap_Applovin();
            show_admob_banner();
            // A timeScale of 0 stops physics and scaled time, but Update still runs, so Escape can
            // resume the game.
            Time.timeScale = 0;
            AudioListener.volume = 0;
        }
    }

    public virtual void OnRestartClick()
    {
        hide_admob_banner();
        // Reloading the scene runs Start again, which resets timeScale to 1, so a restart from
        // pause is not left frozen.
        Application.LoadLevel("ECDPlayScene");
    }

    public virtual void OnMenuClick()
    {
        hide_admob_banner();
        Application.LoadLevelAsync("Menu");
    }

    public virtual void onReSpawnClick() => ECDGlobalVariables.isReSpawnClicked = true;

    /// <summary>
    /// Flips ForwardGearEnabled, which Start sets true at each scene load.
    /// </summary>
    public virtual void OnGearChangeClick()
    {
        if (ECDGlobalVariables.ForwardGearEnabled)
        {
            ECDGlobalVariables.ForwardGearEnabled = false;
        }
        else
        {
            ECDGlobalVariables.ForwardGearEnabled = true;
        }
    }

    public virtual void OnCameraSettingClick()
    {
    }
}
