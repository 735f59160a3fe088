/*
 * Moves via the inherited run and deletes itself once age reaches LifeTime (3 s by default). When
 * DestroyWithBoom is called, it spawns BoomPref at its own pose and deletes itself.
 */
using UnityEngine;

public class NormalBullet : Bullet
{
    public float LifeTime = 3;

    internal float age;

    void Start()
    {
        age = 0;
        run();
    }

    void Update()
    {
        if (age < LifeTime)
        {
            age += Time.deltaTime;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public override void DestroyWithBoom()
    {
        GameObject go = Instantiate(BoomPref);
        go.transform.position = gameObject.transform.position;
        go.transform.rotation = gameObject.transform.rotation;
        Destroy(gameObject);
    }

}
