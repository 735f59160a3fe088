/*
 * Moves a UI pointer along a bar to show a brushing speed on a 0 to MAX_SPEED scale. SetSpeed
 * places the pointer at once. UpdateSpeed sets a clamped target and a velocity, and Update then
 * closes the gap over about 0.3 s. While it moves, Update can play a slow or fast alert clip, with
 * a cooldown between alerts. Every frame, show() turns mSpeed into the pointer's anchored x. Start
 * must cache the RectTransform before show() can run.
 */
using UnityEngine;

public class BrushingSpeedSlide : MonoBehaviour {

    public int MAX_WIDTH = 385;
    public int MAX_SPEED = 200;

    public AudioSource audioSource;
    public GameObject pointer;
    public AudioClip fastAlert, slowAlert;

    internal RectTransform pointerPos;
    internal float mSpeed;
    internal float targetSpeed;

    /// <summary>
    /// Speed units per second. UpdateSpeed sets it to the gap divided by 0.3, so going from 50 to
    /// 110 gives 200 and takes about 0.3 s.
    /// </summary>
    internal float animVelocity = 0.3f;

    /// <summary>
    /// Seconds since the last alert. It only advances while the pointer is animating.
    /// </summary>
    internal float delayedTime = 0;
    internal float alertDelayTime = 1.0f;
    internal bool showAnim = false;

	// Use this for initialization
	void Start () {
        pointerPos = pointer.GetComponent<RectTransform>();
        SetSpeed(0);
	}
	
	// Update is called once per frame
	void Update () {
	    if (showAnim)
        {
            // A gap of 5 or less counts as arrived: the else branch snaps to the target and ends
            // the animation.
            if (Mathf.Abs(targetSpeed - mSpeed) > 5)
            {
                mSpeed += animVelocity * Time.deltaTime;
                // A long frame that steps past the target stops on it.
                if ((targetSpeed - mSpeed) * animVelocity < 0)
                {
                    mSpeed = targetSpeed;
                }
                // An alert sounds only while moving down below 30 or up above 170, and only after
                // alertDelayTime has passed since the last one; playing it restarts the cooldown.
                if ((animVelocity < 0) && (mSpeed < 30))
                {
                    if (delayedTime > alertDelayTime)
                    {
                        delayedTime = 0;
                        audioSource.PlayOneShot(slowAlert);
                    }
                }
                else if ((animVelocity > 0) && (mSpeed > 170))
                {
                    if (delayedTime > alertDelayTime)
                    {
                        delayedTime = 0;
                        audioSource.PlayOneShot(fastAlert);
                    }
                }
            }
            else
            {
                mSpeed = targetSpeed;
                showAnim = false;
            }
            delayedTime += Time.deltaTime;
        }
        show();
	}

    void show()
    {
        Vector2 pointerPosVec = pointerPos.anchoredPosition;
        // Both fields are ints, so the width is taken as a float: 385 / 200 gives 1.925.
        pointerPosVec.x = mSpeed * ((float)MAX_WIDTH / MAX_SPEED);
        pointerPos.anchoredPosition = pointerPosVec;
    }

    /// <summary>
    /// Sets current and target speed together, clamped to [0, MAX_SPEED]. If an animation is
    /// running, the next Update finds a gap of 0 and stops it.
    /// </summary>
    public void SetSpeed(float speed)
    {
        targetSpeed = mSpeed = speed;
        if (mSpeed < 0)
        {
            mSpeed = 0;
            targetSpeed = 0;
        }
        else if (mSpeed > MAX_SPEED)
        {
            mSpeed = MAX_SPEED;
            targetSpeed = MAX_SPEED;
        }
    }

    public void UpdateSpeed(float speed)
    {
        targetSpeed = speed;
        if (targetSpeed < 0)
        {
            targetSpeed = 0;
        }
        else if (targetSpeed > MAX_SPEED)
        {
            targetSpeed = MAX_SPEED;
        }
        // The sign gives the direction. A target equal to the current speed gives 0, and Update
        // ends the animation on its next frame.
        animVelocity = (targetSpeed - mSpeed) / 0.3f;
        showAnim = true;
    }
}
