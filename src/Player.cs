/*
 * Controls the player's weapon. setBulletData picks the prefab and cooldown, Update advances the
 * gun timer, and doShoot fires by type once the cooldown has passed. Normal and shotgun shots run
 * as a timed burst. Missiles start with an animation whose onMissileReady callback spawns one
 * missile per mount. A laser is created once and kept in lastLaser until onLaserRelease, stopShoot
 * or hideLaser releases it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// player 代表了水枪
/// 子弹的动画以及设定
/// </summary>

[RequireComponent(typeof(Animator))]
public class Player : MonoBehaviour
{

    public Gun LazerGun;
    public Gun gun;

    public GameObject[] BulletPrefs;
    public GameObject[] missiles;
    public GameObject LaserPref;
    public AudioSource audioSource;
    public AudioClip AttackNormal;
    public AudioClip AttackShotGun;
    public AudioClip AttackMissile;
    public AudioClip AttackLaser;
    public AudioClip Hurt;

    internal string idleAnimName = "idle";
    internal string shootAnimName = "shoot";
    internal string hitAnimName = "hit";
    internal string missileLaunchAnimName = "missile_launch";
    internal string laserStartAnimName = "laser_start";
    internal string laserEndAnimName = "laser_end";

    internal Animator anim;

    internal BulletData playerBulletData;
    internal GameObject curBulletPref;

    internal int shotCount;

    /// <summary>
    /// Set for the laser currently on screen; laserShot blocks a second laser until onLaserRelease
    /// clears it.
    /// </summary>
    internal LaserBullet lastLaser;
    internal bool laserShot;

    void Start()
    {
        init();
    }

    private void init()
    {
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        gun.timeSinceLastShot += Time.deltaTime;
    }

    /// <summary>
    /// The first shot comes 0.05 s after doShoot, and further shots follow every 0.05 s until
    /// shotCount reaches playerBulletData.count. The count check follows the shot, so at least one
    /// shot is fired.
    /// </summary>
    private IEnumerator Shoots(Transform at)
    {
        //连发要求
        yield return new WaitForSeconds(0.05f);
        Shoot(at);
        shotCount++;
        if (shotCount < playerBulletData.count)
        {
            StartCoroutine(Shoots(at));
        }
    }

    private GameObject Shoot(Transform at)
    {
        GameObject bullet = null;
        if (playerBulletData.type == BulletType.NormalA)
        {
            PlayAudioOnce(AttackNormal);
            bullet = Instantiate(curBulletPref);
            bullet.transform.position = at.position;
            bullet.transform.rotation = at.rotation;
        }
        else if (playerBulletData.type == BulletType.ShotGun)
        {
            PlayAudioOnce(AttackShotGun);
            // Four pellets are fanned by ((i - 1) * 2 - 1) * 5 degrees around the gun's rotation:
            // -15, -5, 5 and 15.
            for (int i = 0; i < 4; i++)
            {
                bullet = Instantiate(curBulletPref);
                bullet.transform.position = at.position;
                bullet.transform.rotation = at.rotation * Quaternion.Euler(0, 0, ((i - 1) * 2 - 1) * 5);
            }
        }
        else//laser
        {
            // The laser sound is started on the AudioSource itself rather than as a one-shot, so
            // StopAudio can end it when the beam is released.
            PlayAudioLoop(AttackLaser);
            bullet = Instantiate(curBulletPref);
            bullet.transform.position = at.position;
            bullet.transform.rotation = at.rotation;
        }
        return bullet;
    }

    private bool CanShoot(Gun gun)
    {
        // With a delay of 0.5, doShoot resets the timer to 0, and the next shot is allowed once
        // Update has added up 0.5 s.
        return gun.timeSinceLastShot >= gun.minimumShotInterval;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        anim.Play(hitAnimName);
        collision.gameObject.GetComponent<Bullet>().DestroyWithBoom();

        PlayAudioOnce(Hurt);
    }

    private void PlayAudioOnce(AudioClip clip)
    {
        if (GameState.EFFECT)
        {
            audioSource.PlayOneShot(clip);
        }
    }

    private void PlayAudioLoop(AudioClip clip)
    {
        if (GameState.EFFECT)
        {
            audioSource.clip = clip;
            audioSource.Play();
        }
    }

    private void StopAudio()
    {
        audioSource.Stop();
    }

    public void setBulletData(BulletData data)
    {
        playerBulletData = data;
        gun.minimumShotInterval = playerBulletData.delay;
        // Unlisted types leave curBulletPref unchanged; the missile prefab set here is what
        // onMissileReady spawns.
        switch (playerBulletData.type)
        {
            case BulletType.NormalA:
                curBulletPref = BulletPrefs[0];
                break;
            case BulletType.ShotGun:
                curBulletPref = BulletPrefs[1];
                break;
            case BulletType.Missile:
                curBulletPref = BulletPrefs[2];
                break;
            case BulletType.Laser:
                curBulletPref = LaserPref;
                break;
        }
        shotCount = 0;
        gun.timeSinceLastShot = 0;
    }

    //导弹准备好
    public void onMissileReady()
    {
        // Each mount gets a missile matching its position, rotation and world scale.
        for (int i = 0; i < missiles.Length; i++)
        {
            PlayAudioOnce(AttackMissile);
            GameObject bullet = Instantiate(curBulletPref);
            bullet.transform.position = missiles[i].transform.position;
            bullet.transform.rotation = missiles[i].transform.rotation;
            bullet.transform.localScale = missiles[i].transform.lossyScale;
        }
        StopAudio();
    }

    //导弹爆炸
    public void onMissileBoom()
    {
        anim.Play(idleAnimName);
    }

    //激光喷射完成
    public void onLaserRelease()
    {
        anim.Play(laserEndAnimName);
        laserShot = false;
        // A laser that has already destroyed itself compares equal to null under Unity's object
        // equality, so it is skipped.
        if (lastLaser != null)
        {
            lastLaser.release();
        }
    }

    public void doShoot()
    {
        if (CanShoot(gun))
        {
            shotCount = 0;
            gun.timeSinceLastShot = 0;
            switch (playerBulletData.type)
            {
                case BulletType.NormalA:
                    anim.Play(shootAnimName);
                    StartCoroutine(Shoots(gun.GetComponent<Transform>()));
                    break;
                case BulletType.ShotGun:
                    anim.Play(shootAnimName);
                    StartCoroutine(Shoots(gun.GetComponent<Transform>()));
                    break;
                case BulletType.Missile:
                    anim.Play(missileLaunchAnimName);
                    break;
                case BulletType.Laser:
                    // The laser is gated by both the gun cooldown and laserShot; LazerGun only
                    // provides the muzzle transform.
                    if (!laserShot)
                    {
                        anim.Play(laserStartAnimName);
                        // The new laser stays READY after this; gunPos must be set before its
                        // startShoot runs.
                        lastLaser = Shoot(LazerGun.GetComponent<Transform>()).GetComponent<LaserBullet>();
                        laserShot = true;
                        lastLaser.doShoot();
                        lastLaser.gunPos = LazerGun.transform;
                    }
                    break;
            }
        }
    }

    public void hideLaser() {
        if (lastLaser != null) {
            onLaserRelease();
            StopAudio();
            Debug.Log("222222222222222");
        }
    
    }

    public void stopShoot()
    {
        // Normal, shotgun and missile shots end on their own, so only the laser is stopped here.
        if (playerBulletData.type == BulletType.Laser)
        {
            StopAudio();
            onLaserRelease();
        }
    }
}
