/*
 * Holds the game's shared constants in static fields: PlayerPrefs key names, coin amounts, store
 * links and the text shown on panels. GameManager reads and writes saved progress, coins, the ad
 * counter and sound choices through these key strings, and looks up the per-level objective and
 * win text by the saved SelectedLevel index. HitStopPoint puts HitWithParkingPoint on the fail
 * panel. The fields are static and not readonly, so any code can reassign them at runtime.
 */
using UnityEngine;

public class GameDataBase
{
    public static string FaceBookLink = "https://www.facebook.com/examplegames/?ref=bookmarks";
    public static string RateUskLink  = "https://play.google.com/store/apps/details?id=com.examplegames.skytrainsimulator&hl=en";
    public static string MoreGamesLink = "https://play.google.com/store/apps/developer?id=ExampleGames&hl=en";
    public static string GameInstalledFirstTime = "GameInstalledFirstTime";


   public static string PlayerTotalAmount = "PlayerTotalAmount";
    public static string LastLoadedScene = "LastLoadedScene";


    /// <summary>
    /// Integer amounts numbered to match the Player_n key strings below.
    /// </summary>
    public static int Player_2_Price  = 500;
    public static int Player_3_Price  = 700;
    public static int Player_4_Price  = 900;
    public static int Player_5_Price  = 1100;
    public static int Player_6_Price  = 1300;
    public static int Player_7_Price  = 1500;

    public static string Player_2 = "Player_2";
    public static string Player_3 = "Player_3";
    public static string Player_4 = "Player_4";
    public static string Player_5 = "Player_5";
    public static string Player_6 = "Player_6";
    public static string Player_7 = "Player_7";


    /// <summary>
    /// A fixed coin amount kept separate from ThisMissionWinsCoins, which is the amount GameManager
    /// credits on a level win.
    /// </summary>
    public static int RewardCoins = 50;
    /// <summary>
    /// PlayerPrefs key for GameManager's ad state: 0, or never saved, means the first enable only
    /// loads an interstitial, and 1 lets ShowAds show one.
    /// </summary>
    public static string AdsCounter = "AdsCounter";

    /// <summary>
    /// Looked up by the saved SelectedLevel index, so entry i is the objective text for level i.
    /// </summary>
    public static string[] Level_Objective = { "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",
 "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",
 "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",
 "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",
 "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",
 "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",
 "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",
 "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",
 "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",
 "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",
 "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",
 "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",
 "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",
 "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",
 "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",
 "MOVE SKY TRAIN FROM ONE STATION TO ANOTHER STATION",


 };

    /// <summary>
    /// Looked up by the SelectedLevel index before a win advances it, so entry i is the heading for
    /// winning level i.
    /// </summary>
    public static string[] Level_WinText = { "CONGRATULATIONS", "WELL DONE", "AMAZING", "GOING GOOD", "GOOD JOB",
    "Excellent JOB", "CONGRATULATIONS","WELL DONE", "AMAZING", "GOING GOOD","GOOD JOB", "Excellent JOB" ,"CONGRATULATIONS",
    "WELL DONE","AMAZING" ,"GOING GOOD","GOOD JOB", "Excellent JOB",};

    public static string HitWithPillars = "BE ON LINE ACCORDING TO SIGNALS";
    public static string HitWithOtherTrain = "BEWARE FROM OTHER TRAIN CROSSING";

    /// <summary>
    /// Written to GameManager.LevelFailText by HitStopPoint when the player reaches the stop point
    /// at speed 5 or more.
    /// </summary>
    public static string HitWithParkingPoint = "SLOW DOWN SKY TRAIN SPEED AT STATION";

    /// <summary>
    /// PlayerPrefs key for the highest level index unlocked. It goes up only when the level just
    /// won equals it.
    /// </summary>
    public static string LevelCleared = "LevelCleared";
    public static string SelectedLevel = "SelectedLevel";


    public static string RewardedButtonName = "RewardedButtonName";
    public static string CoinsCurrency = "CoinsCurrency";

    /// <summary>
    /// Added to the saved CoinsCurrency total and shown on the win panel on every win, including
    /// replays of cleared levels.
    /// </summary>
    public static int ThisMissionWinsCoins = 100;


    public static string PlayerScore = "PlayerScore";

    public static string SelectedPlayer = "SelectedPlayer";
    
    /// <summary>
    /// Holds the strings "true" or "false". Only an exact "true" is read as set.
    /// </summary>
    public static string SoundOFF = "SoundOFF";
    public static string MusicOFF = "MusicOFF";




}
