using UnityEngine;
using UnityEngine.UI;
using System;
/// <summary>
/// Wraps calls into the current Android activity through the Unity player class. Every method
/// returns a default when that handle is missing.
/// </summary>
public class InteractiveManager : MonoBehaviour
{
    /// <summary>
    /// The instance is made with new rather than attached as a component, and the activity is
    /// looked up once when the class loads.
    /// </summary>
    private InteractiveManager() 
    {
         asd = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
         asde = asd.GetStatic<AndroidJavaObject>("currentActivity");
        
    }
    public static readonly InteractiveManager instance = new InteractiveManager();

    private AndroidJavaClass asd;

    private AndroidJavaObject asde;
    public int CloseWaitView() {
         Debug.Log("交互进来了");
        if (asde != null)
        {
            

            return  asde.Call<Int32>("closeWaitView");
        }
        return 0;
        
    }
    public void OnQuitGame(int endtype)
    {
        if (asd != null)
        {
         
            asde.Call("onQuitGame", "end",endtype);
            Debug.Log("onQuitGame onQuitGame  onQuitGame");
        }
    }
    public void GameStart(string  TimeType)
    {
        if (asd != null)
        {
            
            asde.Call("start", TimeType);
            Debug.Log("start1 start1 start1");
        }
    }
    public void  teachS()
    {
        if(asd != null)
        {
            asde.Call("startTeachBrush");
            Debug.Log("startTeachBrush  startTeachBrush ++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
        }
    }
    public string endTeachBrush()
    {
        if (asd != null)
        {
         return asde.Call<String>("endTeachBrush");
        }
        // This fallback message is returned when no Android class was obtained.
        return "连接失败！请重试";
    }
    public void tellAnStart()
    {
        if (asd != null)
        {

            asde.Call("startScore");
            Debug.Log("startScore startScore startScore");
        }
    }
    public void StartPos(int thisPos)
    {
        if (asd != null)
        {
            
            asde.Call("StartPos","start",thisPos);
            Debug.Log("StartPos  StartPos  StartPos");
        }
    }
    public void UToAPaush() {
        if (asd != null)
        {

            asde.Call("UnToAnPaush");
            Debug.Log("UnToAnPaushUnToAnPaushUnToAnPaushUnToAnPaushUnToAnPaush");
        }
    }
    public void UToAResume()
    {
        if (asd != null)
        {

            asde.Call("UnToAnResume");
            Debug.Log("UnToAnResumeUnToAnResumeUnToAnResumeUnToAnResumeUnToAnResume");
        }
    }
   /// <summary>
   /// Returns the app's cumulative score, or 0 when there is no activity.
   /// </summary>
   public int getAppTotalScore()
    {
        if(asde != null)
        {
          return  asde.Call<Int32>("scoreUp");
           
        }
        return 0;
    }
    public string getTips()
    {
        if(asd != null)
        {
            return asde.Call<String>("getTips");
        }
        return null;
    }
    public int Endscore()
    {
        if (asd != null)
        {
            return asde.Call<Int32>("endscore");
        }
        return 0;
    }
}
