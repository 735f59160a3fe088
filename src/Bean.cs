/*
 * Animates a UI bean that pops up from its anchor, falls under gravity, pauses, then flies to a
 * shared target and hides itself. Play resets and activates it, Update runs the three states in
 * order, and onFinish deactivates it so Play can reuse the same object.
 */
using UnityEngine;

public class Bean : MonoBehaviour {

    public static float MaxDeltaVelocityX = 300f;
    public static float MaxDeltaVelocityY = 50f;
    public static float MinVelocityY = 1000f;
    public static float AnimTime = 1.2f;
    public static float DelayTime = 0.2f;
    /// <summary>
    /// target is static, so setTarget on any Bean changes where every Bean flies.
    /// </summary>
    public static Vector3 target = new Vector3(0f, 200f, 0f);
    const int STATE_ANIM = 0;
    const int STATE_DELAY = 1;
    const int STATE_GOTOSCORE = 2;


    

    const float Gravity = 2000f;
    int state;
    bool animStarted;
    float velocityX;
    float velocityY;
    float curAnimTime;
    float curDelay;
    float disappearSpeed = 3000f;

    

    // Use this for initialization
    void Start () {
        // Hidden until Play activates it; a bean that Play started before Start stays shown.
        if (!animStarted)
        {
            gameObject.SetActive(false);
        }
    }

    void init()
    {
        GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        state = STATE_ANIM;
        curAnimTime = 0;
        curDelay = 0;
        gameObject.SetActive(true);
        // Horizontal speed lies in [-300, 300] and vertical in [950, 1050]; with Gravity 2000 a
        // launch at 1000 peaks after 0.5 s about 250 units up.
        velocityX = (Random.value - 0.5f) * 2f * MaxDeltaVelocityX;
        velocityY = MinVelocityY + (Random.value - 0.5f) * 2f * MaxDeltaVelocityY;
        animStarted = true;
    }
	
	// Update is called once per frame
	void Update () {
        if (animStarted)
        {
            Vector2 pos = GetComponent<RectTransform>().anchoredPosition;

            if (state == STATE_ANIM)
            {
                // Velocity is updated before position, and the time check follows the move, so the
                // flight lasts until curAnimTime first reaches AnimTime (1.2 s).
                velocityY -= Gravity * Time.deltaTime;
                pos.x += velocityX * Time.deltaTime;
                pos.y += velocityY * Time.deltaTime;
                GetComponent<RectTransform>().anchoredPosition = pos;
                if (curAnimTime >= AnimTime)
                {
                    state = STATE_DELAY;
                }
                else
                {
                    curAnimTime += Time.deltaTime;
                }
            }
            else if (state == STATE_DELAY)
            {
                if (curDelay >= DelayTime)
                {
                    state = STATE_GOTOSCORE;
                }
                else
                {
                    curDelay += Time.deltaTime;
                }
            }
            else
            {
                float speed = disappearSpeed * Time.deltaTime;
                GetComponent<RectTransform>().anchoredPosition = Vector3.MoveTowards(pos, target, speed);
                // The bean finishes once within 10 units of target instead of waiting for an exact
                // landing.
                if (Vector2.Distance(GetComponent<RectTransform>().anchoredPosition, target) < 10)
                {
                    onFinish();
                }
            }
        }
	}

    void onFinish()
    {
        gameObject.SetActive(false);
        animStarted = false;
    }

    public void Play()
    {
        init();
    }

    public void setTarget(Vector3 pos){
        target = pos;
    }
}
