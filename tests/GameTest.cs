using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's scenes afresh, with a data folder of its own, and drives them with the
/// example's session lines; what the game prints is kept in Output.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        SaveManager.SavePath = Application.persistentDataPath + "/saved.dat";
        Host.Release();
        Host.AppAnswers.Clear();
        Time.timeScale = 1;
        Host.FrameTime = 1f / 60f;
        GameState.MUSIC = GameState.EFFECT = true;
        Global.isThreeMin = Global.DeviceConnected = false;
        Scenes.Register();
    }

    protected string Output => output.ToString();

    protected int Count(string text) => Regex.Matches(Output, Regex.Escape(text)).Count;

    protected static void Run(params string[] lines) => Array.ForEach(lines, Program.Run);

    /// <summary>Starts at scene 0 with the app answering that scene, and runs the first frame there.</summary>
    protected static void Open(int scene)
    {
        Run("app closeWaitView " + scene);
        Host.LoadScene(0);
        Host.Frame();
        Host.Frame();
    }

    /// <summary>Opens the Game scene, closes the tutorial and runs until stage 1 is being played.</summary>
    protected static GameManager StartGame()
    {
        Open(3);
        Run("wait 0.1", "GameManager onCloseTutorial");
        Until(() => GameState.State == GameState.GAME_PLAY);
        return GameManager.instance;
    }

    protected static void Until(Func<bool> done, float seconds = 300)
    {
        for (int i = 0; i < seconds * 60 && !done(); i++)
        {
            Host.Frame();
        }
        Assert.True(done());
    }

    protected static GameObject Find(string name) => Host.Objects.First(o => o.name == name);

    protected static string Text(string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;

    protected static bool Active(string name) => Find(name).activeInHierarchy;
}
