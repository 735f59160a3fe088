/*
 * Flies a missile toward a fixed target point and steers its Rigidbody2D by pushing the head
 * vertically. On arrival it explodes by spawning BoomPref and destroying its parent object.
 */
using UnityEngine;

/// <summary>
/// 导弹
/// </summary>
public class MissileBullet : Bullet
{
    public Animator anim;
    public Transform head;
    public GameObject parent;
    [HideInInspector]
    internal bool isLaunch;
    internal Vector3 target = new Vector3(5.5f, 1.5f, 0);

    public float rotateForce = 5;

    private void Start()
    {
        Vector3 pos = transform.position;
        // Copying the current z keeps the direction vector in the x-y plane.
        target.z = pos.z;
        OnLaunch();
    }

    private void Update()
    {
        if (isLaunch)
        {
            if(Vector2.Distance(target, transform.position) < 0.3f)
            {
                DestroyWithBoom();
            }

            // Position moves along the unit direction at velocity. The force has its x zeroed, so
            // it only pushes the head up or down to turn the body.
            Vector2 force = (target - transform.position).normalized;
            Vector3 pos = transform.localPosition;
            pos.x += force.x * velocity * Time.deltaTime;
            pos.y += force.y * velocity * Time.deltaTime;
            transform.localPosition = pos;
            force.x = 0;
            GetComponent<Rigidbody2D>().AddForceAtPosition(force * rotateForce, head.position);
        }
    }

    /// <summary>
    /// 发射动画结束
    /// </summary>
    public void OnLaunch()
    {
        isLaunch = true;
        anim.Play("run");
    }

    public override void DestroyWithBoom()
    {
        GameObject go = Instantiate(BoomPref);
        Vector3 pos = gameObject.transform.position;
        // The boom is placed one unit lower in z than the missile.
        pos.z -= 1;
        go.transform.position = pos;
        go.transform.rotation = gameObject.transform.rotation;

        isLaunch = false;
        Destroy(parent);
    }
}
