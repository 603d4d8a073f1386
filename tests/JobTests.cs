using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, as a player runs it from the example program.
/// </summary>
public class JobTests
{
    [Fact]
    public void LevelStartShowsTheObjectiveFollowsSettingsAndLoadsAnAdTheFirstTime()
    {
        Play.Fresh(() => PlayerPrefs.SetString(GameDataBase.MusicOFF, "true"));
        Assert.True(Play.Shown("Level0") && Play.Shown("ObjectivePanel"));
        Assert.Equal(GameDataBase.Level_Objective[0], Play.Manager.LevelObjectiveText.text);
        Assert.False(Play.Shown("PausePanel") || Play.Shown("GameOverPanel") || Play.Shown("Train"));
        Assert.True(Play.Manager.BtnMusicOFF.gameObject.activeSelf && Play.Manager.Btn_SoundOn.gameObject.activeSelf);
        Assert.False(Play.Manager.BtnMusicON.gameObject.activeSelf || Play.Manager.Btn_SoundOff.gameObject.activeSelf);
        Assert.True(Camera.main.GetComponent<AudioSource>().mute);
        Assert.Equal(1, PlayerPrefs.GetInt(GameDataBase.AdsCounter));
        Assert.Equal("[ad] interstitial loaded", Play.Printed().Trim());
    }

    [Fact]
    public void StartPlayShowsTheTrainAndStartsTheCamera()
    {
        Play.Fresh();
        Play.Do("click Btn_Start");
        Assert.Equal(GameManager.GameState.LevelStart, Play.Manager.gameState);
        Assert.False(Play.Shown("ObjectivePanel"));
        Assert.True(Play.Shown("Train"));
        Assert.Contains("[sound] ButtonClick", Play.Printed());
        Assert.True(Camera.main.GetComponent<CameraMovement>().enabled);
    }

    [Fact]
    public void ArrowKeysSetTheSpeedAndTheTrainFollows()
    {
        Play.Fresh();
        Play.Do("click Btn_Start", "key UpArrow", "wait 3");
        Assert.Equal(10, Player.Requiredspeed);
        Assert.Equal(10, Player.CurrentSpeed, 3);
        Vector3 position = Play.Manager.PlayerController.transform.position;
        Assert.InRange(position.x, 19, 21);
        Play.Do("key DownArrow", "key DownArrow", "wait 1");
        Assert.Equal(0, Player.Requiredspeed);
        Assert.InRange(Player.CurrentSpeed, 4, 6);
    }

    [Fact]
    public void EscapePausesAndResumeGoesOn()
    {
        Play.Fresh();
        Play.Do("click Btn_Start", "key Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shown("PausePanel"));
        Assert.False(Play.Shown("Train"));
        Assert.Contains("[ad] interstitial shown", Play.Printed());
        Play.Do("click Btn_Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(GameManager.GameState.LevelStart, Play.Manager.gameState);
        Assert.True(Play.Shown("Train"));
        Assert.False(Play.Shown("PausePanel"));
    }

    [Fact]
    public void RestartStartsTheLevelAgainAndReplayAfterAWinGoesBack()
    {
        Play.Fresh();
        Play.Do("click Btn_Start", "click Btn_Pause", "click Btn_Restart_Pause");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Play.Shown("ObjectivePanel"));
        Assert.False(Play.Shown("PausePanel") || Play.Shown("Train"));
        Play.Win(0);
        Play.Do("wait 5", "click Btn_Restart_LevelPass");
        Assert.Equal(0, PlayerPrefs.GetInt(GameDataBase.SelectedLevel));
        Assert.True(Play.Shown("ObjectivePanel"));
        Assert.False(Play.Shown("GameOverPanel"));

        Play.Fresh();
        Play.Do("click Btn_Start", "hit Pillar0", "wait 7.3", "click Btn_Restart_LevelFail");
        Play.Win(0);
        Assert.True(Play.Shown("GameOverPanel"));
        Assert.False(Play.Shown("LevelFailPanel"));

        Play.Fresh(() => PlayerPrefs.SetInt(GameDataBase.SelectedLevel, 15));
        Play.Win(15);
        Play.Do("wait 5", "click Btn_Next");
        Assert.True(Play.Shown("Level0") && Play.Shown("ObjectivePanel"));
    }

    [Fact]
    public void SoundAndMusicTogglesSaveAndMute()
    {
        Play.Fresh();
        AudioSource effects = Play.Manager.GetComponent<AudioSource>();
        AudioSource music = Camera.main.GetComponent<AudioSource>();
        Play.Do("click Btn_Pause", "click Btn_SoundOn", "click BtnMusicON");
        Assert.True(Play.Shown("Btn_SoundOff") && Play.Shown("BtnMusicOFF"));
        Assert.False(Play.Shown("Btn_SoundOn") || Play.Shown("BtnMusicON"));
        Assert.Equal("true", PlayerPrefs.GetString(GameDataBase.SoundOFF));
        Assert.Equal("true", PlayerPrefs.GetString(GameDataBase.MusicOFF));
        Assert.True(effects.mute && music.mute);
        Play.Do("click Btn_SoundOff");
        Assert.Equal("false", PlayerPrefs.GetString(GameDataBase.SoundOFF));
        Assert.False(effects.mute);
        Assert.True(music.mute);
    }

    [Fact]
    public void HomeShowsTheMenuWhoseCameraPansAndLevelsSavesTheScene()
    {
        Play.Fresh();
        Play.Do("click Btn_Pause", "click Btn_Home_Pause");
        Assert.True(Play.Shown("MainMenu"));
        Assert.False(Play.Shown("GamePlay"));
        Assert.Equal("", PlayerPrefs.GetString(GameDataBase.LastLoadedScene));
        Transform menuCamera = GameObject.Find("MenuCamera").transform;
        GameObject menu = GameObject.Find("MainMenu");
        Play.Do("wait 1");
        menu.SetActive(false);
        float stopped = menuCamera.rotation.y;
        Play.Do("wait 1");
        Assert.Equal(stopped, menuCamera.rotation.y);
        // Shown again, it goes on at 1 degree every 0.1 s: 20 degrees in all, sin(10 degrees).
        menu.SetActive(true);
        Play.Do("wait 1");
        Assert.InRange(menuCamera.rotation.y, 0.16f, 0.19f);
        float highest = 0, lowest = 0;
        for (int i = 0; i < 120; i++)
        {
            Play.Do("wait 0.1");
            highest = Math.Max(highest, menuCamera.rotation.y);
            lowest = Math.Min(lowest, menuCamera.rotation.y);
        }
        Assert.InRange(highest, 0.33f, 0.35f);
        Assert.InRange(lowest, -0.35f, -0.33f);

        Play.Fresh();
        Play.Do("click Btn_Pause", "click Btn_Levels_Pause");
        Assert.True(Play.Shown("MainMenu"));
        Assert.Equal("GamePlay", PlayerPrefs.GetString(GameDataBase.LastLoadedScene));
    }

    [Fact]
    public void RateUsOpensTheStorePage()
    {
        Play.Fresh();
        Play.Do("click Btn_Pause", "click Btn_RateUs");
        Assert.Contains("[open url] " + GameDataBase.RateUskLink, Play.Printed());
    }

    [Fact]
    public void ChangeLineTriggerMovesTheTrainOverAndBack()
    {
        Play.Fresh();
        Transform train = Play.Manager.PlayerController.transform;
        Play.Do("click Btn_Start", "enter ChangeLine0");
        Assert.Equal(4, train.position.z, 3);
        Assert.False(Player.IsChangeLine);
        Play.Do("exit ChangeLine0");
        Assert.Equal(0, train.position.z, 3);
    }

    [Fact]
    public void LeavingTheDestinationPlacesTheStationAndShowsTheStop()
    {
        Play.Fresh();
        Play.Do("click Btn_Start");
        Assert.False(Play.Shown("StopPoint0") || Play.Shown("StopArea0"));
        Play.Do("exit Destination0");
        Assert.Equal(1000 - 317, GameObject.Find("Station0").transform.localPosition.x);
        Assert.True(Play.Shown("StopPoint0") && Play.Shown("StopArea0"));
    }

    [Fact]
    public void StoppingSlowlyAtTheStationWinsTheLevel()
    {
        Play.Fresh();
        Play.Do("click Btn_Start", "key UpArrow", "wait 2", "exit Destination0", "key DownArrow", "wait 5", "hit StopPoint0");
        Assert.Equal(100, PlayerPrefs.GetInt(GameDataBase.CoinsCurrency));
        Assert.Equal(GameDataBase.Level_WinText[0], Play.Manager.LevelWinText.text);
        Assert.Equal(1, PlayerPrefs.GetInt(GameDataBase.SelectedLevel));
        Assert.Equal(1, PlayerPrefs.GetInt(GameDataBase.LevelCleared));
        Assert.False(Play.Shown("Train") || Play.Shown("LevelWinPanel"));
        Assert.Equal(0, Player.CurrentSpeed);
        Assert.Equal(GameObject.Find("CamView3").transform.position.x, Camera.main.transform.position.x);
        Play.Printed();
        Play.Do("wait 4.22");
        Assert.True(Play.Shown("LevelWinPanel"));
        Assert.False(Play.Shown("LevelFailPanel"));
        Assert.Contains("[sound] LevelWin", Play.Printed());
    }

    [Fact]
    public void HittingAPillarBlowsUpTheTrainAndFailsTheLevel()
    {
        Play.Fresh();
        Play.Do("click Btn_Start", "key UpArrow", "wait 1", "hit Pillar0");
        GameObject blast = GameObject.Find("Blast(Clone)");
        Assert.Equal(300, blast.transform.position.x);
        Assert.True(Play.Shown("Fire"));
        Assert.False(Play.Shown("Train"));
        Assert.Equal(0, Player.CurrentSpeed + Player.Requiredspeed);
        Assert.Equal(GameObject.Find("CamView3").transform.position.z, Camera.main.transform.position.z);
        Transform blastCamera = GameObject.Find("BlastCamera").transform;
        Assert.Equal(Play.Manager.transform, blastCamera.parent);
        Assert.False(blastCamera.GetComponent<CameraShake>().enabled);
        Vector3 before = blastCamera.position;
        Assert.Equal(GameDataBase.HitWithPillars, Play.Manager.LevelFailText.text);
        Play.Do("wait 2.9");
        Assert.NotEqual(before.x, blastCamera.position.x);
        Assert.False(Play.Shown("GameOverPanel"));
        Play.Do("wait 0.2");
        Assert.True(Play.Shown("GameOverPanel"));
        Play.Printed();
        Play.Do("wait 4.22");
        Assert.True(Play.Shown("LevelFailPanel"));
        Assert.Contains("[sound] LevelFail", Play.Printed());
    }

    [Fact]
    public void CrossingTrainRunsOnRedThenTurnsTheSignalGreen()
    {
        Play.Fresh();
        Transform crossing = GameObject.Find("OtherTrain0").transform;
        Play.Do("wait 5");
        Assert.InRange(Vector3.Distance(crossing.position, GameObject.Find("Signal0").transform.position), 58, 62);
        Assert.True(Play.Shown("RedLight0"));
        Assert.False(Play.Shown("GreenLight0") || Play.Shown("Arrow0"));
        Play.Do("wait 5");
        Assert.False(Play.Shown("OtherTrain0") || Play.Shown("RedLight0"));
        Assert.True(Play.Shown("GreenLight0") && Play.Shown("Arrow0"));
    }

    [Fact]
    public void ClosingTheGameOverPanelHidesBothResults()
    {
        Play.Fresh();
        Play.Do("click Btn_Start", "hit Pillar0", "wait 7.3");
        Play.Printed();
        Play.Do("click Btn_Close_GameOver");
        Transform panel = Play.Manager.GameOverPanel.transform;
        Assert.False(panel.gameObject.activeSelf || panel.GetChild(0).gameObject.activeSelf || panel.GetChild(1).gameObject.activeSelf);
        Assert.Contains("[sound] ButtonClick", Play.Printed());
    }

    [Fact]
    public void ScreenshotsAreNumberedFromTheSavedCounter()
    {
        Play.Fresh(() => PlayerPrefs.SetInt("counter", 5));
        if (Directory.Exists("Assets"))
        {
            Directory.Delete("Assets", true);
        }
        Play.Do("key H", "key H", "click Btn_ScreenShot");
        Assert.Equal(7, PlayerPrefs.GetInt("counter"));
        Assert.True(File.Exists("Assets/ScreenShoots/ScreenShot5.png") && File.Exists("Assets/ScreenShoots/ScreenShot6.png"));
        Assert.True(File.Exists("Assets/ScreenShoots/ScreenShot7.png"));
        Assert.Contains("ScreenShot6.png at scale 4", Play.Printed());
    }

    [Fact]
    public void AudioManagerPlaysClipsOnItsOwnSourceAndSkipsAMissingOne()
    {
        Play.Fresh(() => PlayerPrefs.SetString(GameDataBase.SoundOFF, "true"));
        AudioManager audio = AudioManager.Instance;
        Play.Printed();
        audio.PlayOneShotSound(new AudioClip("Horn"));
        audio.PlayOneShotSound(null);
        audio.OnLevelFailPlaySound();
        Assert.Equal("[sound] Horn (muted)\n[sound] LevelFail (muted)\n", Play.Printed().Replace("\r", ""));
        Assert.Same(audio.GetComponent<AudioSource>(), audio.MyAudioSource);
    }

    [Fact]
    public void LaterStartsShowAnInterstitial()
    {
        Play.Fresh(() => PlayerPrefs.SetInt(GameDataBase.AdsCounter, 1));
        Assert.Contains("[ad] interstitial shown", Play.Printed());
    }

    [Fact]
    public void ProgressAndSettingsCarryOverToTheNextRun()
    {
        string folder = Path.Combine(Path.GetTempPath(), "train-game-run-" + Guid.NewGuid());
        Directory.CreateDirectory(folder);
        RunProgram(folder, "click Btn_Start\nexit Destination0\nhit StopPoint0\nkey H\nclick Btn_Pause\nclick Btn_SoundOn\n");
        string output = RunProgram(folder, "show\n");
        Assert.Contains("saved: CoinsCurrency=100 SelectedLevel=1 LevelCleared=1 AdsCounter=1 counter=1 SoundOFF=true", output);
        Assert.Contains("    Level1\n", output.Replace("\r", ""));
        Directory.Delete(folder, true);
    }

    static string RunProgram(string folder, string input)
    {
        ProcessStartInfo start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", typeof(Scene).Assembly.Location)
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        using (Process program = Process.Start(start))
        {
            Task<string> errors = program.StandardError.ReadToEndAsync();
            program.StandardInput.Write(input);
            program.StandardInput.Close();
            string output = program.StandardOutput.ReadToEnd();
            program.WaitForExit();
            return output;
        }
    }
}
