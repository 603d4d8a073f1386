using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as the engine would load it from the scene file, then
/// activated. The program and the tests build it the same way.
/// </summary>
public static class Scene
{
    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        GameObject made = new GameObject(name);
        made.SetActive(active);
        made.transform.parent = parent?.transform;
        return made;
    }

    /// <summary>
    /// An object with a collider, which the train can touch.
    /// </summary>
    static GameObject Solid(string name, GameObject parent, float x, float z)
    {
        GameObject made = Make(name, parent);
        made.transform.position = new Vector3(x, 0, z);
        made.AddComponent<BoxCollider>();
        return made;
    }

    /// <summary>
    /// Makes a button or text for each named field of the script and sets the field, as the
    /// inspector does.
    /// </summary>
    static void Fill(MonoBehaviour script, GameObject parent, params string[] names)
    {
        foreach (string name in names)
        {
            FieldInfo field = script.GetType().GetField(name);
            GameObject made = Make(name, parent);
            field.SetValue(script, field.FieldType == typeof(Button) ? made.AddComponent<Button>() : made.AddComponent<Text>());
        }
    }

    public static void Build()
    {
        // The train stands at the top of the scene: the blast camera orbits its root.
        GameObject train = Make("Train", null, false);
        train.tag = "Player";
        Player player = train.AddComponent<Player>();
        train.AddComponent<Rigidbody>();
        Make("Body", train).AddComponent<BoxCollider>();
        GameObject blastCamera = Make("BlastCamera", train);
        blastCamera.transform.position = new Vector3(-10, 5, 0);
        blastCamera.AddComponent<Camera>();
        blastCamera.AddComponent<CameraShake>();
        player.BlastCamera = blastCamera.AddComponent<CamTarget>();
        player.BlastCamera.enabled = false;

        GameObject root = Make("SceneHandler", null);
        SceneHandler handler = root.AddComponent<SceneHandler>();
        handler.MainMenu = Make("MainMenu", root, false);
        handler.GamePlay = Make("GamePlay", root, false);
        Make("MenuCamera", handler.MainMenu).AddComponent<MenuCamera>();
        GameObject play = handler.GamePlay;
        player.Fire = Make("Fire", play, false);
        GameObject blast = Make("Blast", Make("Prefabs", play, false));

        GameObject managerObject = Make("GameManager", play);
        GameManager manager = managerObject.AddComponent<GameManager>();
        manager.sceneHandler = root;
        manager.PlayerController = train;
        AudioManager audio = managerObject.AddComponent<AudioManager>();
        audio.ButtonClickClip = new AudioClip("ButtonClick");
        audio.LevelWinClip = new AudioClip("LevelWin");
        audio.LevelFailClip = new AudioClip("LevelFail");
        managerObject.AddComponent<MyAds>();
        CaptureScreen capture = managerObject.AddComponent<CaptureScreen>();

        GameObject mainCamera = Make("Main Camera", play);
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<AudioSource>();
        CameraMovement movement = mainCamera.AddComponent<CameraMovement>();
        movement.enabled = false;
        // The last view point is the blast view.
        movement.CamViewsPoints = new List<Transform>();
        GameObject views = Make("CamViews", play);
        for (int i = 0; i < 4; i++)
        {
            Transform view = Make("CamView" + i, views).transform;
            view.position = new Vector3(-20 + 10 * i, 10, -15);
            movement.CamViewsPoints.Add(view);
        }

        GameObject canvas = Make("Canvas", play);
        manager.ObjectivePanel = Make("ObjectivePanel", canvas);
        Fill(manager, manager.ObjectivePanel, "LevelObjectiveText", "Btn_Start");
        Fill(manager, canvas, "Btn_Pause");
        manager.PausePanel = Make("PausePanel", canvas, false);
        Fill(manager, manager.PausePanel, "Btn_Resume", "Btn_Restart_Pause", "Btn_Home_Pause", "Btn_Levels_Pause",
            "Btn_SoundOn", "Btn_SoundOff", "BtnMusicON", "BtnMusicOFF", "Btn_RateUs");
        manager.GameOverPanel = Make("GameOverPanel", canvas, false);
        Fill(manager, Make("LevelWinPanel", manager.GameOverPanel, false), "LevelWinText", "CoinsLevelWinText",
            "Btn_Restart_LevelPass", "Btn_Home_LevelPass", "Btn_Next", "Btn_RateUs_LevelPass", "Btn_Levels_LevelPass");
        Fill(manager, Make("LevelFailPanel", manager.GameOverPanel, false), "LevelFailText", "Btn_Restart_LevelFail",
            "Btn_Home_LevelFail", "Btn_Levels_LevelFail");
        // Wired in the inspector, as the scene file would: closing the game-over panel, a screenshot.
        Make("Btn_Close_GameOver", manager.GameOverPanel).AddComponent<Button>().onClick.AddListener(manager.HideGameOverPanel);
        Make("Btn_ScreenShot", canvas).AddComponent<Button>().onClick.AddListener(capture.ScreenShoot);

        manager.Levels = new GameObject[GameDataBase.Level_Objective.Length];
        for (int i = 0; i < manager.Levels.Length; i++)
        {
            GameObject level = manager.Levels[i] = Make("Level" + i, play, false);
            Solid("Pillar" + i, level, 300, 0).AddComponent<Bomb>().Blast = blast;
            Solid("ChangeLine" + i, level, 250, 0).AddComponent<ChengeLineTrigger>();

            DestinationStation destination = Solid("Destination" + i, level, 600, 0).AddComponent<DestinationStation>();
            destination.TrainTrack = Make("Track" + i, level).transform;
            for (int point = 0; point < 3; point++)
            {
                Make("Track" + i + "_" + point, destination.TrainTrack.gameObject).transform.localPosition = new Vector3(0, 0, 500 * point);
            }
            destination.TrainStation = Make("Station" + i, level).transform;
            destination.TrainStationStopArea = Make("StopArea" + i, level).transform;
            destination.TrainStopPoint = Solid("StopPoint" + i, level, 700, 0);
            destination.TrainStopPoint.AddComponent<HitStopPoint>();

            GameObject signal = Make("Signal" + i, level);
            signal.transform.position = new Vector3(200, 0, 10);
            signal.tag = "signal";
            SignalLights lights = signal.AddComponent<SignalLights>();
            lights.RedLight = Make("RedLight" + i, signal);
            lights.GreenLight = Make("GreenLight" + i, signal, false);

            // The crossing train runs across the line, past the signal.
            GameObject crossing = Solid("OtherTrain" + i, level, 200, 0);
            crossing.tag = "AIOtherTrain";
            crossing.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
            crossing.AddComponent<OtherTrains>().Arrow = Make("Arrow" + i, level, false);
            crossing.AddComponent<Bomb>().Blast = blast;
            crossing.AddComponent<Rigidbody>();
        }

        train.SetActive(true);
        play.SetActive(true);
    }
}
