using UnityEngine;

public abstract class Bullet : MonoBehaviour {

	public GameObject BoomPref;
	public float velocity = 500;
	// Use this for initialization
	void Start () {
		run();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// A single push along the bullet's own up axis. The object must carry a Rigidbody2D.
	/// </summary>
	protected void run(){
		GetComponent<Rigidbody2D>().AddRelativeForce(new Vector2(0, velocity));
	}


	/// <summary>
	/// Each subclass decides how the bullet is removed together with its explosion.
	/// </summary>
	public abstract void DestroyWithBoom();
}
