/*
 * Holds shooting flags, an offset and shot-timing values as public fields, with no behaviour.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Gun : MonoBehaviour {

	public bool shooting;
	public Vector2 offsetFromParent;
	public float timeSinceLastShot;
	public float minimumShotInterval = 0.3f;
	public bool isTriggering;
}
