/*
 * Spawns one coin every 0.1 s at this object's position, each aimed at LeftHand_Target, until a
 * count derived from the score is reached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinManager : MonoBehaviour {
    const int CoinValue = 5;

    public GameObject CoinPref;
	int createdCount = 0;
	int targetCount;

	[HideInInspector]
	public Vector3 RightHand_Target = new Vector3(-9, 4.5f, 0);
	[HideInInspector]
	public Vector3 LeftHand_Target = new Vector3(9, 4.5f, 0);
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	IEnumerator createCoin()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject coin = Instantiate(CoinPref);
		coin.transform.position = transform.position;
		coin.GetComponent<Coin>().setTarget(LeftHand_Target);
		createdCount++;
		if (createdCount < targetCount)
		{
			StartCoroutine(createCoin());
		}
	}

	public void showCoins(float score)
	{
		createdCount = 0;
		// One coin per five points, rounded up: a score of 23 gives 5. At score 0 one coin still
		// spawns, because the count is checked after each coin is made.
		targetCount = Mathf.CeilToInt(score / CoinValue);
		StartCoroutine(createCoin());
	}
}
