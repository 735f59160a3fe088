/*
 * Shrinks a health bar's width over time, but only while GameState.State is 1. SetValue stores the
 * start amount and clears every mode flag. SetBrushingState and SetWinBuffer choose which drain
 * Update runs. ShowPercent draws a width directly and leaves health unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour {

    public int MAX_PROGRESS_WIDTH = 290;

    public RectTransform healthProgress;

    internal float starthealth;
    internal float curHealth;
    internal float mPercent = 1;
    internal float minLimitPercent = 0.05f;
    internal bool isLimited = false;

    internal bool isBrushing = false;
    internal bool isWinBuffer = false;

    internal float lastPercent = 0;
    // Use this for initialization
    void Start () {
        SetValue(1);
    }
    void Update()
    {
        if (GameState.State != 1)
        {
            return;
        }

        // Brushing drains 1 per second and stops at minLimitPercent of the start, so a start of 20
        // stops at 1. isLimited then blocks this branch until SetValue.
        if (isBrushing && !isLimited)
        {
            curHealth -= Time.deltaTime;
            if (curHealth < starthealth * minLimitPercent)
           {
                curHealth = starthealth * minLimitPercent;
                isLimited = true;
            }

            mPercent = curHealth / starthealth;
            showProgress(mPercent);
        }
        else if(isWinBuffer)
        {
            // The win drain runs three times faster and ends at zero. It also runs after brushing
            // has hit its limit, because the first branch is then skipped.
            curHealth -= Time.deltaTime * 3f;
            if (curHealth < 0)
            {
                curHealth = 0;
                isWinBuffer = false;
            }

            mPercent = curHealth / starthealth;
            showProgress(mPercent);
        }
    }

    void showProgress(float mPercent)
    {
        lastPercent = mPercent;
        Vector2 healthSizeDelta = healthProgress.sizeDelta;
        healthSizeDelta.x = mPercent * MAX_PROGRESS_WIDTH;
        healthProgress.sizeDelta = healthSizeDelta;
    }
    /// <summary>
    /// Only the drawn width and lastPercent change. The next draining Update replaces them with
    /// curHealth / starthealth.
    /// </summary>
    public void ShowPercent(float percent) {
        showProgress(percent);
    }
    public void SetValue(float health)
    {
        starthealth = curHealth = health;
        mPercent = 1;
        isBrushing = false;
        isLimited = false;
        isWinBuffer = false;
        showProgress(mPercent);
    }

    public void SetBrushingState(bool flag)
    {
        isBrushing = flag;
    }

    public void SetWinBuffer()
    {
        isWinBuffer = true;
    }
}
