/*
 * Holds static settings read across scenes: stage count and boss stage, score thresholds, device
 * and three-minute flags, the shared GameData and result texts.
 */
using UnityEngine;

public static class Global
{
	public static int StageCount = 32;
	public static int BossStage = 14;
	/// <summary>
	/// Scores are compared with greater-than, so exactly 90 rates as good.
	/// </summary>
	public static float Best_Limit = 90f;
	public static float Good_Limit = 70f;
	public static float Stage_passpercent = 70f;
	public static GameData sGameData;

	public static bool DeviceConnected = false;
    public static bool isThreeMin = false;//是否是3分钟模式

	public static string LABEL_BEST_HEADLINE = "你真棒！";
	public static string LABEL_GOOD_HEADLINE = "还不错";
	public static string LABEL_BAD_HEADLINE	 = "再接再厉";

	public static string LABEL_DESCRIPTION_PERFECT = "恭喜您，您的牙齿刷得很健康.";
	public static string LABEL_DESCRIPTION_INCOMPLETE_PREF = "本次刷牙, ";
	public static string LABEL_DESCRIPTION_INCOMPLETE_ONE = "您的{0}健康指数只有{1}%, ";
	public static string LABEL_DESCRIPTION_INCOMPLETE_END = "\n请下次刷牙额外注意哦！";
}
