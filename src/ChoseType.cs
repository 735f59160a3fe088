/*
 * Locks the screen to landscape and, as soon as Start runs, loads the scene whose build index
 * InteractiveManager.instance.CloseWaitView returns; ChoseScene loads a scene from a numeric
 * string instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChoseType : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
       
    }
    void Start () {
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        Chose();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ChoseScene(string sceneNum)
    {
        // int.Parse throws on text that is not a whole number, and then no scene loads.
        int sceneIndex = int.Parse(sceneNum);
        Debug.Log("场景"+sceneIndex);
        SceneManager.LoadScene(sceneIndex);
        
    }

    public void Chose()
    {

        int sceneIndex = InteractiveManager.instance.CloseWaitView();
        Debug.Log("场景" + sceneIndex);
        SceneManager.LoadScene(sceneIndex);

    }
}
