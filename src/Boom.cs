using UnityEngine;

public class Boom : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Removes this explosion object. Nothing in this class calls it.
	/// </summary>
	public void autoDestroy(){
		GameObject.Destroy (gameObject);
	}
}
