/*
 * Plays the Game scene end to end. Each test starts it through the GameTest helpers and drives it
 * with Run command strings for waits, drags, key presses, device readings and app messages. It
 * then checks the scene's objects, the GameManager's fields and the text in Output. Output is read
 * as a log whose lines begin with app:, anim: or sound:, so most checks search for substrings or
 * count them. The expected numbers come from stepping time with Until and wait, so they depend on
 * the frame time and on the delays and speeds inside the game scripts.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs of the Game scene.</summary>
public class GameJobTests : GameTest
{
    /// <summary>
    /// The trailing newline keeps Pos(1) from matching inside the line for position 10 or 31.
    /// </summary>
    static string Pos(int position) => "app: StartPos(start, " + position + ")" + Environment.NewLine;

    /// <summary>
    /// Returns the log from the first occurrence of from up to, but not including, the next
    /// occurrence of to after it. If either marker is absent, IndexOf gives -1 and Substring or
    /// IndexOf throws, which fails the test.
    /// </summary>
    string Between(string from, string to)
    {
        int start = Output.IndexOf(from);
        return Output.Substring(start, Output.IndexOf(to, start) - start);
    }

    /// <summary>
    /// The width of a bar, read from its RectTransform's sizeDelta.
    /// </summary>
    static float Size(string name) => Find(name).GetComponent<RectTransform>().sizeDelta.x;

    static float Alpha(string name) => Find(name).GetComponent<SpriteRenderer>().color.a;

    [Fact]
    public void GameStartCountsThePlayFreezesBehindTheTutorialAndClosingItStartsTheApp()
    {
        // One second in, the tutorial covers the game, time is frozen at scale 0 and the player
        // has not left its start position left of x -11.9.
        Open(3);
        Run("wait 1");
        Assert.Equal(1, SaveManager.loadGamePlaySeenCount());
        Assert.True(Active("tutorial"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameManager.instance.player.transform.localPosition.x < -11.9f);
        Run("GameManager onCloseTutorial");
        Assert.Contains("app: start(2)", Output);
        Assert.False(Active("tutorial"));
        Assert.Equal(1, Time.timeScale);

        // When the tutorial is opened from the pause menu, closing it keeps time frozen because
        // the pause still holds.
        Run("GameManager OnPause", "GameManager onOpenTutorial true");
        Assert.True(Active("tutorial"));
        Run("GameManager onCloseTutorial");
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void StageLoopPlays32StagesWithTitleTimerMonstersScoreAndPositionChanges()
    {
        GameManager gm = StartGame();
        Assert.Contains("anim: StartLabel StartLabel", Output);
        Assert.Contains("sound: EffectPlayer PlayOneShot readyGoClip", Output);
        Assert.Contains("app: startScore()", Output);
        Assert.Contains(Pos(1), Output);
        Assert.Equal("左下后磨牙外侧", Find("meshTitle").GetComponent<TextMesh>().text);
        Assert.True(Active("masks8") && Active("TeethFrame"));
        Assert.Equal("4s", Text("txtTime"));
        // The score text follows app scoreUp, and within the 4 s stage timer the first monster has
        // already moved left of x 15.
        Run("app scoreUp 7", "wait 3.2");
        Assert.Equal("7", Text("txtScore"));
        Assert.True(gm.monsters[1].transform.localPosition.x < 15);
        // The first monster dies when stage 1 is reached. When stage 2 plays, no second monster
        // has died and monsters[1] is back at x 15.
        Until(() => gm.currentStage == 1);
        Assert.Contains("anim: Monster1 death", Output);
        Until(() => gm.currentStage == 2 && GameState.State == GameState.GAME_PLAY);
        Assert.DoesNotContain("anim: Monster2 death", Output);
        Assert.Equal(15, gm.monsters[1].transform.localPosition.x);
        Until(() => gm.posNum == 5);
        Assert.True(Active("changtexts"));
        // The position-change banner shown at posNum 5 is hidden again within 0.85 s.
        Run("wait 0.85");
        Assert.False(Active("changtexts"));

        Until(() => gm.Wnd_Result.activeSelf);
        // All 32 StartPos calls appear. After positions 4, 10, 18, 24 and 30 the app is paused
        // before the next position and resumed in the gap after it. For p = 4, the pause falls
        // between Pos(4) and Pos(5) and the resume between Pos(5) and Pos(6).
        Assert.All(Enumerable.Range(1, 32), p => Assert.Contains(Pos(p), Output));
        Assert.All(new[] { 4, 10, 18, 24, 30 }, p => Assert.Contains("app: UnToAnPaush()", Between(Pos(p), Pos(p + 1))));
        Assert.All(new[] { 4, 10, 18, 24, 30 }, p => Assert.Contains("app: UnToAnResume()", Between(Pos(p + 1), Pos(p + 2))));
        // The pause is sent only once per break, not again in the resume gap.
        Assert.DoesNotContain("UnToAnPaush", Between(Pos(5), Pos(6)));
        Assert.Contains("anim: AlertEffect alert", Between(Pos(14), Pos(15)));
    }

    [Fact]
    public void TriggersShootTheStageBulletOncePerDelayOnlyWhileAStageRuns()
    {
        GameManager gm = StartGame();
        // Two triggers 0.3 s apart give a single shoot animation, so the second falls inside the
        // delay. That one shot plays the attack sound four times, leaves four bullet clones and
        // sets the HP fraction to 2/3.
        Run("GameManager onPlayerTriggers 1", "wait 0.3", "GameManager onPlayerTriggers 1");
        Assert.Equal(1, Count("anim: Player shoot"));
        Assert.Equal(4, Count("sound: Player PlayOneShot AttackNormal"));
        Assert.Equal(4, Host.Objects.Count(o => o.name == "NormalBullet(Clone)"));
        Assert.Equal(2 / 3f, gm.currentHPPercent, 4);
        // At 0.9 s after the first shot a trigger fires again, so the delay lies between 0.3 and
        // 0.9 s.
        Run("wait 0.6", "GameManager onPlayerTriggers 1", "GameManager onPlayerTriggerEnds 1");
        Assert.Equal(2, Count("anim: Player shoot"));
        // Once the stage time is up, triggers no longer shoot.
        Until(() => gm.isTimeUp);
        Run("GameManager onPlayerTriggers 1", "wait 1");
        Assert.Equal(2, Count("anim: Player shoot"));
    }

    [Fact]
    public void DragPadMovesTheBrushReportsBrushingShootsAndScoresTheStageFromItsStrokes()
    {
        GameManager gm = StartGame();
        // The brush ends at the last drag point, and moving it reports brushing.
        Run("drag -200 10", "wait 0.2", "drag 200 10");
        Assert.Equal(new Vector3(200, 10, 0), Find("m_Brush").transform.localPosition);
        Assert.True(gm.MonsterHealth.isBrushing);
        // Alternating 400-unit drags every 0.2 s hold the gauge's target near 100 by the fifth
        // pass.
        for (int i = 0; !gm.isTimeUp; i++)
        {
            Run("wait 0.2", "drag " + (i % 2 == 0 ? -200 : 200) + " 10");
            if (i == 4)
            {
                Assert.InRange(gm.speedSlide.targetSpeed, 95, 105);
            }
        }
        Assert.True(Count("anim: Player shoot") >= 4);
        Run("release");
        Until(() => gm.currentStage == 2);
        // Stage 1, brushed throughout, scores 30. Stage 2 runs after the release with no strokes
        // and gets the floor of 3.
        Assert.Equal(new[] { 30, 3 }, gm.DeviceManager.StageScores.Take(2));
    }

    [Fact]
    public void ToothbrushReadingsMarkWrongFacesReportBrushingAndScoreTheStageFromTheirMeans()
    {
        // With a device connected, the on-screen brushing simulator stays hidden.
        Global.DeviceConnected = true;
        GameManager gm = StartGame();
        Assert.False(Active("BrushingSimulator"));
        // A strong TM_UP_In reading shows masks18 in red, reports brushing and sets the speed
        // target to 100.
        Run("device TM_UP_In 100 100 100");
        Assert.True(Active("masks18"));
        Assert.Equal(Color.red, Find("masks18").GetComponent<SpriteRenderer>().color);
        Assert.True(gm.MonsterHealth.isBrushing);
        Assert.Equal(100, gm.speedSlide.targetSpeed);
        // A weak reading on TM_DL_Molar_Out hides the mask again, stops brushing and drops the
        // target to 0.
        Run("device TM_DL_Molar_Out 5 10 10");
        Assert.False(Active("masks18"));
        Assert.False(gm.MonsterHealth.isBrushing);
        Assert.Equal(0, gm.speedSlide.targetSpeed);
        Run("device TM_DL_Molar_Out 80 100 100");
        Until(() => gm.currentStage == 1);
        Assert.Equal(30, gm.DeviceManager.StageScores[0]);
    }

    [Fact]
    public void SpeedGaugeEasesClampsAndAlertsAtMostOnceASecond()
    {
        Open(3);
        Run("wait 0.1", "GameManager onCloseTutorial", "GameManager OnUpdateBrushingSpeed 250", "wait 0.1");
        BrushingSpeedSlide slide = GameManager.instance.speedSlide;
        // After 0.1 s the gauge is still easing toward the clamped 200. By 0.4 s it has arrived,
        // and the pointer sits at 385.
        Assert.InRange(slide.mSpeed, 1, 199);
        Run("wait 0.3");
        Assert.Equal(200, slide.mSpeed);
        Assert.Equal(385, Find("pointer").GetComponent<RectTransform>().anchoredPosition.x);
        Assert.DoesNotContain("Alert", Output);
        // The alert waits for a second of easing: the 4th and 8th moves fall under 30, the 12th rises over 170.
        foreach (int speed in new[] { -50, 250, -50, 250, -50, 250, -50, 250, -50, 100, 250 })
        {
            Run("GameManager OnUpdateBrushingSpeed " + speed, "wait 0.4");
            // Each 0.4 s wait is long enough for the gauge to settle on the requested speed
            // clamped to 0..200.
            Assert.Equal(Math.Clamp(speed, 0, 200), slide.mSpeed);
        }
        Assert.Equal(new[] { 1, 2 }, new[] { Count("PlayOneShot fastAlert"), Count("PlayOneShot slowAlert") });
        // At 5 frames a second the second step passes the target.
        Host.FrameTime = 0.2f;
        Run("GameManager OnUpdateBrushingSpeed 0", "wait 1");
        Assert.Equal(0, slide.mSpeed);
    }

    [Fact]
    public void HealthBarDrainsWhileBrushingDownToFivePercent()
    {
        StartGame();
        Run("wait 0.1");
        // The bar starts at its full 290. Two seconds of brushing take it to about half. By 3.85 s
        // it stops at 5 %, that is 14.5.
        Assert.Equal(290, Size("healthProgress"));
        Run("GameManager OnBrushingStateChange true", "wait 2");
        Assert.InRange(Size("healthProgress"), 140, 150);
        Run("wait 1.85");
        Assert.Equal(290 * 0.05f, Size("healthProgress"), 3);
    }

    [Fact]
    public void DeviceGameScoresEveryStageAndFillsTheTreasureBoxWithItsBeans()
    {
        Global.DeviceConnected = true;
        GameManager gm = StartGame();
        while (!gm.Wnd_Result.activeSelf)
        {
            // Readings every 0.5 s on TM_DL_Molar_Out with 100 100 50 score each stage between 25
            // and 26, and the game ends with 20 beans in the box, whose text still reads 0 before
            // opening.
            Run("device TM_DL_Molar_Out 100 100 50", "wait 0.5");
        }
        Assert.All(gm.DeviceManager.StageScores, s => Assert.InRange(s, 25, 26));
        Assert.True(Active("TreasureBoxManager"));
        Assert.Equal("芽芽豆 * 0", Text("resultText"));
        Assert.Equal(20, gm.treasureManager.totalBeanCount);
    }

    [Fact]
    public void DeviceGameWithoutReadingsScoresTheFloorEveryStageAndGivesNoBeans()
    {
        Global.DeviceConnected = true;
        GameManager gm = StartGame();
        // With no readings at all, every stage gets the floor score 3 and no treasure box appears.
        Until(() => gm.Wnd_Result.activeSelf);
        Assert.All(gm.DeviceManager.StageScores, s => Assert.Equal(3, s));
        Assert.False(Active("TreasureBoxManager"));
    }

    [Fact]
    public void EndOfGameShowsTheAppScoreHeadlineTipsAndLevel()
    {
        // The app values arrive before the game starts. The result and score show the endscore of
        // 85, not the 850 from scoreUp. The tips string splits at !!! into the mask numbers 1 and
        // 5 and the description.
        Run("app endscore 85", "app getTips 1,5!!!多刷后牙", "app scoreUp 850");
        GameManager gm = StartGame();
        Until(() => gm.Wnd_Result.activeSelf);
        Assert.Equal("您所得的分数：85", Text("txt_result"));
        Assert.Equal("85", Text("txtScore"));
        Assert.Equal("85 / 1000", Text("txtExp"));
        Assert.False(Active("btn_replay"));
        Assert.Equal(Global.LABEL_BAD_HEADLINE, Text("txt_headline"));
        Assert.Equal("多刷后牙", Text("txt_description"));
        Assert.Equal(new[] { "teeth_masks1", "teeth_masks5" }, Host.Objects.Where(o => o.name.StartsWith("teeth_masks") && o.activeSelf).Select(o => o.name));
        Assert.False(Active("TreasureBoxManager"));
        Run("wait 3");
        // After 3 s the level bar has grown to 85 % of its 385 width, that is 327.25.
        Assert.Equal(0.85f * 385, Size("levelProgress"), 2);
        Assert.Equal("1级", Text("txtLevel"));
    }

    [Fact]
    public void TreasureBoxOfAWellBrushedGameOpensCountsItsBeansAndCloses()
    {
        GameManager gm = StartGame();
        // Strokes stop once stage 31 is reached, and the game is then left to finish on its own.
        for (int i = 0; gm.currentStage < 31; i++)
        {
            Run("drag " + (i % 2 == 0 ? -200 : 200) + " 0", "wait 0.2");
        }
        Until(() => gm.Wnd_Result.activeSelf);
        Assert.Equal(1, SaveManager.loadTreasureBoxHelp());
        Assert.Equal("芽芽豆 * 0", Text("resultText"));
        // Opened on the frame the box appears, before the beans have started.
        Run("TreasureBoxManager OnOpen", "wait 0.1");
        Assert.Contains("anim: TreasureBoxManager open", Output);
        // Opening releases 30 active beans. The text counts up to 30 within 1.5 s, and the box is
        // hidden 1.5 s later.
        Assert.Equal(30, Host.Objects.Count(o => o.name == "Bean(Clone)" && o.activeInHierarchy));
        Run("wait 1.5");
        Assert.Equal("芽芽豆 * 30", Text("resultText"));
        Run("wait 1.5");
        Assert.False(Active("TreasureBoxManager"));
    }

    [Fact]
    public void EscapePausesAndResumesTimeTheAppAndTheMusic()
    {
        GameManager gm = StartGame();
        // The first Escape pauses time, the app and the music and lets the screen sleep. The timer
        // does not move during the paused second.
        Run("key Escape", "wait 0.1");
        Assert.True(Active("Wnd_Pause"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("app: UnToAnPaush()", Output);
        Assert.Contains("sound: MusicPlayer Pause BgMusic", Output);
        Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
        float left = gm.Timer.curTime;
        Run("wait 1");
        Assert.Equal(left, gm.Timer.curTime);
        Run("key Escape", "wait 0.1");
        Assert.False(Active("Wnd_Pause"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("app: UnToAnResume()", Output);
        // Play BgMusic appears twice: once when the game starts and once on resume.
        Assert.Equal(2, Count("sound: MusicPlayer Play BgMusic"));
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void QuitTellsTheAppTheEndTypeOnce()
    {
        Open(3);
        // The first quit reports end type 2 and the second reports 0, so the type is cleared after
        // it is sent. The newline keeps each check to the whole line.
        Run("wait 0.1", "GameManager changendtype 2", "GameManager OnQuit", "GameManager OnQuit");
        Assert.Contains("app: onQuitGame(end, 2)" + Environment.NewLine, Output);
        Assert.Contains("app: onQuitGame(end, 0)" + Environment.NewLine, Output);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RebrushReloadsTheGameUnderANewGameManager()
    {
        GameManager first = StartGame();
        Run("GameManager onRebrushing", "wait 0.1");
        // The old manager compares equal to null because it was destroyed, and a fresh instance
        // replaces it. The tutorial shows again with the seen count at 2, and position 1 is logged
        // a second time.
        Assert.True(first == null);
        Assert.NotSame(first, GameManager.instance);
        Assert.Equal(2, SaveManager.loadGamePlaySeenCount());
        Assert.True(Active("tutorial"));
        Run("GameManager onCloseTutorial");
        Until(() => GameState.State == GameState.GAME_PLAY);
        Assert.Equal(2, Count(Pos(1)));
    }

    [Fact]
    public void BackgroundScrollsWrapsAndTurnsNightForTheBossStage()
    {
        GameManager gm = StartGame();
        Transform road1 = Find("Road1").transform, road2 = Find("Road2").transform;
        // Once Road1 wraps past Road2, it sits 30 units to its right.
        Until(() => road1.localPosition.x > road2.localPosition.x);
        Assert.Equal(road2.localPosition.x + 30, road1.localPosition.x, 1);
        Until(() => gm.currentStage == 14);
        Run("wait 1.5");
        // 1.5 s into stage 14 the scene is at night: LightMask at 0.6, clouds hidden, stars shown.
        // Stage 15 brings back day.
        Assert.Equal(new[] { 0.6f, 0, 1 }, new[] { Alpha("LightMask"), Alpha("Cloud1"), Alpha("Star2") });
        Until(() => gm.currentStage == 15);
        Run("wait 1.5");
        Assert.Equal(new[] { 0f, 1, 0 }, new[] { Alpha("LightMask"), Alpha("Cloud1"), Alpha("Star2") });
    }

    [Fact]
    public void WonStageThrowsOneCoinPerFivePointsThatFlyToTheScoreAndVanish()
    {
        GameManager gm = StartGame();
        // A score of 12 gives 3 coins, so a remainder under five still earns a coin. The coins
        // rise above y 1.5 and are all destroyed within 2 s.
        Run("app scoreUp 12");
        Until(() => gm.isTimeUp);
        Run("wait 0.5");
        GameObject[] coins = Host.Objects.Where(o => o.name == "Coin(Clone)").ToArray();
        Assert.Equal(3, coins.Length);
        Assert.True(coins[0].transform.position.y > 1.5f);
        Run("wait 2");
        Assert.True(coins.All(c => c == null));
    }
}
