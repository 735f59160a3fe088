/*
 * World-space version of the bean effect: a coin launched at Start arcs under gravity, waits
 * briefly, then moves to a static target and destroys itself there.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

	public static float MaxDeltaVelocityX = 1.5f;
	public static float MaxDeltaVelocityY = 0.5f;
	public static float MinVelocityY = 10;
	public static float AnimTime = 1;
	public static float DelayTime = 0.2f;
	/// <summary>
	/// Shared by all coins; setTarget on one changes it for every coin, including ones already
	/// flying.
	/// </summary>
	public static Vector3 target = new Vector3(9f, 4.5f, 0);
	const int STATE_ANIM = 0;
	const int STATE_DELAY = 1;
	const int STATE_GOTOSCORE = 2;
	const float Gravity = 20;
	int state;
	float velocityX;
	float velocityY;
	float curAnimTime;
	float curDelay;
	float disappearSpeed = 30;


	void Start () {
		init();
	}

	void init()
	{
		state = STATE_ANIM;
		curAnimTime = 0;
		curDelay = 0;
		// Horizontal speed falls in [-1.5, 1.5] and vertical in [9.5, 10.5] units per second.
		velocityX = (Random.value - 0.5f) * 2f * MaxDeltaVelocityX;
		velocityY = MinVelocityY + (Random.value - 0.5f) * 2f * MaxDeltaVelocityY;
	}

	// Update is called once per frame
	void Update () {
		Vector2 pos = transform.position;
		if (state == STATE_ANIM)
		{
			velocityY -= Gravity * Time.deltaTime;
			pos.x += velocityX * Time.deltaTime;
			pos.y += velocityY * Time.deltaTime;
			transform.position = pos;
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
			transform.position = Vector3.MoveTowards(pos, target, speed);
			// MoveTowards returns target itself once within one step, which this exact Equals test
			// relies on.
			if (transform.position.Equals(target))
			{
				onFinish();
			}
		}
	}

	void onFinish()
	{
		Destroy(gameObject);
	}

	public void setTarget(Vector3 pos){
		target = pos;
	}	
}
