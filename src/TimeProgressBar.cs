/*
 * Counts a stage timer down while GameState.State is 1 and the timer is not paused, showing the
 * time left as text and as bar width. It calls GameManager.instance.OnTimeLeftOne once near one
 * second left, and OnTimeUp once when the time passes zero. SetTime restarts the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeProgressBar : MonoBehaviour {

    public int MAX_PROGRESS_WIDTH = 290;

    public Text txtTime;
    public RectTransform timeProgress;

    internal float stageTime;
    internal float curTime;
    internal float mPercent = 1;
    internal bool isTimeUp;

    internal bool leftOne = true;

    internal bool paused = false;
    // Use this for initialization
    void Start () {
        SetTime(0);
    }

    // Update is called once per frame
    void Update () {
        if (GameState.State != 1)
        {
            return;
        }
        if (paused)
        {
            return;
        }

        if (isTimeUp)
        {
            return;
        }

        // With the SetTime(0) done in Start, the first running frame goes below zero and reports
        // time up at once.
        curTime -= Time.deltaTime;
      
        // The 0.9–1.1 window catches the one-second mark on any frame that lands inside it;
        // leftOne stops it firing twice.
        if (curTime < 1.1 && leftOne && curTime > 0.9)
        {
            leftOne = false;
            OnTimeLeftOne();
        }

        if (curTime < 0)
        {
            leftOne = true;
            curTime = 0;
            isTimeUp = true;
            OnTimeUp();
        }

        mPercent = curTime / stageTime;
        showProgress(mPercent);
	}

    void showProgress(float mPercent)
    {
        // Rounds up, so 2.3 s shows "3s" and exactly 0 shows "0s".
        txtTime.text = string.Format("{0}s", Mathf.CeilToInt(curTime));
        Vector2 timeSizeDelta = timeProgress.sizeDelta;
        timeSizeDelta.x = mPercent * MAX_PROGRESS_WIDTH;
        timeProgress.sizeDelta = timeSizeDelta;
    }

    void OnTimeLeftOne()
    {
        Debug.Log("1111111");
        GameManager.instance.OnTimeLeftOne();
    }
    void OnTimeUp()
    {
        GameManager.instance.OnTimeUp();
    }

    public void SetTime(float time)
    {
        stageTime = curTime = time;
        mPercent = 1;
        isTimeUp = false;
        showProgress(mPercent);
    }

    /// <summary>
    /// Only freezes curTime. OnResume carries on from the same value.
    /// </summary>
    public void OnPause()
    {
        paused = true;
    }

    public void OnResume()
    {
        paused = false;
    }
}
