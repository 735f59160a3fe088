/*
 * Runs an enemy that fires a burst of bullets chosen by setBulletData, then slides right to
 * OriginPosX and reports to GameManager. Laser triggers and bullet collisions play the hit
 * animation and refresh the health bar unless the monster is dead. Death plays the death
 * animation, after which DeathAnimFinished returns the monster to its stored start position and
 * notifies GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 怪物
/// </summary>

public class Monster : MonoBehaviour
{
    internal const int STATE_READY = 0;
    internal const int STATE_PLAYING = 1;
    internal const int STATE_DEAD = 2;
    internal const int STATE_DISAPPEAR = 3;


    public Gun gun;

    public GameObject[] BulletPrefs;
    public AudioSource audioSource;
    public AudioClip Attack;
    public AudioClip Hurt;
    public AudioClip Dead;

    internal Animator anim;

    /// <summary>
    /// Static, so every Monster shares one start position; setPosition writes it and initState
    /// restores it.
    /// </summary>
    static Vector3 orgPosition = Vector3.zero;
    internal static float OriginPosX = 15;
    internal static float disappearVelocity = 25;

    internal int state;
    internal int shotCount;
    internal BulletData bulletData;
    internal GameObject curBulletPref;

    internal string hitAnimName = "hit";
    internal string attackAnimName = "attack";
    internal string deathAnimName = "death";

    void Start()
    {
        anim = GetComponent<Animator>();
        attackAnimName = "attack";
    }

    void Update()
    {
        // Moves right at 25 units per second and stops at OriginPosX. From x 0 that takes 0.6 s,
        // after which the monster is READY again.
        if (state == STATE_DISAPPEAR)
        {
            Vector3 position = transform.localPosition;
            position.x += disappearVelocity * Time.deltaTime;
            if (position.x >= OriginPosX)
            {
                position.x = OriginPosX;
                state = STATE_READY;
                GameManager.instance.onMonsterDisappear();
            }
            transform.localPosition = position;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // A dead monster still forwards hits to the projectile but skips the hit animation and
        // health display.
        if (state != STATE_DEAD)
        {
            anim.Play(hitAnimName);
            GameManager.instance.MonsterHealth.ShowPercent(GameManager.instance.currentHPPercent);
        }
        // Trigger contacts are treated as lasers, so the other object is expected to carry a
        // LaserBullet.
        other.gameObject.GetComponent<LaserBullet>().OnHitStart();
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (state != STATE_DEAD)
        {
            anim.Play(hitAnimName);
            GameManager.instance.MonsterHealth.ShowPercent(GameManager.instance.currentHPPercent);
        }
        other.gameObject.GetComponent<LaserBullet>().OnHitting();
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (state != STATE_DEAD)
        {
            anim.Play(hitAnimName);
            GameManager.instance.MonsterHealth.ShowPercent(GameManager.instance.currentHPPercent);
        }
        other.gameObject.GetComponent<LaserBullet>().OnHitEnd();
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (state != STATE_DEAD)
        {
            anim.Play(hitAnimName);
            GameManager.instance.MonsterHealth.ShowPercent(GameManager.instance.currentHPPercent);
        }
        // Solid collisions are treated as bullets, which explode or stop through their own
        // DestroyWithBoom.
        collision.gameObject.GetComponent<Bullet>().DestroyWithBoom();
    }

    private void initState()
    {
        transform.localPosition = orgPosition;
        state = STATE_PLAYING;
    }

    /// <summary>
    /// Each shot waits 0.05 s, then chains a new coroutine until shotCount reaches
    /// bulletData.count. With count 3, shots land at 0.05, 0.10 and 0.15 s, and then the monster
    /// starts disappearing. The check follows the shot, so a count of 0 or 1 still fires once.
    /// </summary>
    private IEnumerator Shoots(Transform at)
    {
        //连发要求
        yield return new WaitForSeconds(0.05f);
        anim.Play(attackAnimName);
        Shoot(at);
        shotCount++;
        if (shotCount < bulletData.count)
        {
            StartCoroutine(Shoots(at));
        }
        else
        {
            doDissapear();
        }
    }

    private GameObject Shoot(Transform at)
    {
        GameObject bullet = Instantiate(curBulletPref);
        bullet.transform.position = at.position;
        bullet.transform.rotation = at.rotation;
        PlayAudioOnce(Attack);
        return bullet;
    }

    private void PlayAudioOnce(AudioClip clip)
    {
        if (GameState.EFFECT)
        {
            audioSource.PlayOneShot(clip);
        }
    }
   
    public void setBulletData(BulletData data)
    {
        bulletData = data;
        gun.minimumShotInterval = bulletData.delay;
        // Only the three monster bullet types pick a prefab; any other type keeps the previous
        // curBulletPref.
        switch (bulletData.type)
        {
            case BulletType.NormalB:
                curBulletPref = BulletPrefs[0];
                break;
            case BulletType.NormalC:
                curBulletPref = BulletPrefs[1];
                break;
            case BulletType.NormalD:
                curBulletPref = BulletPrefs[2];
                break;
        }
        shotCount = 0;
        gun.timeSinceLastShot = 0;
    }

    /// <summary>
    /// Resets the counters so a new burst fires the full count.
    /// </summary>
    public void doShoot()
    {
        shotCount = 0;
        gun.timeSinceLastShot = 0;
        StartCoroutine(Shoots(gun.GetComponent<Transform>()));
    }

    //消失
    public void doDissapear()
    {
        state = STATE_DISAPPEAR;
    }

    public void setPosition(Vector3 pos)
    {
        transform.localPosition = orgPosition = pos;
    }

    //死亡，播放死亡动画
    public void Death()
    {
        state = STATE_DEAD;
        anim.Play(deathAnimName);
        PlayAudioOnce(Dead);
    }

    //播放死亡动画结束
    public void DeathAnimFinished()
    {
        initState();
        GameManager.instance.onMonsterDead();
    }
}
