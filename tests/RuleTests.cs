/*
 * Checks the scoring, bean, result-screen, level-bar and stage-timer rules. Some tests use bare
 * DeviceInterface objects and others a Game scene reached through Open(3) or StartGame. The inputs
 * are chosen to sit on either side of each cut.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void StageScoreKeepsThePreferredBandLosesATenthPerTenOutsideItAndFloorsEachPart()
    {
        Global.DeviceConnected = true;
        var device = new DeviceInterface();
        int Score(float speed, float wide, float time)
        {
            device.currentStageData = new DeviceData { brushingSpeed = speed, brushingWide = wide, brushingTime = time };
            return device.getStageScore(5);
        }
        Assert.Equal(30, Score(100, 100, 100));
        // The expected values fit three parts of at most 10, full within 90 to 110 and one less
        // per 10 outside: 150, 70 and 30 lie 40, 20 and 60 out, giving 6 + 8 + 4 = 18.
        Assert.Equal(30, Score(90, 110, 90));
        Assert.Equal(18, Score(150, 70, 30));
        Assert.Equal(18, Score(50, 130, 170));
        Assert.Equal(3, Score(0, 0, 0));
        // Inputs far past the band, such as 400, still give 1 per part, so each part floors at 1.
        Assert.Equal(3, Score(400, 1000, 300));
        Assert.Equal(3, device.StageScores[5]);
    }

    [Fact]
    public void BeansNeedAMeanStrictlyOverNinetyOrSeventyPercentAndAStagePassesOverFour()
    {
        var device = new DeviceInterface();
        int Beans(int everyStage)
        {
            device.StageScores = Enumerable.Repeat(everyStage, 32).ToArray();
            return device.getBeanCount();
        }
        // Against a stage maximum of 30, 28 and 27 are 93.3% and exactly 90%, and 22 and 21 are
        // 73.3% and exactly 70%, so each cut needs a mean strictly above it.
        Assert.Equal(new[] { 30, 20, 20, 0 }, new[] { Beans(28), Beans(27), Beans(22), Beans(21) });
        device.StageScores = new int[32];
        device.StageScores[0] = 30;
        Assert.Equal(0, device.getBeanCount());
        Assert.False(device.isPassed(4));
        Assert.True(device.isPassed(4.5f));
    }

    [Fact]
    public void PadStrokesAreMeasuredInPercentOfTheirUnitsAndOfTheStageTime()
    {
        GameManager gm = StartGame();
        foreach (int x in new[] { -100, 100, -100, 100 })
        {
            Run("drag " + x + " 0", "wait 0.5");
        }
        Run("drag -100 0", "release");
        DeviceData mean = gm.simulator.getMeanSpec();
        // The precision argument rounds to that many decimals: speed and time are checked as whole
        // percentages, width to three places.
        Assert.Equal(20, mean.brushingSpeed, 0);
        Assert.Equal(50, mean.brushingWide, 3);
        Assert.Equal(50, mean.brushingTime, 0);
    }

    [Fact]
    public void ResultShowsTipsPlainTextOrTheDefaultAndHidesReplayFromSeventy()
    {
        Open(3);
        Run("wait 0.1");
        GameManager.instance.Wnd_Result.SetActive(true);
        ResultManager result = GameManager.instance.Wnd_Result.GetComponent<ResultManager>();
        // The answers come before setResult, which reads them: 69 keeps the replay button, and
        // with no tip answered the default description shows.
        Run("wait 0.1", "app endscore 69");
        result.setResult(new int[32], 0, 0, false);
        Assert.True(Active("btn_replay"));
        Assert.Equal(Global.LABEL_DESCRIPTION_PERFECT, Text("txt_description"));

        Run("app endscore 70", "app getTips 多刷后牙");
        result.setResult(new int[32], 0, 0, false);
        Assert.False(Active("btn_replay"));
        Assert.Equal("多刷后牙", Text("txt_description"));

        // A tip with a comma list before !!! shows only the text after it and turns on the tooth
        // masks numbered in the list.
        Run("app getTips 2,32!!!刷得不错");
        result.setResult(new int[32], 0, 0, false);
        Assert.Equal("刷得不错", Text("txt_description"));
        Assert.Equal(new[] { "teeth_masks2", "teeth_masks32" }, Host.Objects.Where(o => o.name.StartsWith("teeth_masks") && o.activeSelf).Select(o => o.name));

        string Headline(int score)
        {
            Run("app endscore " + score);
            result.setResult(new int[32], 0, 0, false);
            return Text("txt_headline");
        }
        // The best cut lies between 864 and 870, and the bad cut between 672 and 673.
        Assert.Equal(new[] { Global.LABEL_BEST_HEADLINE, Global.LABEL_GOOD_HEADLINE, Global.LABEL_GOOD_HEADLINE, Global.LABEL_BAD_HEADLINE },
            new[] { Headline(870), Headline(864), Headline(673), Headline(672) });
    }

    [Fact]
    public void LevelBarTakesALevelPerThousandAnimatesOneLevelUpAndStopsAtNinetyNine()
    {
        Open(3);
        Run("wait 0.1", "GameManager onCloseTutorial");
        GameManager.instance.Wnd_Result.SetActive(true);
        Run("wait 0.1");
        LevelProgressBar level = GameManager.instance.Wnd_Result.GetComponent<ResultManager>().pg_level;
        // At 1000 experience per level, 2500 gives level 3 with half of the 385-unit bar filled.
        level.SetExp(2500);
        Assert.Equal(new[] { "3级", "4级" }, new[] { Text("txtLevel"), Text("txtNextLevel") });
        Assert.Equal(0.5f * 385, level.levelProgress.sizeDelta.x, 2);
        level.UpdateLevel(3400);
        Run("wait 5");
        Assert.Equal("4级", Text("txtLevel"));
        Assert.Equal(0.4f * 385, level.levelProgress.sizeDelta.x, 2);
        level.UpdateLevel(5200);
        Run("wait 7");
        Assert.Equal("6级", Text("txtLevel"));
        Assert.Equal(0.2f * 385, level.levelProgress.sizeDelta.x, 2);
        // 120000 would pass level 99, so the level stops there, the next-level text empties and
        // the bar stays at 0.999.
        level.SetExp(120000);
        Assert.Equal(new[] { "99级", string.Empty }, new[] { Text("txtLevel"), Text("txtNextLevel") });
        Assert.Equal(0.999f * 385, level.levelProgress.sizeDelta.x, 2);
    }

    [Fact]
    public void StageTimerCallsTheLastSecondAndTheTimeUpOnce()
    {
        GameManager gm = StartGame();
        Until(() => gm.isTimeUp);
        Assert.Equal("0s", Text("txtTime"));
        Assert.Equal(0, gm.Timer.timeProgress.sizeDelta.x);
        // The marker line prints once in the last second, and a further second neither prints it
        // again nor moves the game past stage 1.
        Assert.Equal(1, Count("1111111"));
        Run("wait 1");
        Assert.Equal(1, gm.currentStage);
        Assert.Equal(1, Count("1111111"));
    }
}
