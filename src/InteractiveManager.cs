/*
 * Bridges Unity to the hosting Android activity. The single instance fetches UnityPlayer's
 * currentActivity once in its private constructor, and each method calls a Java method on it by
 * name. Methods that return values fall back to 0, null or a failure message when the handle is
 * missing, and GameManager, MainMenu and PosTeach all reach the app through instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class InteractiveManager : MonoBehaviour
{
    private InteractiveManager() 
    {
         unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
         currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        
    }
    /// <summary>
    /// Created when the class is first used rather than attached to a GameObject, and the Java
    /// handles are looked up at that moment.
    /// </summary>
    public static readonly InteractiveManager instance = new InteractiveManager();

    private AndroidJavaClass unityPlayer;

    private AndroidJavaObject currentActivity;
    public int CloseWaitView() {
         Debug.Log("交互进来了");
        if (currentActivity != null)
        {
            

            // The method name strings must match the activity's methods exactly; Call<Int32>
            // converts the Java int result.
            return  currentActivity.Call<Int32>("closeWaitView");
        }
        return 0;
        
    }
    public void OnQuitGame(int endtype)
    {
        if (unityPlayer != null)
        {
         
            // The extra values are passed as Java arguments: a fixed "end" tag followed by the end
            // type.
            currentActivity.Call("onQuitGame", "end",endtype);
            Debug.Log("onQuitGame onQuitGame  onQuitGame");
        }
    }
    public void GameStart(string  TimeType)
    {
        if (unityPlayer != null)
        {
            
            currentActivity.Call("start", TimeType);
            Debug.Log("start1 start1 start1");
        }
    }
    public void  teachS()
    {
        if(unityPlayer != null)
        {
            currentActivity.Call("startTeachBrush");
            Debug.Log("startTeachBrush  startTeachBrush ++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
        }
    }
    public string endTeachBrush()
    {
        if (unityPlayer != null)
        {
         return currentActivity.Call<String>("endTeachBrush");
        }
        return "连接失败！请重试";
    }
    public void tellAnStart()
    {
        if (unityPlayer != null)
        {

            currentActivity.Call("startScore");
            Debug.Log("startScore startScore startScore");
        }
    }
    public void StartPos(int thisPos)
    {
        if (unityPlayer != null)
        {
            
            currentActivity.Call("StartPos","start",thisPos);
            Debug.Log("StartPos  StartPos  StartPos");
        }
    }
    public void UToAPaush() {
        if (unityPlayer != null)
        {

            currentActivity.Call("UnToAnPaush");
            Debug.Log("UnToAnPaushUnToAnPaushUnToAnPaushUnToAnPaushUnToAnPaush");
        }
    }
    public void UToAResume()
    {
        if (unityPlayer != null)
        {

            currentActivity.Call("UnToAnResume");
            Debug.Log("UnToAnResumeUnToAnResumeUnToAnResumeUnToAnResumeUnToAnResume");
        }
    }
   public int getAppTotalScore()
    {
        if(currentActivity != null)
        {
          // GameManager treats this value as a running total: it polls it every frame during play
          // and subtracts one total from the next at time-up.
          return  currentActivity.Call<Int32>("scoreUp");
           
        }
        return 0;
    }
    public string getTips()
    {
        if(unityPlayer != null)
        {
            return currentActivity.Call<String>("getTips");
        }
        return null;
    }
    public int Endscore()
    {
        if (unityPlayer != null)
        {
            return currentActivity.Call<Int32>("endscore");
        }
        return 0;
    }
}
