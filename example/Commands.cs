using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's input and the physics contacts, one typed command a line. Every command but wait
/// and show is followed by one frame, as the engine runs on.
/// </summary>
public static class Commands
{
    public const float Frame = 0.02f;
    public const string Help = "commands: click NAME, key KEY, wait SECONDS, hit NAME, enter NAME, exit NAME, show";

    public static void Run(string line)
    {
        string[] words = line.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string name = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "click":
                    Button button = OnScreen(name).GetComponent<Button>();
                    if (button == null)
                    {
                        throw new ArgumentException(name + " is not a button");
                    }
                    button.onClick.Invoke();
                    break;
                case "key":
                    if (!Enum.TryParse(name, out KeyCode key) || !Enum.IsDefined(key))
                    {
                        throw new ArgumentException("no key " + name + "; keys: " + string.Join(", ", Enum.GetNames<KeyCode>()));
                    }
                    Host.Press(key);
                    break;
                case "wait":
                    if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || !(seconds >= 0))
                    {
                        throw new ArgumentException("not a number of seconds: " + name);
                    }
                    for (int frames = (int)Math.Round(seconds / Frame); frames > 0; frames--)
                    {
                        Host.Step(Frame);
                    }
                    return;
                case "hit":
                    Touched(name).SendMessage("OnCollisionEnter", new Collision(Train().transform));
                    break;
                case "enter":
                case "exit":
                    Touched(name).SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Train().transform.GetChild(0).GetComponent<Collider>());
                    break;
                case "show":
                    Show();
                    return;
                default:
                    throw new ArgumentException("unknown command " + words[0] + "; " + Help);
            }
            Host.Step(Frame);
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
        }
    }

    static GameObject OnScreen(string name)
    {
        if (name == "")
        {
            throw new ArgumentException("a name is missing");
        }
        return GameObject.Find(name) ?? throw new ArgumentException(name + " is not on screen");
    }

    static GameObject Train()
    {
        return GameObject.FindWithTag("Player") ?? throw new ArgumentException("the train is not on screen");
    }

    /// <summary>
    /// What the train can touch: an object on screen with a collider that is on.
    /// </summary>
    static GameObject Touched(string name)
    {
        Train();
        GameObject touched = OnScreen(name);
        Collider collider = touched.GetComponent<Collider>();
        if (collider == null || !collider.enabled)
        {
            throw new ArgumentException(name + " has no collider to touch");
        }
        return touched;
    }

    static void Show()
    {
        foreach (GameObject root in Host.Roots())
        {
            if (root.activeSelf)
            {
                Print(root.transform, "");
            }
        }
        GameManager manager = GameManager.Instance;
        Console.WriteLine("state " + manager.gameState + ", time scale " + Time.timeScale + ", speed " + Player.CurrentSpeed.ToString("0.##")
            + " of " + Player.Requiredspeed + ", train at " + manager.PlayerController.transform.position);
        string saved = "saved:";
        foreach (string key in new[] { GameDataBase.CoinsCurrency, GameDataBase.SelectedLevel, GameDataBase.LevelCleared, GameDataBase.AdsCounter, "counter" })
        {
            saved += " " + key + "=" + PlayerPrefs.GetInt(key);
        }
        foreach (string key in new[] { GameDataBase.SoundOFF, GameDataBase.MusicOFF, GameDataBase.LastLoadedScene })
        {
            saved += " " + key + "=" + PlayerPrefs.GetString(key);
        }
        Console.WriteLine(saved);
    }

    static void Print(Transform shown, string indent)
    {
        Text text = shown.GetComponent<Text>();
        Console.WriteLine(indent + shown.name + (text != null ? ": " + text.text : ""));
        for (int i = 0; i < shown.childCount; i++)
        {
            if (shown.GetChild(i).gameObject.activeSelf)
            {
                Print(shown.GetChild(i), indent + "  ");
            }
        }
    }
}
