/*
 * Runs the brushing practice screen: a brush model is placed at one of 17 preset poses kept in the
 * parallel points and roats lists, and outside calls pick a pose by index. FloatingbrushLeft
 * starts a round with music, a 1.5-second GO image drawn by OnGUI and then a prompt. TimeUp shows
 * the result view, and startthis resets the overlays for a replay. addPositions must fill both
 * lists before Start reads pose 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class PosTeach : MonoBehaviour
{
    public toolMovePos toolsMoPo;
        /// <summary>
        /// Only the first PosTeach claims instance.
        /// </summary>
        public static PosTeach instance = null;
        public GameObject keepOut;
    public GameObject ResultView;
        public GameObject ExitGameView;
        public GameObject tishi;

        private Quaternion toolsNewRotation = Quaternion.Euler(0, 0, 0);
        /// <summary>
        /// OnGUI draws TextGo while this flag is set and the display string equals "go".
        /// </summary>
        private bool _BoolIsDisplayGo;
        private string _StringDisplayNumber;

        public Texture TextGo;
    //第一个是旋转值
    public List<Quaternion> roats = new List<Quaternion>();
    //第二个是坐标
    public List<Vector3> points = new List<Vector3>();
    private int endtime = 10;
    private string endShow = string.Empty;
    public GameObject tools;

    public Image movetomove;
    //是否选择练习刷牙
    public bool ischose = true;
    public Text endtimes;

    public Text Lable;

    public Text endLable;

    /// <summary>
    /// Set once the countdown has finished.
    /// </summary>
    private bool isbegin = false;

    private bool isjump = false;
    public GameObject JumpButton;
    private float secondTimer = 0;

    void Start()
    {

        if (instance == null)//如果没有引用
        {
            instance = this;
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;//屏幕常亮
        // addPositions appends, so it must run once before index 0 is read; a second call would
        // double the lists while leaving indexes 0 to 16 unchanged.
        addPositions();
        //设置牙齿启动位置  
        tools.transform.localPosition = points[0];
      
        tools.transform.localRotation = roats[0];

		startthis ();
    }

	/// <summary>
	/// Hides every overlay and clears the texts; both Start and rePlayGame use it.
	/// </summary>
	public void startthis(){
		keepOut.SetActive (false);
		Lable.text = string.Empty;
		endtimes.text = string.Empty;
		ResultView.SetActive (false);
		endShow = string.Empty;
		tishi.SetActive (false);
		ExitGameView.SetActive(false);
		JumpButton.SetActive(false);
	}

    void OnGUI()//显示GO图片
    {

        if (_BoolIsDisplayGo == true)
        {
            if (_StringDisplayNumber == "go")
            {
                // Draws the texture at 60% size, centred: a 400×200 texture becomes 240×120 with
                // its corner at (width/2 − 120, height/2 − 60).
                GUI.DrawTexture(new Rect(Screen.width / 2 - TextGo.width * 0.6f / 2, Screen.height / 2 - TextGo.height * 0.6f / 2, TextGo.width * 0.6f, TextGo.height * 0.6f), TextGo);
            }

        }
    }

    void FixedUpdate()
    {
    }
    //练习刷满10秒时调用
    public void TimeUp() {
        endLable.text = "您已完成";
        keepOut.SetActive (false);
        ResultView.SetActive(true);
    }

    /// <summary>
    /// Starts a practice round: plays the "bg" music, starts the countdown coroutine, shows the
    /// keepOut overlay and puts the brush back at pose 0.
    /// </summary>
    public void FloatingbrushLeft()
    {
      
            AudioController.Instance.BGMPlay("bg", 0.2f);
            StartCoroutine(DisplayGameStartCountDown());
            keepOut.SetActive(true);
      
		tools.transform.localPosition = points[0];
       
		tools.transform.localRotation = roats[0];
    }

    /// <summary>
    /// Hides the jump button and shows GO for 1.5 seconds, then after another 0.5 seconds shows the
    /// prompt and sets isbegin; both waits use scaled time.
    /// </summary>
    IEnumerator DisplayGameStartCountDown()
    {
        JumpButton.SetActive(false);
            _BoolIsDisplayGo = true;
            AudioController.Instance.SoundPlay("readyGo",1);
            _StringDisplayNumber = "go";
            yield return new WaitForSeconds(1.5f);
      
        _BoolIsDisplayGo = false;
        yield return new WaitForSeconds(0.5f);
        Lable.text = "您来刷吧";
        isbegin = true;
        
    }
    //根据传送过来的值刷新位置
    public void changposteach(string value)
    {
        // value must be a decimal index from 0 to 16. int.Parse throws FormatException on other
        // text, and the list throws ArgumentOutOfRangeException outside that range, both before
        // the pose changes.
        Debug.Log(value);
        int pos = int.Parse(value);
        tools.transform.localPosition = points[pos];
 
            tools.transform.localRotation = roats[pos];
       
    }
    /// <summary>
    /// Entry i of points pairs with entry i of roats, so adding or removing a pose means changing
    /// both lists together.
    /// </summary>
    public void addPositions()
    {
        //添加坐标
        points.Add(new Vector3(-0.118f, -0.002f, 0.087f));
        points.Add(new Vector3(0.0437f, -0.002f, 0.134f));
        points.Add(new Vector3(-0.116f, 0.004f, 0.09f));
        points.Add(new Vector3(-0.043f, -0.014f, 0.133f));
        points.Add(new Vector3(-0.009f, 0.002000002f, 0.126f));
        points.Add(new Vector3(-0.1199f, 0.0195f, 0.0563f));//咬合面
        points.Add(new Vector3(0.0134f, 0.002f, 0.1166f));
        points.Add(new Vector3(0.0489f, 0.0857f, 0.1355f));
        points.Add(new Vector3(-0.1186001f, 0.0892f, 0.0799f));
        points.Add(new Vector3(-0.0461f, 0.1009f, 0.1226f));
        points.Add(new Vector3(-0.0149f, 0.0885f, 0.1176f));
        points.Add(new Vector3(-0.1181f, 0.0801f, 0.0521f));
        points.Add(new Vector3(0.0243f, 0.0868f, 0.1087f));
        points.Add(new Vector3(0.045f, 0.0865f, 0.1077f));
        points.Add(new Vector3(0.032f, 0.001f, 0.119f));
        points.Add(new Vector3(-0.033f, 0.001f, 0.121f));
        points.Add(new Vector3(-0.032f, 0.087f, 0.113f));
        //添加旋转值
        roats.Add(Quaternion.Euler(38.6574f, 182.2964f, 89.5951f));
        roats.Add(Quaternion.Euler(31.94f, 251.09f, 79.669f));
        roats.Add(Quaternion.Euler(34.1163f, 179.2383f, 92.4973f));
        roats.Add(Quaternion.Euler(16.4981f, 110.6324f, -77.2605f));
        roats.Add(Quaternion.Euler(24.7669f, 281.2307f, 81.9569f));
        roats.Add(Quaternion.Euler(53.398f, -6.6282f, -100.6949f));//咬合面
        roats.Add(Quaternion.Euler(40.2271f, 84.41299f, -83.23009f));
        roats.Add(Quaternion.Euler(-26.8315f, -103.5166f, -267.1531f));
        roats.Add(Quaternion.Euler(-34.2974f, -181.8631f, -271.1824f));
        roats.Add(Quaternion.Euler(-32.4871f, -248.5749f, -102.288f));
        roats.Add(Quaternion.Euler(-31.1941f, -81.4686f, -264.6293f));
        roats.Add(Quaternion.Euler(-68.6976f, -363.8114f, -84.6662f));
        roats.Add(Quaternion.Euler(-35.9063f, -272.757f, -97.2988f));
        roats.Add(Quaternion.Euler(-79.5329f, -208.453f, -156.8389f));
        roats.Add(Quaternion.Euler(74.6613f, -178.9706f, 11.1402f));
        roats.Add(Quaternion.Euler(77.4534f, -181.5727f, -13.9221f));
        roats.Add(Quaternion.Euler(-82.4532f, 192.5484f, -179.8671f));
    }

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
             // Pauses all sound before telling the app to quit with end type 0.
             AudioController.Instance.SoundAllPause();
             InteractiveManager.instance.OnQuitGame(0);//调用
        
        }
        public void rePlayGame()
        {
		startthis ();

        }
    
}
