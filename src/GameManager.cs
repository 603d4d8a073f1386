/*
 * Runs one gameplay session. Each time the object is enabled, it activates the saved level, resets
 * the panels and sound buttons, and shows the objective panel with the player controller hidden
 * until Start is pressed. Pause, resume, win and fail switch between GameState values and panels,
 * and a win credits coins and moves SelectedLevel and LevelCleared forward in PlayerPrefs. Restart
 * and Next call OnEnable again, which reads the updated SelectedLevel to pick the level. Other
 * scripts reach it through the static Instance, as HitStopPoint does to report the end of a level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

 
public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Shown only while the level is being played. Hide_These_On_Other_Panels hides it under the
    /// objective, pause and game over panels.
    /// </summary>
    public GameObject PlayerController;
    /// <summary>
    /// Its SceneHandler component's MainMenu and GamePlay objects are swapped when the player
    /// leaves for the home or levels screen.
    /// </summary>
    public GameObject sceneHandler;
    [Header("------ Canvas GameObjects And Panels----- ")]
    [Space(5)]
    public GameObject NextButton;
    public GameObject RewardedVedioPanel;


    [Header("------ Canvas Level Objective Panels----- ")]
    [Space(5)]
    [HideInInspector]
    public GameObject ObjectivePanel;    // When Level Starts Show Objective
    [HideInInspector]
    public Button Btn_Start;
   

    [Header("------ Canvas Pause Panel & Buttons ----- ")]
    [Space(5)]
    [HideInInspector]
    public GameObject PausePanel;            // When Pause Pushbutton Click Show This
    [HideInInspector]
    public Button Btn_Pause;
    [HideInInspector]
    public Button Btn_Resume;
    [HideInInspector]
    public Button Btn_Restart_Pause;
    [HideInInspector]
    public Button Btn_Home_Pause;
    [HideInInspector]
    public Button Btn_Levels_Pause;
    [HideInInspector]
    public Button Btn_SoundOn;
    [HideInInspector]
    public Button Btn_SoundOff;
    [HideInInspector]
    public Button Btn_RateUs;
   

    [HideInInspector]
    public Button BtnMusicOFF;
    [HideInInspector]
    public Button BtnMusicON;


    [Header("------ GameOver Panel Buttons----- ")]
    [Space(5)]
    [HideInInspector]
    public GameObject GameOverPanel;        // When game overed like win or lose
   
  


    [Header("------ Level Fail Buttons   ")]
    [Space(5)]
    [HideInInspector]
    public Button Btn_FreeCoins;
    [HideInInspector]
    public Button Btn_Restart_LevelFail;
    [HideInInspector]
    public Button Btn_Home_LevelFail;
    [HideInInspector]
    public Button Btn_Levels_LevelFail;


    [Header("------ PurchaseWindow Buttons")]
    [Space(5)]
    [HideInInspector]
    public Button Btn_ClosePurchaseWindow;

    [Header("------ FailVedio Buttons")]
    [Space(5)]
    [HideInInspector]
    public Button Btn_CloseFailVedioPanel;


    [Header("------ Level Pass Buttons  ")]
    [Space(5)]
    [HideInInspector]

    public Button Btn_Restart_LevelPass;
    [HideInInspector]
    public Button Btn_Home_LevelPass;
    [HideInInspector]
    public Button Btn_Next;
    [HideInInspector]
    public Button Btn_RateUs_LevelPass;
    [HideInInspector]
    public Button Btn_Levels_LevelPass;

    public Text LevelObjectiveText;
    public Text LevelFailText;
    public Text LevelWinText;

    public Text CoinsText;
    public Text CoinsLevelWinText;

    /// <summary>
    /// Indexed by the saved SelectedLevel. OnEnable activates one entry each time it runs.
    /// </summary>
    public GameObject[] Levels;

    public int CurrentLevelScoreTask;
    /// <summary>
    /// Read by Update, so Escape pauses only in LevelStart. Read by WaitForGameOverPanels to choose
    /// between the win and fail sub-panels.
    /// </summary>
    public GameState gameState;

    /// <summary>
    /// OnEnable runs again on every restart and Next. Without this guard, each run would add
    /// another listener, and one click would run its handler several times.
    /// </summary>
    private bool listenersAdded;


    public enum GameState
    {
        Objective, 
        Pause,
        LevelCompleted,
        LevelFail,
        LevelStart
    }

    private static GameManager instance;
    /// <summary>
    /// Finds the GameManager in the scene on first use and caches it. If none is found, the field
    /// stays null and the next access searches again.
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(GameManager)) as GameManager;
            }

            return instance;
        }
    }

    private void Hide_These_On_Other_Panels(bool ShowMe)
    {
        PlayerController.SetActive(ShowMe);
    }
    private void OnEnable()
    {

        // Restores normal time, so a session left at timeScale 0 by the pause path plays again.
        Time.timeScale = 1;
        AddButtonClickListner();
        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.FindAllAudioSouceandMuteThem();
        }

        

        // Activates the level object at the saved SelectedLevel index; past the last level, after
        // its win, play starts again from the first. Other levels are not deactivated here.
        if (PlayerPrefs.GetInt(GameDataBase.SelectedLevel) >= Levels.Length)
        {
            PlayerPrefs.SetInt(GameDataBase.SelectedLevel, 0);
        }
        Levels[PlayerPrefs.GetInt(GameDataBase.SelectedLevel)].SetActive(true);

        UpdateSoundButton();
        SetLevelObjective();

        if (MyAds.Instance != null)
        {
            // On the very first enable the counter is still 0, so the ShowAds call inside
            // SetLevelObjective above does nothing. This branch then sets the counter to 1 and
            // only preloads an ad. Every later enable reaches ShowAds with the counter at 1.
            if (PlayerPrefs.GetInt(GameDataBase.AdsCounter) == 0)
            {
                PlayerPrefs.SetInt(GameDataBase.AdsCounter, 1);
                MyAds.Instance.loadAdmobInterstitial();
            }
            else
            {
                ShowAds();
            }

        }

    }
    /// <summary>
    /// Registers every button handler, once per component lifetime, guarded by listenersAdded.
    /// </summary>
    private void AddButtonClickListner()
    {
        if (listenersAdded)
        {
            return;
        }
        listenersAdded = true;

        Btn_Start.onClick.AddListener(() => HideObjective());
        Btn_Pause.onClick.AddListener(() => OnClickPause());
        Btn_Resume.onClick.AddListener(() => OnClickResume());
        Btn_Restart_Pause.onClick.AddListener(() => OnClickRestrart());
        Btn_Home_Pause.onClick.AddListener(() => BackToHome());
        Btn_Levels_Pause.onClick.AddListener(() => GoToLevelsScreen());
        Btn_SoundOn.onClick.AddListener(() => OnClickSoundON());
        Btn_SoundOff.onClick.AddListener(() => OnClickSoundOFF());
        Btn_RateUs.onClick.AddListener(() => RateUs());

        BtnMusicON.onClick.AddListener(() => OnClickOnMusic());
        BtnMusicOFF.onClick.AddListener(() => OnClickOFFMusic());

        // Level Fail Buttons
        Btn_Restart_LevelFail.onClick.AddListener(() => OnClickRestrart());
        Btn_Home_LevelFail.onClick.AddListener(() => BackToHome());
        Btn_Levels_LevelFail.onClick.AddListener(() => GoToLevelsScreen());
        // Level Pass Buttons
        Btn_Restart_LevelPass.onClick.AddListener(() => LevelRestartOnCompletion());
        Btn_Home_LevelPass.onClick.AddListener(() => BackToHome());
        Btn_Levels_LevelPass.onClick.AddListener(() => GoToLevelsScreen());
        Btn_RateUs_LevelPass.onClick.AddListener(() => RateUs());
        Btn_Next.onClick.AddListener(() => OnClickLevelNext());
    }
  
    /// <summary>
    /// Hides both GameOverPanel children, so the win or fail sub-panel from the previous round does
    /// not appear on the next game over. The objective text index relies on OnEnable having already
    /// wrapped SelectedLevel into range.
    /// </summary>
    void  SetLevelObjective()
    {
        ObjectivePanel.SetActive(true);
        PausePanel.SetActive(false);
        GameOverPanel.SetActive(false);
        GameOverPanel.transform.GetChild(0).gameObject.SetActive(false);
        GameOverPanel.transform.GetChild(1).gameObject.SetActive(false);
        ShowAds();
        LevelObjectiveText.text = GameDataBase.Level_Objective[PlayerPrefs.GetInt(GameDataBase.SelectedLevel)];
        Hide_These_On_Other_Panels(false);
    }

    /// <summary>
    /// Setting LevelStart is what lets Escape trigger a pause. The main camera's CameraMovement is
    /// enabled only from here.
    /// </summary>
    public void HideObjective()
    {
        Instance.gameState = GameState.LevelStart;
        ObjectivePanel.SetActive(false);
        Hide_These_On_Other_Panels(true);
        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.OnClickSound();
            AudioManager.Instance.FindAllAudioSouceandMuteThem();
        }
        Camera.main.GetComponent<CameraMovement>().enabled = true;

    }

    /// <summary>
    /// Must run before ShowGameOverPanel advances SelectedLevel; otherwise the heading would come
    /// from the next level's entry.
    /// </summary>
    void  SetLevelWinText()
    {
        
        CoinsLevelWinText.text = GameDataBase.ThisMissionWinsCoins.ToString();
        PlayerPrefs.SetInt(GameDataBase.CoinsCurrency, PlayerPrefs.GetInt(GameDataBase.CoinsCurrency) + GameDataBase.ThisMissionWinsCoins);
        LevelWinText.text = GameDataBase.Level_WinText[PlayerPrefs.GetInt(GameDataBase.SelectedLevel)];
    }

    /// <summary>
    /// Does nothing until OnEnable has set AdsCounter to 1. After that, each call shows an
    /// interstitial and then loads the next one.
    /// </summary>
    void ShowAds()
    {
        if (MyAds.Instance != null)
        {
            if(PlayerPrefs.GetInt(GameDataBase.AdsCounter) == 1)
            {
                MyAds.Instance.showAdmobInterstitial();
                MyAds.Instance.loadAdmobInterstitial();
            }
            
        }

    }

    /// <summary>
    /// Time is reset because this is also reachable from the pause panel, where timeScale is 0.
    /// </summary>
    public void BackToHome()
    {
        Time.timeScale = 1;
        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.OnClickSound();
        }

        sceneHandler.GetComponent<SceneHandler>().MainMenu.SetActive(true);
        sceneHandler.GetComponent<SceneHandler>().GamePlay.SetActive(false);



    }
    public void OnClickPause()
    {

        // Freezing time also stretches the scaled WaitForSeconds in WaitForGameOverPanels.
        Time.timeScale = 0;
        Instance.gameState = GameState.Pause;
        PausePanel.SetActive(true);
        Hide_These_On_Other_Panels(false);
        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.OnClickSound();
            AudioManager.Instance.FindAllAudioSouceandMuteThem();
        }
        ShowAds();
    }
    public void OnClickResume()
    {
        Instance.gameState = GameState.LevelStart;
        Time.timeScale = 1;
        Hide_These_On_Other_Panels(true);
        PausePanel.SetActive(false);

        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.OnClickSound();
            AudioManager.Instance.FindAllAudioSouceandMuteThem();
        }
        
    }
    /// <summary>
    /// SelectedLevel is unchanged on a fail or pause, so rerunning OnEnable reloads the same level.
    /// </summary>
    public void OnClickRestrart()
    {
        Time.timeScale = 1;
        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.OnClickSound();
        }

        OnEnable();
    }
    /// <summary>
    /// A win has already advanced SelectedLevel. If it has passed the last level, OnEnable wraps it
    /// to 0.
    /// </summary>
    public void OnClickLevelNext()
    {
        Time.timeScale = 1;
     

        OnEnable();
    }

    public void RateUs()
    {
        Application.OpenURL(GameDataBase.RateUskLink);
        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.OnClickSound();
        }

    }
    /// <summary>
    /// Saves the string "GamePlay" under LastLoadedScene before swapping to the MainMenu object.
    /// </summary>
    public void  GoToLevelsScreen()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetString(GameDataBase.LastLoadedScene, "GamePlay");
      
        sceneHandler.GetComponent<SceneHandler>().MainMenu.SetActive(true);
        sceneHandler.GetComponent<SceneHandler>().GamePlay.SetActive(false);

        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.OnClickSound();
        }
    }
    /// <summary>
    /// The On button switches sound off. It stores "true" under SoundOFF and shows the Off button,
    /// matching how UpdateSoundButton maps the saved value. The preference is written before
    /// AudioManager is called.
    /// </summary>
    public void OnClickSoundON()
    {

        Btn_SoundOff.gameObject.SetActive(true);
        Btn_SoundOn.gameObject.SetActive(false);
        PlayerPrefs.SetString(GameDataBase.SoundOFF, "true");

        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.OnClickSound();
            AudioManager.Instance.FindAllAudioSouceandMuteThem();
        }
    }

    /// <summary>
    /// The reverse of OnClickSoundON: it stores "false" and shows the On button again.
    /// </summary>
    public void OnClickSoundOFF()
    {

        Btn_SoundOff.gameObject.SetActive(false);
        Btn_SoundOn.gameObject.SetActive(true);
        PlayerPrefs.SetString(GameDataBase.SoundOFF, "false");

        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.OnClickSound();
            AudioManager.Instance.FindAllAudioSouceandMuteThem();
        }
    }

    /// <summary>
    /// Same pattern as the sound buttons, using the MusicOFF key and the music buttons.
    /// </summary>
    public void OnClickOnMusic()
    {

        BtnMusicOFF.gameObject.SetActive(true);
        BtnMusicON.gameObject.SetActive(false);
        PlayerPrefs.SetString(GameDataBase.MusicOFF, "true");

        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.OnClickSound();
            AudioManager.Instance.FindAllAudioSouceandMuteThem();
        }
    }

    public void OnClickOFFMusic()
    {

        BtnMusicOFF.gameObject.SetActive(false);
        BtnMusicON.gameObject.SetActive(true);
        PlayerPrefs.SetString(GameDataBase.MusicOFF, "false");

        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.OnClickSound();
            AudioManager.Instance.FindAllAudioSouceandMuteThem();
        }
    }

    /// <summary>
    /// Any stored value other than exactly "true", including a key never saved, shows the On
    /// button. The else-if condition is always true whenever the first test fails.
    /// </summary>
    void UpdateSoundButton()
    {

        if (PlayerPrefs.GetString(GameDataBase.SoundOFF) == "true")
        {
            Btn_SoundOff.gameObject.SetActive(true);
            Btn_SoundOn.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetString(GameDataBase.SoundOFF) != "true")
        {
            Btn_SoundOff.gameObject.SetActive(false);
            Btn_SoundOn.gameObject.SetActive(true);
        }


        if (PlayerPrefs.GetString(GameDataBase.MusicOFF) == "true")
        {
            BtnMusicOFF.gameObject.SetActive(true);
            BtnMusicON.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetString(GameDataBase.MusicOFF) != "true")
        {
            BtnMusicOFF.gameObject.SetActive(false);
            BtnMusicON.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// For example, with LevelCleared 2 and SelectedLevel 2, a win makes LevelCleared 3 and
    /// SelectedLevel 3. Replaying level 0 with LevelCleared 2 sets SelectedLevel to 1 and leaves
    /// LevelCleared at 2. A fail leaves both unchanged.
    /// </summary>
    public void ShowGameOverPanel(bool IsPlayerWin)
    {
        GameOverPanel.SetActive(true);
        Hide_These_On_Other_Panels(false);
        if (IsPlayerWin)
        {
            gameState = GameState.LevelCompleted;
            IsPlayerWin = false;
            SetLevelWinText();
            // The coroutine reads only gameState, so starting it before the PlayerPrefs update
            // below does not affect which panel it shows.
            StartCoroutine(WaitForGameOverPanels());

            if (PlayerPrefs.GetInt(GameDataBase.SelectedLevel) == PlayerPrefs.GetInt(GameDataBase.LevelCleared))
            {
                PlayerPrefs.SetInt(GameDataBase.LevelCleared, PlayerPrefs.GetInt(GameDataBase.LevelCleared) + 1);
                PlayerPrefs.SetInt(GameDataBase.SelectedLevel, PlayerPrefs.GetInt(GameDataBase.LevelCleared));
            }
            else
            {
                PlayerPrefs.SetInt(GameDataBase.SelectedLevel, PlayerPrefs.GetInt(GameDataBase.SelectedLevel)+1);
            }

          
        }
        else
        {
            gameState = GameState.LevelFail;
            StartCoroutine(WaitForGameOverPanels());
        }
        ShowAds();
    }
    /// <summary>
    /// Waits 4.22 seconds of scaled time, so a pause lengthens the wait. Child 0 is the win panel
    /// and child 1 the fail panel. If gameState is neither LevelCompleted nor LevelFail when the
    /// wait ends, neither child is shown.
    /// </summary>
    IEnumerator WaitForGameOverPanels()
    {
        yield return new WaitForSeconds(4.22f);
        if (gameState == GameState.LevelFail)
        {
            GameOverPanel.transform.GetChild(0).gameObject.SetActive(false);
            GameOverPanel.transform.GetChild(1).gameObject.SetActive(true);
            if (AudioManager.Instance != null)
            {
                AudioManager.Instance.OnLevelFailPlaySound();
            }
        }
        else if (gameState == GameState.LevelCompleted)
        {
            GameOverPanel.transform.GetChild(0).gameObject.SetActive(true);
            GameOverPanel.transform.GetChild(1).gameObject.SetActive(false);
            if (AudioManager.Instance != null)
            {
                AudioManager.Instance.OnLevelWinPlaySound();
            }
        }
    }
    /// <summary>
    /// Clears the panel and both of its children, the same three objects SetLevelObjective resets.
    /// </summary>
    public void HideGameOverPanel()
    {
        GameOverPanel.SetActive(false);
        GameOverPanel.transform.GetChild(0).gameObject.SetActive(false);
        GameOverPanel.transform.GetChild(1).gameObject.SetActive(false);
        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.OnClickSound();
        }
    }
    /// <summary>
    /// Undoes the win's advance. For example, winning level 3 leaves SelectedLevel at 4, and this
    /// sets it back to 3 before OnEnable reloads it.
    /// </summary>
    public void LevelRestartOnCompletion()
    {
        // run same level again
        PlayerPrefs.SetInt(GameDataBase.SelectedLevel, PlayerPrefs.GetInt(GameDataBase.SelectedLevel)-1);
        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.OnClickSound();
        }
        OnEnable();
    }
    void Update()
    {

        // Escape opens the pause panel only while the level is being played and the panel is not
        // already showing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            if (PausePanel.activeInHierarchy.Equals(false) && Instance.gameState == GameState.LevelStart)
            {
                OnClickPause();
            }
        }
    }
}
