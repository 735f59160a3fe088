/*
 * Plays the ready-go animation and its sound. When the animation finishes, it tells
 * InteractiveManager and GameManager that the stage has started.
 */
using UnityEngine;

/// <summary>
/// 开始时，播放的ready go!
/// </summary>
public class StartLabel : MonoBehaviour
{
    internal Animator anim;
    public AudioClip readyGoClip;
	
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        
    }

    public void startAnim()
    {
        anim.Play("StartLabel");
    }

    public void onReadyAlert()
    {
        AudioManager.instance.PlayEffectAudio(readyGoClip);
    }

    //ready go动画完成
    public void onAnimFinished() 
    {
        InteractiveManager.instance.tellAnStart();
        GameManager.instance.OnStageStart();
        // Shooting is enabled only after the stage start call.
        GameManager.instance.canShoot = true;
    }
}
