using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on: the branches a player reaches in another way.
/// </summary>
public class RuleTests
{
    [Fact]
    public void WinningAnOlderLevelMovesOnWithoutRaisingLevelClearedAndNextStartsIt()
    {
        Play.Fresh(() =>
        {
            PlayerPrefs.SetInt(GameDataBase.LevelCleared, 3);
            PlayerPrefs.SetInt(GameDataBase.SelectedLevel, 1);
        });
        Play.Win(1);
        Assert.Equal(GameDataBase.Level_WinText[1], Play.Manager.LevelWinText.text);
        Assert.Equal(2, PlayerPrefs.GetInt(GameDataBase.SelectedLevel));
        Assert.Equal(3, PlayerPrefs.GetInt(GameDataBase.LevelCleared));
        Play.Do("wait 5", "click Btn_Next");
        Assert.True(Play.Shown("Level2") && Play.Shown("ObjectivePanel"));
    }

    [Fact]
    public void FailTextSaysWhatWasHit()
    {
        Play.Fresh();
        Play.Do("click Btn_Start", "hit OtherTrain0");
        Assert.Equal(GameDataBase.HitWithOtherTrain, Play.Manager.LevelFailText.text);
        GameObject crossing = GameObject.Find("OtherTrain0");
        Vector3 stopped = crossing.transform.position;
        Assert.False(crossing.GetComponent<Rigidbody>().isKinematic);
        Play.Do("wait 3");
        Assert.Equal(stopped.z, crossing.transform.position.z);
        Assert.True(crossing.GetComponent<Rigidbody>().isKinematic);
        Assert.True(Play.Shown("GameOverPanel"));

        Play.Fresh();
        Play.Do("click Btn_Start", "key UpArrow", "wait 2", "exit Destination0", "hit StopPoint0");
        Assert.Equal(GameDataBase.HitWithParkingPoint, Play.Manager.LevelFailText.text);
        Assert.True(Play.Shown("Fire"));
        Assert.Equal(0, PlayerPrefs.GetInt(GameDataBase.CoinsCurrency));
        Play.Do("wait 4.22");
        Assert.True(Play.Shown("LevelFailPanel"));
        Assert.False(Play.Shown("LevelWinPanel"));
    }

    [Fact]
    public void EscapeDoesNothingWhenPausedOrBeforePlay()
    {
        Play.Fresh();
        Play.Printed();
        Play.Do("key Escape");
        Assert.False(Play.Shown("PausePanel"));
        Play.Do("click Btn_Start", "click Btn_Pause");
        Play.Printed();
        Play.Do("key Escape");
        Assert.Equal("", Play.Printed());
        Assert.Equal(GameManager.GameState.Pause, Play.Manager.gameState);
    }

    [Fact]
    public void TheDestinationIsPlacedOnlyOnce()
    {
        Play.Fresh();
        Play.Do("click Btn_Start", "exit Destination0");
        GameObject.Find("Track0_2").transform.localPosition = new Vector3(0, 0, 2000);
        GameObject destination = GameObject.Find("Destination0");
        Assert.False(destination.GetComponent<BoxCollider>().enabled);
        destination.SendMessage("OnTriggerExit", GameObject.Find("Body").GetComponent<Collider>());
        Assert.Equal(683, GameObject.Find("Station0").transform.localPosition.x);
    }
}
