using UnityEngine;
using System.Collections;

public class LoadScene : MonoBehaviour
{
	internal const string GameSceneName = "Game";

	private void Start()
	{
		StartCoroutine(LoadGameScene());
	}

	/// <summary>
	/// Loads the game scene asynchronously in the background.
	/// </summary>
	private IEnumerator LoadGameScene()
	{
		// The one-second wait keeps the loading screen visible before the game scene starts
		// loading.
		yield return new WaitForSeconds(1f);
		yield return Application.LoadLevelAsync(GameSceneName);
	}
}
