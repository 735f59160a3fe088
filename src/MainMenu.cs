/*
 * Drives the main menu. Awake sets the sound toggles from the static GameState flags, and the
 * sound buttons write both flags together. The two start buttons set Global.isThreeMin before
 * loading the Game scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
	internal const string GameSceneName = "Game";

	public Toggle Sound_on;
	public Toggle Sound_off;

	public GameObject loadingBar;

	public GameObject Wnd_Quit;

	internal bool isQuit = false;
	internal bool isLoading = false;

	#region Unity Method
	private void Awake()
	{
		loadingBar.SetActive(false);

		if (GameState.MUSIC) {
			Sound_on.isOn = true;
			Sound_off.isOn = false;
		} else {
			Sound_on.isOn = false;
			Sound_off.isOn = true;
		}
	}

	private void Start()
	{
	}

    private void Update()
    {
        // Escape toggles the quit window and is ignored once loading has begun.
        if (Input.GetKeyDown(KeyCode.Escape) == true && isLoading == false)
        {
			if(isQuit == false)
            {
                OnPause();
            }else
            {
                OnResume();
            }

        }
    }
    #endregion

    public void OnPause()
    {
		Wnd_Quit.SetActive(true);
		isQuit = true;
        
    }

    public void OnResume()
    {
		Wnd_Quit.SetActive(false);
		isQuit = false;
    }
    #region Private Methods
    private IEnumerator LoadGameScene()
	{
		yield return Application.LoadLevelAsync(GameSceneName);
	}
	#endregion

	#region PUBLIC INTERFACE
	public void OnSoundOn()
	{
		GameState.MUSIC = true;
		GameState.EFFECT = true;
	}
	public void OnSoundOff()
	{
		GameState.MUSIC = false;
		GameState.EFFECT = false;
	}
	public void OnSearch()
	{
	}
	/// <summary>
	/// OnStart clears the mode flag and OnStart1 sets it; GameManager turns the flag into "2" or
	/// "3" when its tutorial closes.
	/// </summary>
	public void OnStart()
	{
        Global.isThreeMin = false;
        loadingBar.SetActive(true);
		StartCoroutine(LoadGameScene());

		isLoading = true;
	}

    public void OnStart1()
    {

        Global.isThreeMin = true;
        
        loadingBar.SetActive(true);
		StartCoroutine (LoadGameScene());

        isLoading = true;
    }

    public void OnQuit()
    {
        // Quitting from the menu reports end type 0 to the app.
        InteractiveManager.instance.OnQuitGame(0);
    }

	#endregion
}
