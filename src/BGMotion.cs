/*
 * Scrolls a parallax background made of paired sprites and fades it between day and night. Update
 * moves each pair left at a speed chosen by its layer and wraps any sprite that leaves view,
 * unless OnPause has set the paused flag. setSceneType starts a coroutine that fades the night
 * mask, clouds and stars in 0.1 s steps, rescheduling itself until the target alpha is reached.
 * Start can swap in an alternate sprite set before init puts the scene in its day state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class BGMotion : MonoBehaviour {

	public GameObject Flyji;
	public GameObject BGAway;
    public GameObject Cloud1;
    public GameObject Cloud2;
    public GameObject Star1;
    public GameObject Star2;
    public GameObject Near1;
    public GameObject Near2;
    public GameObject Road1;
    public GameObject Road2;
    
    public SpriteRenderer LightMask;
    public float FarSpeed = 0.5f;
    public float NearSpeed = 1f;
    public float RoadSpeed = 2f;
    public float SpriteWidth = 30f;
    float NightLightAlpha = 0.6f;
    float LightAlphaVelocity = 0.06f;
    float FarAlphaVelocity = 0.1f;

    
    
    SceneType state;
    bool paused = false;

    void Start ()
    {
        // The alternate sprites are applied only when the current local time is at or before the
        // cutoff moment set below.
        DateTime sttt = System.DateTime.Now;
        DateTime endtt = new DateTime(2017, 6, 8, 0, 0, 0, 0);
        int result = DateTime.Compare(sttt, endtt);
        if (result <= 0)
        {
            changImage();
        }
        init();
    }

	void changImage(){
		// Resources.Load returns null for a path it cannot find, which would leave the matching
		// renderers without a sprite.
		Sprite BGCloud = Resources.Load<Sprite> ("Image/BG/NewBG/BG_Cloud");
		Sprite FlyjiSprite = Resources.Load<Sprite> ("Image/BG/NewBG/flyji");
		Sprite BGAwaySprite = Resources.Load<Sprite> ("Image/BG/NewBG/BG_Away");
		Sprite BGNear = Resources.Load<Sprite> ("Image/BG/NewBG/BG_Middle");
		Sprite BGRoad = Resources.Load<Sprite> ("Image/BG/NewBG/BG_Road");

		Flyji.GetComponent<SpriteRenderer>().sprite = FlyjiSprite;
		Cloud1.GetComponent<SpriteRenderer>().sprite = BGCloud;
		Cloud2.GetComponent<SpriteRenderer>().sprite = BGCloud;
		Road1.GetComponent<SpriteRenderer>().sprite = BGRoad;
		Road2.GetComponent<SpriteRenderer>().sprite = BGRoad;
		Near1.GetComponent<SpriteRenderer>().sprite = BGNear;
		Near2.GetComponent<SpriteRenderer>().sprite = BGNear;
		BGAway.GetComponent<SpriteRenderer> ().sprite = BGAwaySprite;
	}
	
	/// <summary>
	/// Sets the day look: night mask and stars fully transparent, clouds fully opaque; each colour
	/// is read, edited and written back because Color is a struct.
	/// </summary>
	void init ()
    {
        //关闭黑夜面板
        var prevColor = LightMask.color;
        prevColor.a = 0;
        LightMask.color = prevColor;

        //云朵
        prevColor = Cloud1.GetComponent<SpriteRenderer>().color;
        prevColor.a = 1;
        Cloud1.GetComponent<SpriteRenderer>().color = prevColor;

        prevColor = Cloud2.GetComponent<SpriteRenderer>().color;
        prevColor.a = 1;
        Cloud2.GetComponent<SpriteRenderer>().color = prevColor;

        //星星
        prevColor = Star1.GetComponent<SpriteRenderer>().color;
        prevColor.a = 0;
        Star1.GetComponent<SpriteRenderer>().color = prevColor;

        prevColor = Star2.GetComponent<SpriteRenderer>().color;
        prevColor.a = 0;
        Star2.GetComponent<SpriteRenderer>().color = prevColor;
        

    }

    void Update()
    {
        // While paused no layer moves, but a running light fade keeps going because it runs in its
        // own coroutine.
        if (paused)
        {
            return;
        }
        // Clouds and stars share the Far speed, so they keep the same offset whichever of them is
        // visible.
        ApplyBGMotion(Cloud1, BGType.Far, Time.deltaTime);
        ApplyBGMotion(Cloud2, BGType.Far, Time.deltaTime);
        ApplyBGMotion(Star1, BGType.Far, Time.deltaTime);
        ApplyBGMotion(Star2, BGType.Far, Time.deltaTime);
        ApplyBGMotion(Near1, BGType.Near, Time.deltaTime);
        ApplyBGMotion(Near2, BGType.Near, Time.deltaTime);
        ApplyBGMotion(Road1, BGType.Road, Time.deltaTime);
        ApplyBGMotion(Road2, BGType.Road, Time.deltaTime);
    }

    /// <summary>
    /// Moves target left by the layer speed times dt and, once it passes -SpriteWidth, jumps it 2 *
    /// SpriteWidth to the right so the two sprites of a pair leapfrog. Example with RoadSpeed 2 and
    /// width 30: a road at x = -29.98 moving 0.04 reaches -30.02 and is set to 29.98. A pair stays
    /// seamless only if its sprites start SpriteWidth apart.
    /// </summary>
    void ApplyBGMotion(GameObject target, BGType type, float dt)
    {
        float speed = FarSpeed;
        switch (type)
        {
            case BGType.Far:
                speed = FarSpeed;
                break;
            case BGType.Near:
                speed = NearSpeed;
                break;
            case BGType.Road:
                speed = RoadSpeed;
                break;
        }
        Vector3 localPos = target.transform.localPosition;
        localPos.x -= speed * dt;
        target.transform.localPosition = localPos;
        if (localPos.x < -SpriteWidth)
        {
          
            Vector3 nowPos = target.transform.localPosition;
            nowPos.x += SpriteWidth * 2;
            target.transform.localPosition = nowPos;
        }
    }

    /// <summary>
    /// Each run waits 0.1 s, moves every alpha one step toward the target state and, if not there
    /// yet, starts a fresh copy of itself, so a full fade is a chain of coroutines rather than a
    /// loop.
    /// </summary>
    IEnumerator changeSceneLight(bool isDay)
    {
        yield return new WaitForSeconds(0.1f);
        Color lightMaskColor = LightMask.color;
        Color cloudColor1 = Cloud1.GetComponent<SpriteRenderer>().color;
        Color cloudColor2 = Cloud2.GetComponent<SpriteRenderer>().color;
        Color starColor1 = Star1.GetComponent<SpriteRenderer>().color;
        Color starColor2 = Star2.GetComponent<SpriteRenderer>().color;

        if (isDay)
        {
            // Day: the mask drops 0.06 per step while clouds and stars change by 0.1; from the
            // night alpha 0.6 that takes roughly ten steps before the mask goes below zero and
            // every value snaps to its day end.
            lightMaskColor.a -= LightAlphaVelocity;
            cloudColor1.a += FarAlphaVelocity;
            cloudColor2.a += FarAlphaVelocity;
            starColor1.a -= FarAlphaVelocity;
            starColor2.a -= FarAlphaVelocity;
            if (lightMaskColor.a < 0)
            {
                lightMaskColor.a = 0;
                cloudColor1.a = 1;
                cloudColor2.a = 1;
                starColor1.a = 0;
                starColor2.a = 0;
            }
            else
            {
                StartCoroutine(changeSceneLight(isDay));
            }
        }
        else
        {
            // Night: the mask only climbs to NightLightAlpha (0.6), so the scene stays visible;
            // reaching it snaps clouds to 0 and stars to 1.
            lightMaskColor.a += LightAlphaVelocity;
            cloudColor1.a -= FarAlphaVelocity;
            cloudColor2.a -= FarAlphaVelocity;
            starColor1.a += FarAlphaVelocity;
            starColor2.a += FarAlphaVelocity;
            if (lightMaskColor.a >= NightLightAlpha)
            {
                lightMaskColor.a = NightLightAlpha;
                cloudColor1.a = 0;
                cloudColor2.a = 0;
                starColor1.a = 1;
                starColor2.a = 1;
            }
            else
            {
                StartCoroutine(changeSceneLight(isDay));
            }
        }
        // Both branches write back here, including the snapped final values.
        LightMask.color = lightMaskColor;
        Cloud1.GetComponent<SpriteRenderer>().color = cloudColor1;
        Cloud2.GetComponent<SpriteRenderer>().color = cloudColor2;
        Star1.GetComponent<SpriteRenderer>().color = starColor1;
        Star2.GetComponent<SpriteRenderer>().color = starColor2;
    }
    /// <summary>
    /// Each call starts an independent fade chain; two chains running at once would each apply
    /// their step every 0.1 s.
    /// </summary>
    public void setSceneType(bool isDay)
    {
        StartCoroutine(changeSceneLight(isDay));
    }

    /// <summary>
    /// OnPause and OnResume only gate the scrolling in Update.
    /// </summary>
    public void OnPause()
    {
        paused = true;
    }

    public void OnResume()
    {
        paused = false;
    }


    enum BGType
    {
        Far,
        Near,
        Road
    }
}
