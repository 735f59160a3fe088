/*
 * Runs the brushing game's stage loop as a state machine on the shared GameState.State. In
 * GAME_READY, Update slides the player in and initStage loads the current StageData, then a
 * monster slides in and OnStageStart switches to GAME_PLAY. During play, Update polls the native
 * app's running score each frame. OnTimeUp, called from outside, scores the stage, and
 * finalActionPlay removes the monster and calls nextStage, which loads the next stage or a retry
 * stage, or shows the result window. OnTimeLeftOne preloads the following stage's monster into
 * moveMonster so it can slide in before the current stage ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Static so the values outlive scene loads: State holds one of the four constants and
/// GameManager.Update reads it every frame, while MUSIC and EFFECT are written together by the main
/// menu's sound buttons.
/// </summary>
public static class GameState
{
	public const int GAME_READY = 0;
	public const int GAME_PLAY = 1;
	public const int GAME_PAUSE = 2;
	public const int GAME_OVER = 3;
	public static int State = 0;

	public static bool MUSIC = true;
	public static bool EFFECT = true;
}

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Per-stage result labels; finalActionPlay picks one by comparing the stage's score percentage
	/// with Global.Best_Limit and Global.Good_Limit.
	/// </summary>
	internal const string LABEL_BEST = "太棒了!";
	internal const string LABEL_GOOD = "还不错";
	internal const string LABEL_BAD = "再接再厉";

	public static GameManager instance;

    /// <summary>
    /// Counts started stages: OnStageStart increments it before sending it to the app, so the first
    /// stage sends 1, and both OnStageStart and OnTimeUp test it against the same set of values to
    /// show and hide changtexts.
    /// </summary>
    public int posNum = 0; //记录第几个点

	public BGMotion BGManager;
	public TimeProgressBar Timer;
	public ScoreManager ScoreMana;
	public HealthBar MonsterHealth;

	public GameObject Wnd_Pause;
	public GameObject Wnd_Quit;
	public GameObject Wnd_Result;

	public string timeType;

	public Player player;
	public Monster[] monsters;
	public TeethModel teethModel;
	public CoinManager coinManager;
	public BrushingSimulator simulator;
	public BrushingSpeedSlide speedSlide;
	public TreasureBoxManager treasureManager;
	public StartLabel startLabel;
	public GameObject StageResultLabel;
	public Animator boss_alert;

	public GameObject tutorial;

	// game result
	public AudioClip bestClip;
	public AudioClip goodClip;
	public AudioClip badClip;

	public AudioClip dengdengdeng;

	internal GameData gameData;
	internal DeviceInterface DeviceManager;

	/// <summary>
	/// currentStage indexes gameData.StageDataSet for the stage being played; currentnextStage runs
	/// ahead of it and is advanced only by OnTimeLeftOne to choose the next stage's monster.
	/// </summary>
	internal int currentStage;
    internal int currentnextStage;
    /// <summary>
    /// Exit code stored by changendtype and sent to the app by OnQuit, which then resets it to 0.
    /// </summary>
    public int endtype = 0;

	internal Monster curMonster;		// current activated monster
	/// <summary>
	/// moveMonster is the monster chosen for the next entrance; in GAME_READY it becomes curMonster
	/// unless it is still sliding in under isSecondStageReady.
	/// </summary>
	internal Monster moveMonster;

	/// <summary>
	/// The player enters from x = -12 toward x = -5.6 at 5 units per second, so the entrance takes
	/// 6.4 / 5 = 1.28 seconds of scaled time.
	/// </summary>
	internal Vector3 playerOrgPosition = new Vector3(-12, 1.7f, 0);
	internal Vector3 playerTargetPosition = new Vector3(-5.6f, 1.7f, 0);
	internal float playerIncomingVelocity = 5f;
	internal bool playerAppeared = false;

	/// <summary>
	/// The monster enters from x = 15 toward x = 5 at 25 units per second, which is 0.4 seconds;
	/// SecondmonsterTargetPosition is where a preloaded monster waits during play.
	/// </summary>
	internal Vector3 monsterOrgPosition = new Vector3(15, 1.5f, 0);
	internal Vector3 monsterTargetPosition = new Vector3(5f, 1.5f, 0);
    internal Vector3 SecondmonsterTargetPosition = new Vector3(7f, -2f, 0);
    internal float monsterIncomingVelocity = 25f;
	internal bool monsterAppeared = false;
	internal bool canShoot = false;

	/// <summary>
	/// Gates the monster entrance in GAME_READY: initStage sets it at once, or two seconds later on
	/// the boss stage, and the entrance clears it.
	/// </summary>
	internal bool isNewStage = true;

	/// <summary>
	/// Set by OnTimeUp and cleared by nextStage; while set, getBrushingData stops polling the app.
	/// </summary>
	internal bool isTimeUp = false;
    internal bool isSecondStageReady = false;
    public AudioClip tips;

	internal bool isPaused = false;

	/// <summary>
	/// Runs from 1 down to 0 by hpStep per shot; OnStageStart resets it to 1.
	/// </summary>
	internal float currentHPPercent = 1f;
	private float hpStep;

	private int intime = 0;
	/// <summary>
	/// gotScore is the stage's gain in the app total, and lastTotalScore is the total taken at the
	/// previous OnTimeUp.
	/// </summary>
	internal int gotScore = 0;
	internal int lastTotalScore = 0;

	internal int lastScore = 0;
	internal bool isRebrushing = false;
    public GameObject changtexts;
	internal ToothFaceType currentToothType = ToothFaceType.TM_DL_Cannine_Out;
	/// <summary>
	/// Remembers the last wrong tooth highlighted by OnUpdateToothId so that the next report can
	/// clear the highlight.
	/// </summary>
	internal ToothFaceType lastInvalidToothType = ToothFaceType.TM_UR_Occlusion;

	[HideInInspector]
	public List<int> failedStages = new List<int>();
	internal int failedStageIndex;

	internal int gamePlayCount = 0;

	/// <summary>
	/// When true, closing the tutorial leaves Time.timeScale unchanged.
	/// </summary>
	internal bool savePauseOnTutorial = false;

	private float bl = 0;
	/// <summary>
	/// Blocks further triggers until the player's bullet delay has passed.
	/// </summary>
	private bool _playerShooting;
	#region Unity Method

	/// <summary>
	/// Only the first GameManager claims instance. The method ends with Time.timeScale at 0, so
	/// every Update movement scaled by Time.deltaTime stays frozen until onCloseTutorial restores
	/// time.
	/// </summary>
	private void Start()
	{
		if(instance == null)
		{
			instance = this;
		}

		DeviceManager = new DeviceInterface();
        AudioManager.instance.PlayEffectAudio(tips);//播放引导语
        tutorial.SetActive(true);

        changtexts.SetActive(false);//换位置的屏蔽框开始是看不到
		// Without a device, brushing input comes from the on-screen simulator; with a device
		// connected, the simulator is hidden.
		if(!Global.DeviceConnected)	{
			DeviceManager.setSimulator(simulator);
		}else{
			simulator.gameObject.SetActive(false);
		}

		// gameData is also published through Global.sGameData, and it must exist before the first
		// initStage reads stage data.
		gameData = new GameData();
		Global.sGameData = gameData;
		Restart ();

		Screen.sleepTimeout = SleepTimeout.NeverSleep;//屏幕常亮

		gamePlayCount = SaveManager.loadGamePlaySeenCount();
		savePauseOnTutorial = false;

		ScoreMana.setScore (0, true);

        Time.timeScale = 0;//第一次进来时游戏是暂停的
        SaveManager.saveGamePlayCount(++gamePlayCount);//并且计次+1

        firstIn = 1;
    }
     

    void Update()
    {
        // GAME_READY runs two entrances in order: first the player, which calls initStage on
        // arrival, then a monster, which waits for isNewStage.
        if (GameState.State == GameState.GAME_READY)
        {
            if (!playerAppeared)
            {
                player.transform.localPosition = Vector3.MoveTowards (player.transform.localPosition, playerTargetPosition, playerIncomingVelocity * Time.deltaTime);
                if (player.transform.localPosition.x >= playerTargetPosition.x)
                {
                    playerAppeared = true;
					initStage();
                }

            }
            else if (!monsterAppeared && isNewStage)
            {
                // While the preloaded monster is still sliding in, curMonster keeps its value;
                // otherwise the preloaded moveMonster becomes the current monster.
                if (!isSecondStageReady)
                {
                    curMonster = moveMonster;
                }
				curMonster.transform.localPosition = Vector3.MoveTowards(curMonster.transform.localPosition, monsterTargetPosition, monsterIncomingVelocity * Time.deltaTime);
                if (curMonster.transform.localPosition.x <= monsterTargetPosition.x)
                {
                    monsterAppeared = true;
					// Stage 0 hands off to the start label animation instead of calling
					// OnStageStart here, and canShoot is not set on this path.
					if(currentStage == 0) {
						startLabel.startAnim();
					}else {
						OnStageStart ();
						canShoot = true;
					}
                    teethModel.activeIndicating(true);
                    isNewStage = false;
                }
				
			}
        }
        if (GameState.State == GameState.GAME_PLAY)
        {
			// The preloaded monster moves toward SecondmonsterTargetPosition while the current
			// stage plays, and the flag clears once its x reaches the target.
			if(isSecondStageReady)
            {
                moveMonster.transform.localPosition = Vector3.MoveTowards(moveMonster.transform.localPosition, SecondmonsterTargetPosition, monsterIncomingVelocity * Time.deltaTime);
                if (moveMonster.transform.localPosition.x <= SecondmonsterTargetPosition.x)
                {
                    isSecondStageReady = false;
                }
                Debug.Log("可提前以动了");
            }


           getBrushingData();
        }

        // Escape toggles pause whatever the game state.
        if (Input.GetKeyDown(KeyCode.Escape) == true)
        {
            if(isPaused == false)
            {
                OnPause();
            }else
            {
                OnResume();
            }

        }
    }
    #endregion

	private void initUI()
	{
		Wnd_Pause.SetActive(false);
		Wnd_Quit.SetActive(false);
		Wnd_Result.SetActive(false);

		player.transform.localPosition = playerOrgPosition;
		for(int i=0; i<monsters.Length; i++)
		{
			monsters[i].setPosition(monsterOrgPosition);
		}
	}
	internal int firstIn = 1;
	/// <summary>
	/// Loads StageDataSet[currentStage] into the timer, health bar, teeth model and player. It runs
	/// once when the player arrives, then from nextStage for each later stage without the player
	/// entering again.
	/// </summary>
	private void initStage()
	{
		StageData sData = gameData.StageDataSet[currentStage];
		// Day and night are compared with the previous stage only from stage 2 on; the background
		// changes only when the scene type flips, false for night and true for day.
		if(currentStage>1) {
			if(gameData.StageDataSet[currentStage-1].sceneType == SceneType.DAY) {
				if(sData.sceneType == SceneType.NIGHT) {
					BGManager.setSceneType (false);
				}
			}else {
				if(sData.sceneType == SceneType.DAY) {
					BGManager.setSceneType (true);
				}
			}
		}
		currentToothType = sData.toothType;
		float maxSecond = sData.stageTime;
		Timer.SetTime (maxSecond);
		MonsterHealth.SetValue (maxSecond);
		// Spreads the health bar over stageTime minus one shots: a stageTime of 11 gives 0.1, so
		// ten shots take currentHPPercent from 1 to 0. A stageTime of 1 gives an infinite step,
		// which the clamp in playerShoot turns into 0 on the first shot.
		hpStep = 1f / (maxSecond -1);

		teethModel.setTeethGroup(sData.toothType, sData.teethGroupName);
		player.setBulletData (sData.playerBullet);
		// Only the first initStage picks moveMonster from the stage data; monsterType counts from
		// 1, hence the -1. Later monsters are picked by OnTimeLeftOne.
		if(firstIn == 1) {
			firstIn = 2;
			moveMonster = monsters[(int)sData.monsterType-1];
			moveMonster.setBulletData (sData.enemyBullet);
		}
		if(!Global.DeviceConnected)	{
			simulator.setStageTime (sData.stageTime);
		}
		// On the boss stage the monster entrance waits for the two-second alert coroutine, which
		// then sets isNewStage; WaitForSeconds uses scaled time, so a pause lengthens the wait.
		if(currentStage == Global.BossStage) {
			StartCoroutine(showAlert());
		}else{
			isNewStage = true;
		}

		player.hideLaser ();
	}

	IEnumerator showAlert()
	{
		boss_alert.Play ("alert");
		yield return new WaitForSeconds (2);
		isNewStage = true;
	}

	private void getBrushingData()
	{
        
		// The app returns a running total, so setScore receives the whole value each frame rather
		// than an increment.
		if(!isTimeUp)
		{
            int score = InteractiveManager.instance.getAppTotalScore();
            OnScoreChanged(score);

		}

	}

	private void playerShoot()
	{

		// The clamp holds the value at 0 once a stage's shots exceed 1 / hpStep.
		currentHPPercent -= hpStep;
		currentHPPercent = Mathf.Max(0f, currentHPPercent);

		player.doShoot ();
	}

	private void nextStage()
	{
		// Set first so that Update's GAME_PLAY branch stops polling scores, even when this call
		// ends the game.
		GameState.State = GameState.GAME_READY;
        // Normal play advances one stage. Past the last index, the result window shows the
        // device's bean count and the state becomes GAME_OVER, so Update runs neither of its
        // branches again.
        if (!isRebrushing)
        {
            currentStage++;
            if (currentStage >= gameData.StageDataSet.Length)
            {
                Wnd_Result.SetActive(true);
                int beanCount = DeviceManager.getBeanCount();
                if (beanCount > 0)
                {
                    treasureManager.SetBeans(beanCount);

                    int helpShown = SaveManager.loadTreasureBoxHelp();
                    // The help counter goes from 0 to 1 only the first time beans are awarded.
                    if (helpShown == 0)
                    {
                        SaveManager.saveTreasureBoxHelp(++helpShown);
                    }
                }
                player.hideLaser();
                Wnd_Result.GetComponent<ResultManager>().setResult(DeviceManager.GetScoreResult(), ScoreMana.getScore(), beanCount, false);
                GameState.State = GameState.GAME_OVER;
                return;
            }

        }
        else
        {
            // In a rebrushing run, stages come from failedStages in order; after the last one, the
            // result window is shown with no beans and the rebrushing flag set.
            failedStageIndex++;
            if (failedStageIndex < failedStages.Count)
            {
                currentStage = failedStages[failedStageIndex];
            }
            else
            {
                Wnd_Result.SetActive(true);
                player.hideLaser();
                Wnd_Result.GetComponent<ResultManager>().setResult(DeviceManager.GetScoreResult(), ScoreMana.getScore(), 0, true);
                GameState.State = GameState.GAME_OVER;
                return;
            }
        }
		
		// The next stage loads at once; its monster enters after onMonsterDisappear has cleared
		// monsterAppeared and isNewStage has been set.
		initStage();
        isTimeUp = false;
	}

    private bool checkWin()
	{
		// A stage counts as won when the app total rose by at least 3 since the previous time-up.
		return (gotScore >= 3);
	}

	/// <summary>
	/// Runs after OnTimeUp: a 0.1-second wait, then the monster either dies with coins for gotScore
	/// or simply disappears, and nextStage follows.
	/// </summary>
	private IEnumerator finalActionPlay(bool isWin)
	{
		// wait a little time to play the monster dead motion before going on to next
		yield return new WaitForSeconds(0.1f);

		if(isWin)
		{
			curMonster.Death ();

			coinManager.showCoins(gotScore);
		}
		else
		{
			curMonster.doDissapear ();
		}


        float scorePercent = gotScore * 100 / DeviceInterface.STAGE_MAX_SCORE;
		string result = string.Empty;
		if(scorePercent > Global.Best_Limit) {
			result = LABEL_BEST;
		}
		else if(scorePercent > Global.Good_Limit) {
			result = LABEL_GOOD;
		}
        else {
			result = LABEL_BAD;
		}

		nextStage ();
	}

	#region PUBLIC INTERFACE
	/// <summary>
	/// Returns to stage 0 and GAME_READY with the windows hidden, the player and every monster off
	/// screen, and both entrance flags cleared; posNum, firstIn and failedStages keep their values.
	/// </summary>
	public void Restart()
	{
		GameState.State = GameState.GAME_READY;

		lastScore = ScoreMana.getScore ();
		isRebrushing = false;
        
		initUI();
		currentStage = 0;
        currentnextStage = 0;
        playerAppeared = false;
		monsterAppeared = false;
        isTimeUp = false;
        
    }
	public void OnStageStart()
    {
        // OnTimeUp showed changtexts and paused the app at this same posNum, before it is
        // incremented below. For example, at posNum 4 the panel appears at time-up, the next
        // stage's start schedules its removal, and posNum becomes 5.
        if (posNum == 4 || posNum == 10 || posNum == 18 || posNum == 24 || posNum == 30)
        {
            // The panel stays up for the first 800 ms of the stage.
            StartCoroutine(StartChangeRotTime(800));
        }
        
        AudioManager.instance.PlayEffectAudio(dengdengdeng);//开始之前发出等等等

        GameState.State = GameState.GAME_PLAY;

		DeviceManager.startBrushing();

        // The app receives the 1-based number of the stage being started.
        posNum++;//将下一个值传送
        Debug.Log(posNum);
        InteractiveManager.instance.StartPos(posNum);
        
        currentHPPercent = 1f;
	}

	/// <summary>
	/// Freezes scaled time, which stops Update movement and WaitForSeconds coroutines, and lets the
	/// screen sleep; OnResume undoes each of these steps.
	/// </summary>
	public void OnPause()
	{
		Wnd_Pause.SetActive(true);
        InteractiveManager.instance.UToAPaush();
		Time.timeScale = 0;
		isPaused = true;

		AudioManager.instance.PauseBgMusic ();

		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}

	public void OnResume()
	{
        

        Wnd_Pause.SetActive(false);
        InteractiveManager.instance.UToAResume();
        Time.timeScale = 1;
		isPaused = false;

		AudioManager.instance.PlayBgMusic ();

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	/// <summary>
	/// Hides changtexts and resumes the app after addtime milliseconds of scaled time.
	/// </summary>
	public IEnumerator StartChangeRotTime(int addtime)
	{
		yield return new WaitForSeconds(addtime / 1000f);
        changtexts.SetActive(false);
        InteractiveManager.instance.UToAResume();
    }
 
    public void changendtype(int end)
	{
        Debug.Log(endtype + "hahaahahahahaahhaahahahhahaha");
        endtype = end;
    }
    /// <summary>
    /// Restores normal time before reporting the stored end type to the app, then clears it.
    /// </summary>
    public void OnQuit()
	{
		Time.timeScale = 1;
        InteractiveManager.instance.OnQuitGame(endtype);//调用
        endtype = 0;
	}
	#endregion
	#region INTERACTIVE MESSAGES

	public void OnUpdateBrushingSpeed(float speed)
	{
		speedSlide.UpdateSpeed(speed);
	}

	/// <summary>
	/// Clears the previous wrong-tooth highlight unless currentToothType equals it, then highlights
	/// the reported tooth when it differs from the current stage's tooth.
	/// </summary>
	public void OnUpdateToothId(ToothFaceType toothType)
	{
		if(currentToothType != lastInvalidToothType ) {
			teethModel.activeInvalidToothIndicating(lastInvalidToothType, false);
		}
		// compare
		if(toothType != gameData.StageDataSet[currentStage].toothType) {
			lastInvalidToothType = toothType;
			teethModel.activeInvalidToothIndicating(toothType, true);
		}
	}

    public void OnBrushingStateChange(bool flag)
    {
        MonsterHealth.SetBrushingState(flag);//刷牙状态，判断是否增加血量
    }
	public void OnScoreChanged(int increase)
	{
		ScoreMana.setScore (increase, true);
	}


    /// <summary>
    /// Advances currentnextStage and preloads that stage's monster, setting isSecondStageReady so
    /// that Update slides it in during play. At 31 it stops advancing, so the highest index read is
    /// 31.
    /// </summary>
    public void OnTimeLeftOne()
    {
        if(currentnextStage < 31)
        {
            
            currentnextStage++;
            StageData nextStageData = gameData.StageDataSet[currentnextStage];
            moveMonster = monsters[(int)nextStageData.monsterType - 1];
            moveMonster.setBulletData(nextStageData.enemyBullet);
            isSecondStageReady = true;

        }

        

    }
    public void OnTimeUp()
	{
		// gotScore is the difference between app totals: a last total of 20 and a current total of
		// 24 give 4, which checkWin counts as a win.
		int thisScore = InteractiveManager.instance.getAppTotalScore();
		gotScore = thisScore - lastTotalScore;
        if(posNum == 4 || posNum == 10 || posNum == 18 || posNum == 24 || posNum == 30)
        {
            InteractiveManager.instance.UToAPaush();
            changtexts.SetActive(true);
        }
        

        // canShoot stays false until a later stage start sets it, so triggers are ignored in
        // between.
        canShoot = false;
		teethModel.activeIndicating(false);

        Debug.Log(posNum);
        

        lastTotalScore = thisScore;
		isTimeUp = true;

		// The coroutine yields at once, so the device calls below run before nextStage, which
		// follows its 0.1-second wait.
		StartCoroutine(finalActionPlay(checkWin()));

        DeviceManager.stopBrushing();
        DeviceManager.getStageScore(currentStage);

        speedSlide.SetSpeed(0);
	}

	private IEnumerator delayPlayerShootingState() {
		yield return new WaitForSeconds (player.playerBulletData.delay);
		_playerShooting = false;
	}

	/// <summary>
	/// Ignores triggers while shooting is disabled or a shot is still within the player's bullet
	/// delay; the message argument is not read.
	/// </summary>
	public void onPlayerTriggers(string message) {
		Debug.Log("onPlayerTriggers: canShoot=" + canShoot + ", _playerShooting=" + _playerShooting);
		if (canShoot && !_playerShooting) {
			_playerShooting = true;
			StartCoroutine (delayPlayerShootingState ());
			onPlayerTrigger ();
		}
	}

	public void onPlayerTriggerEnds(string message) {
		player.stopShoot();
	}

	public void onPlayerTrigger()
	{
		playerShoot();
	}

	public void onPlayerTriggerEnd()
	{
		player.stopShoot();
	}

	public void onMonsterDead()
	{
		onMonsterDisappear();
	}

	/// <summary>
	/// Sends the current monster back off screen and clears monsterAppeared, which lets the next
	/// GAME_READY entrance run.
	/// </summary>
	public void onMonsterDisappear() {
		curMonster.transform.localPosition = monsterOrgPosition;
		monsterAppeared = false;
	}

	public void onRebrushing()
	{
		// Reloading the scene recreates this component with its initial field values, while
		// statics such as GameState.State keep theirs.
		Application.LoadLevel("Game");
	}

	public void onOpenTutorial(bool savePause)
	{
		savePauseOnTutorial = savePause;
		tutorial.SetActive(true);
	}

    /// <summary>
    /// Sends the app "3" in three-minute mode and "2" otherwise, stops the effect player that Start
    /// used for the tips clip, and restarts time unless savePauseOnTutorial is set. GameStart is
    /// called only while canShoot is false.
    /// </summary>
    public void onCloseTutorial()
    {
        if (Global.isThreeMin)
        {
            timeType = "3";
        }else
        {
			timeType = "2";
        }
		AudioManager.instance.EffectPlayer.Stop();
		tutorial.SetActive(false);

		if(!savePauseOnTutorial)
		{
			Time.timeScale = 1;
		}

        if(canShoot == false)
        {
            InteractiveManager.instance.GameStart(timeType);//调用开始刷咯
        }
        
    }

	public void onCloseBoxHelp()
	{
	}

    #endregion
}
