/*
 * Drives a laser beam made of head, fill and trail children. After startShoot the body advances
 * until it is hit while the trail stays pinned to gunPos. After release the trail catches up, and
 * the beam destroys itself and its boom. Monster's trigger callbacks show and hide the boom on
 * contact.
 */
using UnityEngine;

/// <summary>
/// 激光子弹，做成了独立脚本，与激光枪分离。
/// 脚本不会绑定到激光枪上，通过Player发射。
/// </summary>


public class LaserBullet : Bullet
{

    public GameObject head;
    public GameObject fill;
    public GameObject trail;
    [HideInInspector]
    public Transform gunPos;

    internal const int READY = 0;
    internal const int START = 1;
    internal const int END = 2;

    /// <summary>
    /// Starts at READY (0), so Update does nothing until startShoot. gunPos must be set before
    /// then, because START reads it every frame.
    /// </summary>
    internal int state;
    internal GameObject boom;
    /// <summary>
    /// Once set, the body stops moving for the rest of the beam's life; nothing clears it.
    /// </summary>
    internal bool hitted;
    internal Vector3 hitPos = Vector3.zero;
    internal Vector3 boomDeltaPos = new Vector3(0.5f, 0, 0);
    internal float trailOrgPosX = -0.35f;
    internal string bounceAnim = "bounce";
    internal float size = 1.4f;

    private void Start()
    {
        reset();
        // The boom is created once per beam and hidden. OnHitStart moves it to the beam and shows
        // it, and LaserDestroy removes it.
        boom = Instantiate(BoomPref);
        boom.transform.position = gameObject.transform.position + boomDeltaPos;
        boom.transform.rotation = gameObject.transform.rotation;
        boom.SetActive(false);
    }

    private void Update()
    {
        if (state == READY)
        {
            return;
        }

        if (state == START)
        {
            Vector3 trail_pos = gunPos.position;
            trail_pos.y = trail.transform.position.y;
            trail.transform.position = trail_pos;
        }
        else if (state == END)
        {
            Vector3 trail_pos = trail.transform.localPosition;
            trail_pos.x += velocity * Time.deltaTime;
            // The trail moves right in local space; once it passes trailOrgPosX the beam has
            // shrunk away and is destroyed.
            if (trail_pos.x > trailOrgPosX)
            {
                LaserDestroy();
                return;
            }
            trail.transform.localPosition = trail_pos;
        }
        if (!hitted)
        {
            Vector3 pos = transform.position;
            pos.x += velocity * Time.deltaTime;
            GetComponent<Rigidbody2D>().MovePosition(pos);
        }
        Vector3 head_pos = head.transform.localPosition;
        Vector3 trail_pos2 = trail.transform.localPosition;
        // The fill is centred between head and trail and stretched to span them. For example, head
        // x 3 and trail x -0.35 give centre 1.325 and x scale (3.35 - 0.7) / 1.4 ≈ 1.89.
        fill.transform.localPosition = (head_pos + trail_pos2) / 2;
        float size_x = head_pos.x - trail_pos2.x;
        fill.transform.localScale = new Vector3((size_x - size / 2) / size, 1, 1);
    }

    private void reset()
    {
        head.SetActive(false);
        fill.SetActive(false);
        trail.SetActive(false);
    }
    private void LaserDestroy()
    {
        Destroy(boom);
        Destroy(gameObject);
    }
    public void doShoot()
    {
        GetComponent<Animator>().Play(bounceAnim);
    }

    public void startShoot()
    {
        state = START;
        head.SetActive(true);
        fill.SetActive(true);
        trail.SetActive(true);
    }

    public void release()
    {
        state = END;
    }

    public void OnHitStart()
    {
        hitted = true;
        boom.transform.position = gameObject.transform.position + boomDeltaPos;
        boom.transform.rotation = gameObject.transform.rotation;
        boom.SetActive(true);
    }

    public void OnHitting()
    {

    }

    public void OnHitEnd()
    {
        boom.SetActive(false);
    }
    public override void DestroyWithBoom()
    {
        hitted = true;
    }
}
