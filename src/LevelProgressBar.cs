/*
 * Shows a level number and a progress bar worked out from experience points, at 1000 XP per level
 * starting from level 1. SetExp places the bar at once. UpdateLevel only sets targets, and Update
 * then animates toward them. When the target level is higher, Update fills and wraps whole levels
 * before filling to the target fraction. showlevel writes both level labels and the bar width, and
 * stops the labels at MAX_LEVEL.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelProgressBar : MonoBehaviour {

    public float animVelocity = 0.3f;

    public int MAX_LEVEL = 99;
    public int MAX_PROGRESS_WIDTH = 385;

    public Text txtLevel, txtNextLevel, txtExp;
    public RectTransform levelProgress;

    internal int MAX_EXP = 20000;
    internal int mXP = 0;
    internal int mLevel = 0;
    internal float mPercent = 0;

    internal int targetLevel;
    internal float targetPercent;

    internal bool showAnim = false;
    internal bool isLevelUp = false;
    internal bool upLevel = false;

    /// <summary>
    /// Suffix added to each level number in the labels.
    /// </summary>
    internal string unit = "级";

    // Use this for initialization
    void Start () {
        SetExp(0);
	}
	
	// Update is called once per frame
    void Update () {
        if (showAnim)
        {
            if (isLevelUp && !upLevel)
            {
                if (mPercent < 1)
                {
                    // Level-up pass: fill to 1, wrap to 0 and add a level, until the target level.
                    // The else branch then fills up to the target percent.
                    mPercent += Time.deltaTime * animVelocity;
                    showlevel(mLevel, mPercent);
                }
                else
                {
                    mPercent = 0;
                    mLevel++;
                    // Once mLevel reaches targetLevel, upLevel sends later frames to the else
                    // branch, which fills up to targetPercent.
                    upLevel = mLevel >= targetLevel;
                }
            }
            else
            {
                // If the target fraction is at or below the current one, the bar snaps to it
                // instead of draining. showAnim stays true, so later frames keep snapping to the
                // same value.
                if (mPercent < targetPercent)
                {
                    mPercent += Time.deltaTime * animVelocity;
                    showlevel(mLevel, mPercent);
                }
                else
                {
                    mPercent = targetPercent;
                    isLevelUp = false;
                    showlevel(mLevel, mPercent);
                }
            }
        }
	}

    void showlevel(int level, float percent)
    {
        if (level < MAX_LEVEL)
        {
            txtLevel.text = level + unit;
            txtNextLevel.text = (level + 1) + unit;
        }
        else
        {
            txtLevel.text = MAX_LEVEL + unit;
            txtNextLevel.text = string.Empty;
        }

        Vector2 progressSizeDelta = levelProgress.sizeDelta;
        progressSizeDelta.x = percent * MAX_PROGRESS_WIDTH;
        levelProgress.sizeDelta = progressSizeDelta;
    }

    /// <summary>
    /// For example, 2500 XP gives 3.5, which is level 3 at 50%. 0 XP gives level 1 at 0%.
    /// </summary>
    private float getValueFromXP(int exp)
    {
        return exp / 1000f + 1;
    }

    public void SetExp(int exp)
    {
        mXP = exp;
        float value = getValueFromXP(exp);
        targetPercent = mPercent = value - Mathf.FloorToInt(value);
        mLevel = Mathf.FloorToInt(value);

        // With MAX_LEVEL 99, this holds from 99000 XP up. The level is capped and the bar is drawn
        // at 0.999 so it looks nearly full.
        if (value >= MAX_LEVEL + 1)
        {
            mLevel = MAX_LEVEL;
            mPercent = 0.999f;
        }
        showlevel(mLevel, mPercent);
    }

    /// <summary>
    /// mLevel and mPercent are left alone here, so the animation starts from whatever is on screen
    /// now.
    /// </summary>
    public void UpdateLevel(int exp)
    {
        mXP = exp;
        float value = getValueFromXP(exp);
        targetPercent = value - Mathf.FloorToInt(value);
        targetLevel = Mathf.FloorToInt(value);

        if (value >= MAX_LEVEL + 1)
        {
            targetLevel = MAX_LEVEL;
            targetPercent = 0.999f;
        }

        // isLevelUp is set when the target is one or more levels above the current one.
        if (targetLevel > mLevel)
        {
            isLevelUp = true;
            upLevel = false;
        }
        showAnim = true;
    }
}
