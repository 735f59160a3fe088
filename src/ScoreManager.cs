/*
 * Holds the displayed score: setScore stores the value as targetScore and rewrites txtScore only
 * when it changes, and getScore returns it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 分数的显示
/// </summary>
public class ScoreManager : MonoBehaviour {

    public Text txtScore;

    internal int score;
    internal int targetScore;
    internal int scoreAnimBound = 20;

    void Start()
    {
        // Both fields start at 0, so this leaves txtScore with its scene text until a different
        // score arrives.
        setScore(score, false);
    }

    void Update()
    {

    }

    private void startScoreAnim()
    {
        //修正分数
        if (targetScore > score + scoreAnimBound)
        {
            score = targetScore - scoreAnimBound;
        }

        txtScore.text = targetScore.ToString();
    }

    public int getScore() {
        return targetScore;
    }

    public void setScore(int value, bool showAnim)
    {
        if (targetScore != value)
        {
            targetScore = value;
            txtScore.text = targetScore.ToString();
        }
    }
}
