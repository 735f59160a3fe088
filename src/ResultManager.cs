/*
 * Fills the end-of-game result screen. setResult takes the final score from InteractiveManager
 * when it can and shows it with a headline picked from the percentage of the maximum. It then
 * updates the level bar and fills the description from the tips text, lighting the tooth masks the
 * tips name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 结果界面
/// </summary>
public class ResultManager : MonoBehaviour
{
    public ScoreManager ScoreMana;

    public Text txt_headline;
    public LevelProgressBar pg_level;
    public AudioClip WinClip;

    public GameObject[] teeth_masks;

    public Text txt_result;
    public Text txt_description;

    public GameObject btn_share;
    public GameObject btn_replay;
    public GameObject btn_ok;

    internal string resultTextFormat = "您所得的分数：{0}";

    internal String headLine = string.Empty;
    internal String resultText = string.Empty;
    internal bool won;

    int resultScore;

    private int endtype = 1;
    /// <summary>
    /// 动态文字
    /// </summary>
    internal String resultDescription = string.Empty;
    private String endTips = string.Empty;

    void Start()
    {
        reset();
    }

    void Update()
    {

    }

    private void reset()
    {

        for (int i = 0; i < teeth_masks.Length; i++)
        {
            teeth_masks[i].SetActive(false);
        }
        won = false;
        setWin(won);
        headLine = string.Empty;
        resultDescription = string.Empty;
    }
    private void setWin(bool isWin)
    {
        if (isWin)
        {
            AudioManager.instance.OnWin();
        }
    }

    public void setLevel(int exp)
    {
        pg_level.SetExp(exp);
    }

    public void setResult(int[] toothScores, int currentScore, int beanScore, bool isRebrushing)
    {
        // reset hides every tooth mask and clears the headline and description before they are
        // refilled.
        reset();
        AudioManager.instance.StopBgMusic();
        AudioManager.instance.PlayEffectAudio(WinClip);

        float percentageInTotal = 0;

        won = true;
       
        // Clears the shared failed-stage list held by GameManager.
        List<int> failedStages = GameManager.instance.failedStages;
        failedStages.Clear();
        resultScore = currentScore;
        try
        {
            // The fetched score replaces currentScore. If fetching throws, currentScore is kept
            // and the replay button is left as it was.
            int score = InteractiveManager.instance.Endscore();
            Debug.Log(score+ "~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");

            if (score >= 70)
            {
                btn_replay.SetActive(false);
            }
            else
            {
                btn_replay.SetActive(true);
            }
            resultScore = score;
            ScoreMana.setScore(score, true);

            pg_level.txtExp.text = resultScore + " / " + 1000;
        }
        catch
        {
            Debug.Log("获取分数失败");
        }
        txt_result.text = string.Format(resultTextFormat, resultScore);


        pg_level.txtExp.text = resultScore + " / " + 1000;

        // For example, a score of 450 against a total maximum of 600 gives 75. That value is
        // compared with Best_Limit first and Good_Limit second.
        percentageInTotal = resultScore * 100 / (Global.StageCount * DeviceInterface.STAGE_MAX_SCORE);
        if (percentageInTotal > Global.Best_Limit)
        {
            txt_headline.text = Global.LABEL_BEST_HEADLINE;
        }
        else if (percentageInTotal > Global.Good_Limit)
        {
            txt_headline.text = Global.LABEL_GOOD_HEADLINE;
        }
        else
        {
            txt_headline.text = Global.LABEL_BAD_HEADLINE;
        }

      // The level bar uses the caller's currentScore, not the fetched score.
      pg_level.UpdateLevel(currentScore);

      endTips = InteractiveManager.instance.getTips();//获得的Tips

       if(endTips != null){

         // Tips of the form "3,7!!!text" light masks 2 and 6, since ids are 1-based, and show text
         // as the description. The ids part must come first, and text must follow the separator.
         if(endTips.Contains("!!!")){
         string[] endTip = endTips.Split(new string[]{"!!!"},StringSplitOptions.RemoveEmptyEntries);//获取易错牙

         string[] toothIds = endTip[0].Split(',');
         for (int i = 0; i < toothIds.Length; i++)
          {
            teeth_masks[int.Parse(toothIds[i])-1].SetActive(true);
          }

          txt_description.text = endTip[1];

         }else{
         txt_description.text = endTips;
         }

       }else{
        if (!won)
        {
            resultDescription += Global.LABEL_DESCRIPTION_INCOMPLETE_END;
        }
        else
        {

            resultDescription = Global.LABEL_DESCRIPTION_PERFECT;
        }
        
        txt_description.text = resultDescription;

        // Plays the win callback only in the no-tips path.
        setWin(won);
       }
    }
   
}
