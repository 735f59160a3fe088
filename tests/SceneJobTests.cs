/*
 * Drives the launch, menu, loading and two lesson scenes through session lines. It checks their
 * texts, active objects and scene names, and the app, sound and animation lines they print. Saved
 * data and both stage tables are checked directly. Output keeps growing across Open calls within a
 * test, so later checks count occurrences or cut the output at the last scene marker.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs of the menu, loading and lesson scenes, the sounds, saved data and stage tables.</summary>
public class SceneJobTests : GameTest
{
    [Fact]
    public void LaunchRoutingLoadsTheSceneTheAppNamesAndChoseSceneLoadsAnother()
    {
        // The app answers scene 1 to closeWaitView, which routes the launch to the main menu.
        Open(1);
        Assert.Contains("app: closeWaitView()", Output);
        Assert.Equal("MainMenu", Host.SceneName);

        Host.LoadScene(0);
        // ChoseScene names the scene itself, and the load shows only after the next frame.
        Run("ChoseType ChoseScene 4");
        Host.Frame();
        Assert.Equal("Teach", Host.SceneName);
    }

    [Fact]
    public void MainMenuFollowsTheSoundSwitchOpensTheQuitWindowAndStartsEitherTable()
    {
        // The switch is turned off before the menu opens, so its toggles show the off state from
        // the start.
        GameState.MUSIC = false;
        Open(1);
        Assert.False(Find("Sound_on").GetComponent<Toggle>().isOn);
        Assert.True(Find("Sound_off").GetComponent<Toggle>().isOn);
        Run("MainMenu OnSoundOn");
        Assert.True(GameState.MUSIC && GameState.EFFECT);
        Run("MainMenu OnSoundOff");
        Assert.False(GameState.MUSIC || GameState.EFFECT);

        Assert.False(Active("Wnd_Quit"));
        Run("key Escape", "wait 0.02");
        Assert.True(Active("Wnd_Quit"));
        Run("key Escape", "wait 0.02");
        Assert.False(Active("Wnd_Quit"));
        Run("MainMenu OnQuit");
        Assert.Contains("app: onQuitGame(end, 0)", Output);

        MainMenu menu = Find("MainMenu").GetComponent<MainMenu>();
        // Escape pressed while the loading bar is up does not mark the menu as quitting.
        Run("MainMenu OnStart1", "key Escape");
        Assert.True(Active("loadingBar"));
        Host.Frame();
        Assert.False(menu.isQuit);
        Assert.Equal("Game", Host.SceneName);
        Run("wait 0.02");
        // OnStart1 loads the table totalling 180 seconds, and OnStart below loads the 120-second
        // one.
        Assert.Equal(180, GameManager.instance.gameData.StageDataSet.Sum(s => s.stageTime));

        Open(1);
        Run("MainMenu OnStart", "wait 0.05");
        Assert.Equal(120, GameManager.instance.gameData.StageDataSet.Sum(s => s.stageTime));
    }

    [Fact]
    public void LoadingScreenLoadsTheGameAfterOneSecond()
    {
        Open(2);
        // Loading keeps its own scene until just after one second.
        Run("wait 0.9");
        Assert.Equal("Loading", Host.SceneName);
        Run("wait 0.15");
        Assert.Equal("Game", Host.SceneName);
    }

    [Fact]
    public void GuidedLessonRunsTheDemoTheTurnAndTheResult()
    {
        Open(4);
        // The end text is answered up front; at 14.9 seconds keepOut is still up and the hint has
        // not yet appeared.
        Run("app endTeachBrush 刷得很好", "TeachGameManager FloatingbrushLeft", "wait 14.9");
        Assert.True(Active("keepOut"));
        Assert.False(Active("tishi"));
        Run("wait 0.2");
        Assert.True(Active("tishi"));
        Run("wait 8");
        Assert.Equal("示范动作", Text("Lable"));
        Assert.Contains("anim: toolmove New anim1", Output);
        // During the demo a requested animation is ignored, and only after the turn starts does
        // the same request play topdowns.
        Run("TeachGameManager playAnim 3");
        Assert.DoesNotContain("topdowns", Output);
        Run("wait 8");
        Assert.Contains("app: startTeachBrush()", Output);
        Assert.Equal("您来刷吧", Text("Lable"));
        Run("TeachGameManager playAnim 3", "wait 5");
        Assert.Contains("anim: toolmove topdowns", Output);
        // Five seconds into the turn, the progress fill sits near half.
        Assert.InRange(Find("movetomove").GetComponent<Image>().fillAmount, 0.45f, 0.55f);
        Run("wait 5.1");
        // The result comes up about ten seconds into the turn and shows the end text the app
        // answered.
        Assert.Equal("时间到！", Text("endtimes"));
        Assert.Equal("刷得很好", Text("endLable"));
        Assert.True(Active("ResultView"));

        Run("TeachGameManager showExitGameView");
        Assert.True(Active("ExitGameView"));
        Run("TeachGameManager showExitGameView", "TeachGameManager ExitGame");
        Assert.False(Active("ExitGameView"));
        Assert.Contains("app: onQuitGame(end, 0)", Output);
        Run("TeachGameManager rePlayGame");
        Assert.False(Active("ResultView"));
        Assert.Equal(string.Empty, Text("Lable"));

        // Skipping ahead starts the player's turn again within about two seconds.
        Run("TeachGameManager jumpBefor", "wait 2.1");
        Assert.Equal(2, Count("app: startTeachBrush()"));

        // A lesson replayed after a skip runs its whole timeline again.
        Run("wait 10.1", "TeachGameManager rePlayGame", "TeachGameManager FloatingbrushLeft", "wait 14.9");
        Assert.False(Active("tishi"));
        Run("wait 0.2");
        Assert.True(Active("tishi"));
        // The full timeline ends with a third start of the player's turn.
        Run("wait 16");
        Assert.Equal(3, Count("app: startTeachBrush()"));
    }

    [Fact]
    public void PositionLessonCountsInMovesTheBrushToPresetsAndFinishes()
    {
        Open(5);
        Transform tools = Find("tools").transform;
        Vector3 start = tools.localPosition;
        Run("PosTeach FloatingbrushLeft", "wait 2.1");
        Assert.Equal("您来刷吧", Text("Lable"));
        Run("PosTeach changposteach 16");
        // Preset 16 puts the brush at fixed coordinates, and preset 0 puts it back where the scene
        // started it.
        Assert.Equal(new Vector3(-0.032f, 0.087f, 0.113f), tools.localPosition);
        Run("PosTeach changposteach 0");
        Assert.Equal(start, tools.localPosition);
        // Calling TimeUp directly ends the lesson without waiting out its timer.
        Run("PosTeach TimeUp");
        Assert.Equal("您已完成", Text("endLable"));
        Assert.True(Active("ResultView"));
        Run("PosTeach showExitGameView", "PosTeach ExitGame", "PosTeach rePlayGame");
        Assert.Contains("app: onQuitGame(end, 0)", Output);
        Assert.False(Active("ExitGameView") || Active("ResultView"));
    }

    [Fact]
    public void SoundsPlayOnlyWhileSwitchedOnAndTheLessonsSoundsPlayStopAndPause()
    {
        GameState.MUSIC = GameState.EFFECT = false;
        Open(3);
        // With both switches off, neither music nor any one-shot effect is printed.
        Run("wait 0.1", "AlertEffect OnAlert");
        Assert.DoesNotContain("sound: MusicPlayer Play", Output);
        Assert.DoesNotContain("PlayOneShot", Output);

        GameState.MUSIC = GameState.EFFECT = true;
        Open(3);
        Run("wait 0.1", "AlertEffect OnAlert");
        Assert.Contains("sound: MusicPlayer Play BgMusic", Output);
        Assert.Contains("sound: EffectPlayer PlayOneShot tips", Output);
        Assert.Contains("sound: AlertEffect PlayOneShot alert", Output);

        Open(4);
        Run("TeachGameManager FloatingbrushLeft", "TeachGameManager jumpBefor", "TeachGameManager ExitGame");
        // Cutting at the last scene marker keeps only the lesson's lines out of the growing
        // output.
        string lesson = Output.Substring(Output.LastIndexOf("scene: 4"));
        Assert.Contains("sound: AudioController Play PAPfloat", lesson);
        Assert.Contains("sound: AudioController Play bg", lesson);
        Assert.Contains("sound: AudioController Stop PAPfloat", lesson);
        Assert.Contains("sound: AudioController Play readyGo", lesson);
        Assert.Contains("sound: AudioController Pause bg", lesson);
        Assert.Contains("sound: AudioController Pause readyGo", lesson);
    }

    [Fact]
    public void SavedDataKeepsTheUsersAndThePlayCountAcrossRuns()
    {
        // The fresh data folder has no save file yet, so the first load falls back to a user named
        // Test User.
        SaveManager.LoadUsers();
        Assert.Equal("Test User", SaveManager.user.user_name);
        SaveManager.SaveUsers();
        Assert.True(File.Exists(SaveManager.SavePath));
        // Clearing the list and loading again reads the saved file back as one user.
        SaveManager.Users.Clear();
        SaveManager.LoadUsers();
        Assert.Single(SaveManager.Users);
        SaveManager.SaveUsers();
        SaveManager.LoadUsers();
        Assert.Equal("Test User", Assert.Single(SaveManager.Users).user_name);

        Open(3);
        Run("wait 0.05");
        // Each opening of the Game scene counts one play.
        Open(3);
        Run("wait 0.05");
        SaveManager.saveTreasureBoxHelp(1);
        string data = Application.persistentDataPath;
        // An empty data folder reads a count of 0, so the count is kept under persistentDataPath,
        // and the first folder still holds 2.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Assert.Equal(0, SaveManager.loadGamePlaySeenCount());
        Application.persistentDataPath = data;
        Assert.Equal(2, SaveManager.loadGamePlaySeenCount());
        Assert.Equal(1, SaveManager.loadTreasureBoxHelp());
    }

    [Fact]
    public void StageTablesHave32StagesOf120Or180SecondsTwoBossesAndSevenBullets()
    {
        foreach (bool three in new[] { false, true })
        {
            // The flag is set before GameData is built, and the two tables differ by it.
            Global.isThreeMin = three;
            GameData data = new GameData();
            Assert.Equal(32, data.StageDataSet.Length);
            Assert.Equal(three ? 180 : 120, data.StageDataSet.Sum(s => s.stageTime));
            // Bosses sit only at stages 14 and 20, counted from 0, and only boss stages are night
            // scenes.
            Assert.Equal(new[] { 14, 20 }, Enumerable.Range(0, 32).Where(i => data.StageDataSet[i].monsterType == CharacType.BOSS));
            Assert.All(data.StageDataSet, s => Assert.Equal(s.monsterType == CharacType.BOSS ? SceneType.NIGHT : SceneType.DAY, s.sceneType));
            Assert.Equal(7, data.BulletDataSet.Select(b => b.type).Distinct().Count());
        }
    }
}
