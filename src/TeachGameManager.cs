/*
 * Runs a teaching round: a demo of the brushing motion, a "go" countdown, a timed turn in which
 * input drives the tool's animation, and a result screen. FloatingbrushLeft starts a timed
 * coroutine (hint at 15 s, demo at 23 s, countdown at 29 s), and jumpBefor can skip it. The once
 * flag lets only the first countdown start the turn. During the turn, FixedUpdate counts endtime
 * down and empties a fill image. At zero it calls TimeUp, which shows the text returned by
 * InteractiveManager. The static instance lets toolMovePos read and clear ischose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class TeachGameManager : MonoBehaviour {
    public toolMovePos toolsMoPo;
    private bool _BoolIsDisplayGo = false;
    private string _StringDisplayNumber = string.Empty;
    public GameObject keepOut;
    public GameObject ResultView;
    public GameObject ExitGameView;
    public GameObject tishi;
    public Texture TextGo;
    public GameObject tools;
    public Text aaaaatest;
    public Text bbbbbbtest;
    public Image movetomove;
    public Text endtimes;
    public Text Lable;
    public Text endLable;
    private int endtime = 10;
    private string endShow = string.Empty;
    private bool isbegin = false;
    public bool ischose = true;
    private bool isjump = false;
    private bool isTimeup = false;
    public GameObject JumpButton;
    public List<Quaternion> roats = new List<Quaternion>();
    public List<Vector3> points = new List<Vector3>();
    private Quaternion toolsNewRotation = Quaternion.Euler(0, 0, 0);
    private float secondTimer = 0;
    private bool once = false;
    /// <summary>
    /// Set by the first manager to run Start; a later one leaves it pointing at the first.
    /// </summary>
    public static TeachGameManager instance = null;
    // Use this for initialization
    void Start() {
        if (instance == null)
        {
            instance = this;
        }
        // The screen stays on during the demo and the turn.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        addPositions();
        // addPositions appends, so index 0 is its first pose only when the lists start empty.
        tools.transform.localPosition = points[0];
        tools.transform.localRotation = roats[0];
        startthis();
    }
    public void startthis() {
        // isTimeup being true makes playAnim stop the tool instead of animating it, until a
        // countdown clears it.
        isTimeup = true;
        keepOut.SetActive(false);
        Lable.text = string.Empty;
        endtimes.text = string.Empty;
        ResultView.SetActive(false);
        endShow = string.Empty;
        tishi.SetActive(false);
        ExitGameView.SetActive(false);
        JumpButton.SetActive(false);
        // Clearing once and isjump lets the timeline and DisplayGameStartCountDown run again on replay.
        once = false;
        isjump = false;
    }
    void OnGUI()
    {
        // Draws the go texture at 60% size, centred on the screen.
        if (_BoolIsDisplayGo && _StringDisplayNumber == "go")
        {
            GUI.DrawTexture(new Rect((Screen.width / 2) - (TextGo.width * 0.6f / 2), (Screen.height / 2) - (TextGo.height * 0.6f / 2), TextGo.width * 0.6f, TextGo.height * 0.6f), TextGo);
        }
    }
    /// <summary>
    /// Each fixed step takes 0.002 off the fill image and adds the step time to secondTimer. Each
    /// time secondTimer passes 0.982, endtime drops by one.
    /// </summary>
    void FixedUpdate() {
        if (isbegin)
        {
            endtimes.text = endtime.ToString() + "s";
            secondTimer += Time.deltaTime;
            movetomove.fillAmount -= 0.002f;
            if (secondTimer >= 0.982f)
            {
                endtimes.text = endtime.ToString() + "s";
                endtime--;
                secondTimer = 0;
            }
           
            // TimeUp runs before the counter and fill are reset to 10 and 1, ready for the next
            // turn. TimeUp also hides keepOut again.
            if (endtime == 0)
            {
                keepOut.SetActive(true);
                endtimes.text = "时间到！";
                TimeUp();
                isbegin = false;
                endtime = 10;
                movetomove.fillAmount = 1;
            }
        }
    }
    public void TimeUp()
    {
        isTimeup = true;
        endLable.text = string.Empty;
        keepOut.SetActive(false);
        ResultView.SetActive(true);
        endShow = InteractiveManager.instance.endTeachBrush();
        Debug.Log(endShow);
        endLable.text = endShow.ToString();
    }
    /// <summary>
    /// Puts the tool back in pose 0, shows the skip button and starts the timed coroutine.
    /// </summary>
    public void FloatingbrushLeft() {
        keepOut.SetActive(true);
        tools.transform.localPosition = points[0];
        tools.transform.localRotation = roats[0];
        ischose = true;
        StartCoroutine(startThis());
        JumpButton.SetActive(true);
    }
    IEnumerator startThis() {
       
        AudioController.Instance.SoundPlay("PAPfloat", 1f);
        AudioController.Instance.BGMPlay("bg", 0.2f);
        yield return new WaitForSeconds(15f);
        // Each step checks isjump, so a skip cancels every later step, although the remaining
        // waits still run.
        if (!isjump)
        {
            tishi.SetActive(true);
        }
        yield return new WaitForSeconds(8F);
        if (!isjump)
        {
            aaaaatest.text = "触发示范动作";
            toolsMoPo.FloatingbrushL();
            Lable.text = "示范动作";
        }
        yield return new WaitForSeconds(6f);
        if (!isjump)
        {
            StartCoroutine(DisplayGameStartCountDown());
        }
    }

    /// <summary>
    /// Skip: stops the demo sound, shows the hint and goes straight to the countdown. once keeps
    /// the later coroutine step from starting a second countdown.
    /// </summary>
    public void jumpBefor() {
        bbbbbbtest.text = "跳过";
        Debug.Log("1111111");
        isjump = true;
        AudioController.Instance.SoundStop("PAPfloat");
        tishi.SetActive(true);
        ischose = true;
        StartCoroutine(DisplayGameStartCountDown());
        JumpButton.SetActive(false);
    }
    IEnumerator DisplayGameStartCountDown()
    {
        if (!once)
        {
            once = true;
            JumpButton.SetActive(false);
            _BoolIsDisplayGo = true;
            AudioController.Instance.SoundPlay("readyGo", 1f);
            _StringDisplayNumber = "go";
            // The go image shows for 1.5 s, then after a 0.5 s pause teachS is called and the turn
            // begins.
            yield return new WaitForSeconds(1.5f);
            _BoolIsDisplayGo = false;
            yield return new WaitForSeconds(0.5f);
            InteractiveManager.instance.teachS();
            Lable.text = "您来刷吧";
            isbegin = true;
            isTimeup = false;
        }
    }
    /// <summary>
    /// Only during the turn is the string parsed as an animation id; int.Parse throws
    /// FormatException on text that is not a number. At other times any call returns the tool to
    /// rest.
    /// </summary>
    public void playAnim(string typeString) {
        if (isbegin && !isTimeup)
        {
            Debug.Log("转");
            int id = int.Parse(typeString);
            toolsMoPo.playAnim(id);

        }
        else
        {
            toolsMoPo.PAPstop();
        }
    }
    public void addPositions() {
        points.Add(new Vector3(-0.123f, 0.011f, 0.096f));
        roats.Add(Quaternion.Euler(38.65736f, 182.2964f, 89.59511f));
        points.Add(new Vector3(0.1097f, 0.007f, 0.0926f));
        roats.Add(Quaternion.Euler(38.7154f, 179.5034f, 270.5646f));
        points.Add(new Vector3(2.34f, -0.8f, 3.27f));
        roats.Add(Quaternion.Euler(0, 23, 0));
    }
    /// <summary>
    /// Toggles the exit panel.
    /// </summary>
    public void showExitGameView()
    {
        if (ExitGameView.activeSelf)
        {
            ExitGameView.SetActive(false);
        }
        else
        {
            ExitGameView.SetActive(true);
        }
    }
    public void ExitGame()
    {
        AudioController.Instance.SoundAllPause();
        InteractiveManager.instance.OnQuitGame(0);
    }
    /// <summary>
    /// Only resets the UI and flags; a new round begins when FloatingbrushLeft is called again.
    /// </summary>
    public void rePlayGame() {
        startthis();
    }
}
