/*
 * Runs one level's UI and flow. It pauses and resumes through time scale, refreshes hearts, chest
 * stars and scores each frame, and shows or hides the touch buttons. On a win or loss it shows the
 * dialogs, records stars and best scores, and loads the next scene. Awake finds scene objects by
 * name before Start hides the dialogs and stars, so those objects must be active when the scene
 * loads. Other scripts reach it through instanceControler and the static flags.
 */
using UnityEngine; 

public class GameControler : MonoBehaviour
{
	private GameObject levelFailed;
	private GameObject levelCompleted;
	private GameObject player;
	private GameObject pauseDialog;
	private GameObject timer;
	private GameObject pauseDisable;
	private GameObject star1;
	private GameObject star2;
	private GameObject star3;
	private GameObject star11;
	private GameObject star22;
	private GameObject star33;
	private GameObject heart1;
	private GameObject heart2;
	private GameObject heart3;
	private GameObject backButton;
	private GameObject forwardButton;
	private GameObject shootButton;
	private GameObject jumpButton;

	/// <summary>
	/// Set in Awake to the newest controller; other scripts call through it.
	/// </summary>
	public static GameControler instanceControler;
	
	public float coinsItem;
	public float starCount;
	public float minusStar;

	public float minusScoreTotal;
	
	public float level;
	public float bulletItem;
	public float scoresTotal;

	private PauseGameScripts pause;
	private PlayerControl players;
	private ControlTouch touch;
	private PlayingMusic destroyMusic;
	private DelayTurnOnMusic turnOnOffMusic;

	public  bool isPaused;
	public  bool checkScene;
	public  static bool buttonPressed;
	public  static bool unLockLevel;
	public  static bool saveFlag;
	public  static bool checkMusicPlayGame;
	private bool completed;
	public  static bool checkClock;
	/// <summary>
	/// Shared with EscapeHandle: true means the next Escape pauses, false means it resumes. Being
	/// static, it keeps its value across scene loads.
	/// </summary>
	public  static bool flag = true;
	/// <summary>
	/// When false, ButtonResume leaves the touch buttons hidden. The boss death steps set it false,
	/// and replay or menu set it back to true.
	/// </summary>
	public  static bool offButton = true;
	public  static bool turnOffWin = true;

	private UILabel finalScores;
	private UILabel ScoresLabel;
	private UILabel coinsLabel;
	private UILabel bulletLabel;
    private UILabel lifeLabel;

	public int savePos;
	/// <summary>
	/// The running number the score label counts through; ShowScores adds 10 to it each frame.
	/// </summary>
	public int scoreT;

	private ScrollScript scroll;

	//==============================Function Standard


	void Awake()
	{
		instanceControler = this;
		level = Application.loadedLevel;
		// GameObject.Find returns only active objects, so these lookups run before anything is
		// deactivated.
		FindObjectGUI ();
		FindLabel ();
		FindGameObject ();

		destroyMusic.audio.Stop ();

		SetFalseButton ();
        
		// Buttons start hidden and, except in scene index 4, come back after 2 seconds.
		if (Application.loadedLevel != 4) {
			Invoke("SetTrueButton",2f);
		}
	}
	
	public void EnableButton()
	{
		// Gives the same 2-second delay as Awake for callers that turn the buttons on later.
		Invoke("SetTrueButton",2f);
	}

	void Start () 
	{
        SetFalseGameObject();
		// Both shared bars start full at each level start; the bosses count hits down from this 1.
		HandleProgressBarPlayer.valueProcess = 1f;
		ProgressBarBoss.valueProcess = 1f;
        GoogleMobileAdsDemoScriptCustom.InstanceAdmob.RequestInterstitial();
	}


    void SetFalseGameObject()
    {
        
        star1.SetActive(false);
        star2.SetActive(false);
        star3.SetActive(false);
        star11.SetActive(false);
        star22.SetActive(false);
        star33.SetActive(false);
        levelFailed.SetActive(false);
        levelCompleted.SetActive(false);
    }

	void FindLabel()
	{
		ScoresLabel = GameObject.Find ("ScoresLabel").GetComponent<UILabel> ();
		coinsLabel = GameObject.Find ("CoinsLabel").GetComponent<UILabel> ();
		finalScores = GameObject.Find ("FinalScores").GetComponent<UILabel> ();
	}

	void FindObjectGUI ()
	{
		levelFailed = GameObject.Find ("LevelFailedDialog");
		levelCompleted = GameObject.Find ("LevelCompletedDialog");
		pauseDialog = GameObject.Find ("PauseDialog");
		pauseDisable = GameObject.Find ("Pause");
		star1 = GameObject.Find ("Star1");
		star2 = GameObject.Find ("Star2");
		star3 = GameObject.Find ("Star3");
		star11 = GameObject.Find ("Star11");
		star22 = GameObject.Find ("Star22");
		star33 = GameObject.Find ("Star33");
		heart1 = GameObject.Find ("Heart1");
		heart2 = GameObject.Find ("Heart2");
		heart3 = GameObject.Find ("Heart3");
		backButton = GameObject.Find ("BackButton");
		forwardButton = GameObject.Find ("ForwardButton");
		shootButton = GameObject.Find ("ShotButton");
		jumpButton = GameObject.Find ("JumpButton");
		player = GameObject.Find ("Player");
	}

	void FindGameObject()
	{
		turnOnOffMusic = GameObject.Find ("ScriptManager").GetComponent<DelayTurnOnMusic> ();
		destroyMusic = GameObject.Find ("ScriptsMenu").GetComponent<PlayingMusic> ();
		players = GameObject.Find ("Player").GetComponent<PlayerControl>();
	}

	void Update ()
	{
		ShowRuongVang ();
		ShowScores ();
		LifeUI ();
		EscapeHandle ();
	}

	void ShowScores()
	{
		// Counts the label up by 10 per frame until it reaches scoresTotal. The label must always
		// hold an integer string, or int.Parse throws. The last step stops at the total, e.g. a
		// total of 25 shows 0, 10, 20, 25.
		if (int.Parse(ScoresLabel.text) < scoresTotal) 
		{
			ScoresLabel.text = Mathf.Min(scoreT, (int)scoresTotal).ToString();
			scoreT = scoreT + 10;
		}
		
		coinsLabel.text = "" + coinsItem;
	}

	void FixedUpdate ()
	{
	}

	public void SetFalseButton()
	{
		backButton.SetActive (false);
		forwardButton.SetActive (false);
		shootButton.SetActive (false);
		jumpButton.SetActive (false);
	}

	public void SetTrueButton()
	{
		backButton.SetActive (true);
		forwardButton.SetActive (true);
		shootButton.SetActive (true);
		jumpButton.SetActive (true);
	}

	void PlayerFall()
	{
		if (PlayerControl.instancePlayer.transform.position.y < -10)
		{
			PlayerControl.instancePlayer.gameObject.SetActive(false);
		}
	}
	
	void LifeUI()
	{
		// Hides hearts from the top down. With life 2, heart3 is off and heart2 and heart1 are on.
		// With 0, all three are off.
		if(PlayerControl.life < 3)
		{
			heart3.SetActive(false);
		}
        else
        {
            heart3.SetActive(true);
        }

		if(PlayerControl.life < 2)
		{
			heart2.SetActive(false);
		}
        else
        {
            heart2.SetActive(true);
        }

		if(PlayerControl.life < 1)
		{
			heart1.SetActive(false);
		}
        else
        {
            heart1.SetActive(true);
        }
    }

    void ShowAdmob()
    {
        GoogleMobileAdsDemoScriptCustom.InstanceAdmob.ShowInterstitial();
    }

    void DelayShowAdmob()
    {
        Invoke("ShowAdmob", 1.5f);
    }

	void SetStars()
	{
        // Fills the end-dialog stars from the chest count. A count of 3 or more lights all three,
        // and a count of 0 leaves them as SetFalseGameObject left them.
        if (PlayerControl.ruongVang == 1)
        {
            star1.SetActive(true);
            star2.SetActive(false);
            star3.SetActive(false);
        }

        if (PlayerControl.ruongVang == 2)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(false);
        }

        if (PlayerControl.ruongVang >= 3)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
        }
	}

	void ShowRuongVang()
	{
        // Only turns the in-level stars on, never off; counts above 3 change nothing here.
        if (PlayerControl.ruongVang == 1)
        {
            star11.SetActive(true);
        }

        if (PlayerControl.ruongVang == 2)
        {
            star11.SetActive(true);
            star22.SetActive(true);
        }

        if (PlayerControl.ruongVang == 3)
        {
            star11.SetActive(true);
            star22.SetActive(true);
            star33.SetActive(true);
        }
	}

	void EscapeHandle()
	{
		// Escape alternates between pause and resume through the static flag.
		if (flag && Input.GetKeyDown("escape"))
		{
			ButtonPause();
		    flag = false;
		}
		
		else if (!flag && Input.GetKeyDown("escape"))
		{
			ButtonResume();
			flag = true;
		}
	}

	public void ButtonPause()
	{
		PauseGame();

		// The hover is cleared only when the buttons were shown when the pause came.
		if (backButton.activeSelf)
		{
			MoveUI.instance.mHover = false;
		}
		SetFalseButton ();
    }

	public void ButtonResume()
	{
		ResumeGame();

		if (offButton)
		{
			SetTrueButton();
		}
	}

	void DelayEasyTouch()
	{
		EasyTouch.SetEnabled(true);
	}

	public void LevelFailed()
	{
		Invoke("ShowAdmob", 1.5f);
		levelFailed.SetActive (true);
		// Turning off the pause button's collider stops it from receiving touches while the dialog
		// shows.
		pauseDisable.collider.enabled = false;
		player.SetActive (false);
	}

	public void LevelCompleted()
	{
		checkClock = true;
		SetFalseButton ();
		Invoke("ShowAdmob", 1.5f);
        // SetStars must run before LoadStarLevel, which counts stars from the star objects that
        // are now active.
        SetStars ();
		pauseDisable.collider.enabled = false;
		levelCompleted.SetActive (true);
		levelFailed.SetActive (false);
		player.SetActive (false);

        if (turnOffWin)
        {
            Invoke("DelaySoundWin", 1f);
        }

		// Deactivates the player again 1.5 seconds later.
		Invoke ("DelayActivePlayer", 1.5f);
		LoadStarLevel ();
		MarkLevelCompleted ();
		finalScores.text = "" + scoresTotal;
		GetStarSeason ();
		GetcoinsItemLevel ();
    }

	void DelayActivePlayer()
	{
		player.SetActive (false);
	}

	public void GetcoinsItemLevel()
	{
		// Stores only an improvement. With 300 saved for this level and 450 now, 450 is saved and
		// 150 is added to ScoreTotalLevel. A lower or equal total changes nothing.
		minusScoreTotal = scoresTotal - PlayerPrefs.GetFloat ("ScoresPlay" + level);

		if (minusScoreTotal > 0) 
		{ 
			PlayerPrefs.SetFloat ("ScoresPlay" + level, scoresTotal);
			var scoresTotalLevel = PlayerPrefs.GetFloat ("ScoreTotalLevel") + minusScoreTotal;
			PlayerPrefs.SetFloat("ScoreTotalLevel", scoresTotalLevel);
		}
	}

	void GetStarSeason()
	{
		// Stars follow the same pattern: going from 1 saved star to 3 saves 3 and adds 2 to
		// StarWorld.
		minusStar = starCount - PlayerPrefs.GetFloat ("StarLevel" + level);
		
		if (minusStar > 0) 
		{
			PlayerPrefs.SetFloat ("StarLevel" + level, starCount);
			var savestarcountworld = PlayerPrefs.GetFloat ("StarWorld") + minusStar;
			PlayerPrefs.SetFloat ("StarWorld", savestarcountworld);
		}
	}

	public void DelayMusic()
	{
		destroyMusic.audio.Play ();
	}

	void DelaySoundWin()
	{
		SoundEffectsHelper.Instance.SoundWin ();
	}

	public void ButtonReplay()
	{
		saveFlag = true;
		coinsItem = 0;
		// Invoke runs on scaled time. If the game is paused, time must be restored before the
		// 1.5-second reload can fire.
		ResumeGame ();
		Invoke("DelayLoadLevel", 1.5f);
        PlayerControl.ruongVang = 0;
        PlayerControl.life = 3;
		checkClock = false;
		offButton = true;
	}

	void DelayLoadLevel()
	{
		Application.LoadLevel (Application.loadedLevel);
	}

	public void ButtonNextLevel()
	{
        PlayerControl.life = 3;
		coinsItem = 0;
		// MadLevel.LoadNext starts the scene load; PlayerPrefs records the index of the scene that
		// is still current.
		MadLevelManager.MadLevel.LoadNext ();
		checkMusicPlayGame = false;
		// Stores the index of the scene being left, since the load has only started.
		PlayerPrefs.SetInt ("Seasson", Application.loadedLevel);
        PlayerControl.ruongVang = 0;
		checkClock = false;
	}

	public void AddScore()
	{
		coinsItem++;
    }

	public void ButtonMenu()
	{
		coinsItem = 0;
		checkMusicPlayGame = false;
		destroyMusic.audio.Play ();

		// Stops the level's music if it is playing while the menu music restarts.
		if (turnOnOffMusic.audio.isPlaying)
		{
			turnOnOffMusic.audio.Stop();
		}

		Invoke ("DelayMenu", 1.5f);
		// As in ButtonReplay, time must run again for the delayed menu load to fire.
		ResumeGame ();
		checkScene = true;
        PlayerControl.ruongVang = 0;
		checkClock = false;
		offButton = true;
	}

	void DelayMenu()
	{
		Application.LoadLevel ("Seasson");
	}

	void LoadStarLevel()
	{
		// Only the three patterns that begin at star1 count. Any other, such as no stars, leaves
		// starCount as it was.
		if (star1.activeSelf == true && star2.activeSelf == false && star3.activeSelf == false) 
		{
			LoadStar1();
			starCount = 1;
		}
		
		else if (star1.activeSelf == true && star2.activeSelf == true && star3.activeSelf == false) 
		{
			LoadStar2();
			starCount = 2;
		}
		
		else if (star1.activeSelf == true && star2.activeSelf == true && star3.activeSelf == true) 
		{
			LoadStar3();
			starCount = 3;
		}
	}

	void LoadStar1()
	{
		EarnStar ("star_1");
		MarkLevelCompleted ();
	}
	
	void LoadStar2()
	{
		EarnStar ("star_1");
		EarnStar ("star_2");
		MarkLevelCompleted();
	}
	
	void LoadStar3()
	{
		EarnStar ("star_1");
		EarnStar ("star_2");
		EarnStar ("star_3");
		MarkLevelCompleted ();
	}

	void EarnStar(string name)
	{
		// Each earned star is stored as a true flag under its name for the current level.
		MadLevelManager.MadLevelProfile.SetLevelBoolean (MadLevelManager.MadLevel.currentLevelName, name, true);
	}

	void MarkLevelCompleted ()
	{
		MadLevelManager.MadLevelProfile.SetCompleted (MadLevelManager.MadLevel.currentLevelName, true);
		completed = true;
	}

	public void PauseGame()
	{
		// The isPaused guard makes repeated pause calls, and repeated resume calls, do nothing.
		if (!isPaused)
		{
			Time.timeScale = 0;
			isPaused = true;
		}
	}
	
	public void ResumeGame()
	{
		if (isPaused)
		{
			Time.timeScale = 1;
			isPaused = false;
		}
	}
}
