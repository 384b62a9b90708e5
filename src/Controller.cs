/*
 * Runs one level's session. Start resets the shared GameManager flags, finds scene objects by name
 * and sets a countdown from the current level. A once-a-second GameTimer and the per-frame Update
 * then check for a loss by timeout, health or life bar, and for a win when the hit count reaches
 * the level threshold. Each end or pause goes through gameOver, gameWin or pauseGame, which set
 * gameStatus and call showDialog to choose which dialog parts show before time is frozen. Input
 * handlers act only while isGamePaused is false, and survival mode, read from PlayerPrefs, skips
 * both the timer and the end checks.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Controller : MonoBehaviour
{
    /// <summary>
    /// Accelerate and brake are held true while their buttons are down, and DriveForward toggles
    /// drive; none of these change while the game is paused or over.
    /// </summary>
    public bool isAccelEnabled;
    public bool isBreakEnabled;
    public bool isDriveEnabled;
    bool isFuelReserve;

    public GameObject SupportDialog;
    public GameObject RateUsBtn;
    public GameObject MoreFunBtn;
    public GameObject SupportUsBtn;
    public GameObject[] cameraArray;
    public GameObject dashBoard;

    /// <summary>
    /// Dialog parts are looked up by name in Start, and showDialog turns them on or off by
    /// gameStatus, so Start must have run before any end or pause path.
    /// </summary>
    GameObject dialogBox;
    GameObject gameOverText;
    GameObject winText;
    GameObject pauseText;
    GameObject nextLevelBtn;
    GameObject resumeBtnObj;
    GameObject gameStop;

    public GameObject frontWheel;
    public GameObject rareWheel;

    GameObject helpDialog1;
    GameObject helpScreen;
    GameObject level;

    /// <summary>
    /// Start sets lapTime and timerTime, and initialTime records Time.timeSinceLevelLoad at start
    /// and again when the third box is collected.
    /// </summary>
    float initialTime, timerTime, lapTime;
    float  seconds;
    float fraction;
    /// <summary>
    /// Holds "gameover", "win" or "pause", or null after a rewarded video; showDialog and replayBtn
    /// branch on it.
    /// </summary>
    string gameStatus;
    /// <summary>
    /// Lets only the first loss or win in a session call gameOver or schedule gameWin;
    /// onRewardedVideoCompleted sets it back to true.
    /// </summary>
    bool IsFirstTime;
    public GameObject helpDiag;
    /// <summary>
    /// Seconds left in the countdown, set in Start from currentLevel and lowered by GameTimer; for
    /// a level outside 1 to 10 it keeps its assigned value.
    /// </summary>
    public float LevelTime;

    // Use this for initialization
    void Start()
    {
        IsFirstTime = true;
        GameManager.Instance.NumOfEnemiesHit = 0;
        GameManager.Instance.PlayerHealth = 50;
        // Time.timeScale is global and may still be 0 from a frozen dialog when the scene reloads,
        // so it is reset here.
        Time.timeScale = 1;
        isAccelEnabled = false;
        isBreakEnabled = false;
        isDriveEnabled = true;
        AudioListener.pause = false;
        GameManager.Instance.currentCamera = 1;

        //Timer
        GameManager.Instance.countingStatus = false;

        // Clears the flags that isGamePaused reads, so input works again after a replay.
        GameManager.Instance.pauseStatus = false;
        GameManager.Instance.gameoverStatus = false;
        GameManager.Instance.startTimer = false;
        GameManager.Instance.numBoxes = 0;
        //FindObjects
        dashBoard = GameObject.Find("DashBoard");
        dialogBox = GameObject.Find("DialogBox");
        gameOverText = GameObject.Find("GameOverText");
        resumeBtnObj = GameObject.Find("ResumeBtn");
        winText = GameObject.Find("WinText");
        pauseText = GameObject.Find("PauseText");
        frontWheel = GameObject.Find("WheelFR");
        rareWheel = GameObject.Find("WheelRL");
        helpDialog1 = GameObject.Find("HelpDialog1");
        nextLevelBtn = GameObject.Find("NextButton");
        helpScreen = GameObject.Find("HelpScreen");

        lapTime = 180;
        timerTime = 30;
        isFuelReserve = false;
        GameManager.Instance.isGameStart = false;
        GameManager.Instance.startTimer = true;

        initialTime = Time.timeSinceLevelLoad;
        GameManager.Instance.countingStatus = true;
        GameManager.Instance.isAttackPos = true;
        dialogBox.SetActive(false);
       


        // Countdown length per level in seconds; for example, level 4 gets 135, shown as "02:14"
        // after the first tick.
        if (GameManager.Instance.currentLevel == 1)
        {
            LevelTime = 90f;
        }
        if (GameManager.Instance.currentLevel == 2)
        {
            LevelTime = 120f;
        }
        if (GameManager.Instance.currentLevel == 3)
        {
            LevelTime = 100f;
        }
        if (GameManager.Instance.currentLevel == 4)
        {
            LevelTime = 135f;
        }
        if (GameManager.Instance.currentLevel == 5)
        {
            LevelTime = 120f;
        }
        if (GameManager.Instance.currentLevel == 6)
        {
            LevelTime = 150f;
        }
        if (GameManager.Instance.currentLevel == 7)
        {
            LevelTime = 130f;
        }
        if (GameManager.Instance.currentLevel == 8)
        {
            LevelTime = 150f;
        }
        if (GameManager.Instance.currentLevel == 9)
        {
            LevelTime = 130f;
        }
        if (GameManager.Instance.currentLevel == 10)
        {
            LevelTime = 150f;
        }

        // The first tick runs at once, so the display starts one second below LevelTime.
        InvokeRepeating("GameTimer", 0, 1f);

    }
      void GameTimer()
     {
        // Survival mode has no countdown, and GetInt returns 0 for a missing key, so normal mode
        // is the default.
        if (PlayerPrefs.GetInt("Survival") == 1)
        {
            print("survival");
            return;
        }
        print("try ");

        // Stops stepping at zero. Example: 89 gives min 1, sec 29, shown as "01:29".
        if (LevelTime > 0)
        {
            LevelTime -= 1;
        }

        int min = ((int)LevelTime / 60);
        int  sec = ((int)LevelTime % 60);
        GameObject.Find("Timer").GetComponent<Text>().text = string.Format("{0:00}:{1:00}", min, sec);

        // The last 15 seconds turn the timer red, and nothing in this method sets the color back.
        if (LevelTime <= 15 && LevelTime > 0)
        {
            GameObject.Find("Timer").GetComponent<Text>().color = Color.red;
        }
        else
        {
            // For levels 1 to 10, LevelTime starts whole and drops by exactly 1, so it lands on 0
            // and stays there; IsFirstTime keeps this to one gameOver call.
            if (LevelTime==0 && IsFirstTime)
            {
                IsFirstTime = false;
                gameOver();
            }
            
        }

    }
    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("Survival") == 1)
        {
            print("survival");
            return;
        }
        // There are three loss checks and one win check each frame, all behind IsFirstTime, so
        // whichever trips first ends the session.
        if (GameManager.Instance.PlayerHealth <= 0 && IsFirstTime)
        {
            IsFirstTime = false;
            gameOver();
        }
        if (GameManager.Instance.NumOfEnemiesHit >= GameManager.Instance.LevelThreshold && IsFirstTime)
        {
            IsFirstTime = false;
            // The win waits 2 seconds, and because IsFirstTime is already false, no loss check or
            // timeout can fire during that gap.
            Invoke("gameWin", 2f);
        }

        // Shows hits against the threshold, e.g. "3/10".
        GameObject.Find("killed").GetComponent<Text>().text = "" + GameManager.Instance.NumOfEnemiesHit + "/" + GameManager.Instance.LevelThreshold;
        // Ends the game when the life bar image's fill drops below 0.1, separately from the
        // PlayerHealth check.
        if (GameObject.Find("playerLife").GetComponent<Image>().fillAmount < 0.1f && IsFirstTime)
        {
            IsFirstTime = false;
            gameOver();
        }
    }

    /// <summary>
    /// Unpauses after help. Mode 1 starts the timer and deactivates the Boxes group; other modes
    /// wait 1 second, then call animateDialog for helpDialog1 at two positions 2 seconds apart.
    /// </summary>
    IEnumerator hideHelpScreen()
    {
        animateDialog(helpScreen, new Vector3(-8.7f, 0f, 2f));
      
        GameManager.Instance.pauseStatus = false;
        if (GameManager.Instance.selectedMode == 1)
        {
            GameManager.Instance.startTimer = true;
            GameObject.Find("Boxes").SetActive(false);
        }
        else
        {
            yield return new WaitForSeconds(1f);
            animateDialog(helpDialog1, new Vector3(0f, 0.93f, 6f));
            yield return new WaitForSeconds(2f);
            animateDialog(helpDialog1, new Vector3(0f, 2.6f, 6f));
        }
    }

    void OnEnable()
    {
    }

    /// <summary>
    /// Continues a lost session after a rewarded video: health returns to 25 only if it had run
    /// out, time and the timer flags run again, the dialog closes, and IsFirstTime lets the end
    /// checks fire again.
    /// </summary>
    public void onRewardedVideoCompleted()
    {
        if (GameManager.Instance.PlayerHealth <= 0)
        {
            GameManager.Instance.PlayerHealth = 25;
        }
        Time.timeScale = 1;
        GameManager.Instance.startTimer = true;
        GameManager.Instance.gameoverStatus = false;
        GameManager.Instance.countingStatus = true;
        gameStatus = null;
        // Turns back on the parts showDialog hid for a loss, so a later dialog starts from the
        // full set.
        winText.SetActive(true);
        pauseText.SetActive(true);
        resumeBtnObj.SetActive(true);
        nextLevelBtn.SetActive(true);
        dialogBox.SetActive(false);
        IsFirstTime = true;
    }

    public void pauseButton()
    {
        // Scales the minimap to zero while the pause dialog is up; resumeBtn scales it back to 1.
        GameObject.Find("MiniMapCircle").transform.localScale = new Vector3(0, 0, 0);
        pauseGame();
    }

	/// <summary>
	/// Each input handler below changes its flag only while isGamePaused is false, so presses
	/// during a dialog are dropped.
	/// </summary>
	void AccelDown()
	{
		if (!isGamePaused())
		{
			isAccelEnabled = true;
		}
	}

	void AccelUp()
	{
		if (!isGamePaused())
		{
			isAccelEnabled = false;
		}
	}

	void BreakDown()
	{
		if (!isGamePaused())
		{
			isBreakEnabled = true;
		}
	}

	void BreakUp()
	{
		if (!isGamePaused())
		{
			isBreakEnabled = false;
		}
	}


	void DriveForward()
	{
		if (!isGamePaused())
		{
			// Each press flips the direction, while DriveBack forces it to false.
			isDriveEnabled = !isDriveEnabled;
		}
	}

	void SetCurrentCamera()
	{
		if (!isGamePaused())
		{
			// currentCamera starts at 1 from Start, and each press flips cameras by parity. At 2,
			// cameraArray[0] is on with the dashboard at x -8; at 3, cameraArray[1] is on with the
			// dashboard at x 0.
			GameManager.Instance.currentCamera++;
			if (GameManager.Instance.currentCamera % 2 == 0)
			{
				cameraArray[0].GetComponent<Camera>().enabled = true;
				cameraArray[1].GetComponent<Camera>().enabled = false;
				dashBoard.transform.localPosition = new Vector3(-8f, 0f, 6f);
			}
			else if (GameManager.Instance.currentCamera % 2 == 1)
			{
				cameraArray[0].GetComponent<Camera>().enabled = false;
				cameraArray[1].GetComponent<Camera>().enabled = true;
				dashBoard.transform.localPosition = new Vector3(0f, 0f, 6f);
			}
		}
	}

	void DriveBack()
	{
		if (!isGamePaused())
		{
			isDriveEnabled = false;
		}
	}

	/// <summary>
	/// Loss path: stops the timer flags, plays the sound and hands gameStatus "gameover" to
	/// showDialog.
	/// </summary>
	void gameOver()
	{
		GameObject.Find("MiniMapCircle").transform.localScale = new Vector3(0, 0, 0);
		GameManager.Instance.startTimer = false;
		GameManager.Instance.gameoverStatus = true;
		GameManager.Instance.countingStatus = false;
		gameStatus = "gameover";
		GameObject.Find("GameOverSound").GetComponent<AudioSource>().Play();
		showDialog();
	}

	void gameWin()
	{
		Debug.Log("GameWin");
		gameStatus = "win";
		GameObject.Find("MiniMapCircle").transform.localScale = new Vector3(0, 0, 0);
		GameManager.Instance.gameoverStatus = true;
		GameObject.Find("WinSound").GetComponent<AudioSource>().Play();
		// currentLevel is raised before the dialog, so replayBtn lowers it again after a win.
		GameManager.Instance.currentLevel++;

		// The saved trackcounter grows by one at most per win, only when the new level passes it,
		// and never past 10. For example, counter 3 with new level 4 saves 4, while replaying an
		// earlier level leaves it unchanged.
		int counter = PlayerPrefs.GetInt("trackcounter", 0);
		if (counter < 10 && GameManager.Instance.currentLevel > counter)
		{
			counter++;
			PlayerPrefs.SetInt("trackcounter", counter);
		}

		showDialog();
	}

    void pauseGame()
    {
        GameObject.Find("MiniMapCircle").transform.localScale = new Vector3(0, 0, 0);
        gameStatus = "pause";
        GameManager.Instance.pauseStatus = true;
        showDialog();
    }

	/// <summary>
	/// Each status hides the parts that don't belong to it; the win path enables the next button
	/// except after level 10, when currentLevel is 11.
	/// </summary>
	void showDialog()
	{
		if (gameStatus == "gameover")
		{
			winText.SetActive(false);
			pauseText.SetActive(false);
			resumeBtnObj.SetActive(false);
			nextLevelBtn.SetActive(false);
			gameOverText.SetActive(true);
			hideFeedBackBtn();
			StartCoroutine(ShowDialouge());

		}
		else if (gameStatus == "win")
		{
            gameOverText.SetActive(false);
			pauseText.SetActive(false);
			resumeBtnObj.SetActive(false);
			winText.SetActive(true);
			nextLevelBtn.SetActive(true);
			showFeedBackBtn();
			Debug.Log("Current Level " + GameManager.Instance.currentLevel);
			if (GameManager.Instance.currentLevel == 11)
			{
				nextLevelBtn.SetActive(false);
			}
			StartCoroutine(ShowDialouge());

		}
		else if (gameStatus == "pause")
		{
			winText.SetActive(false);
			gameOverText.SetActive(false);
			nextLevelBtn.SetActive(false);
			hideFeedBackBtn();
			StartCoroutine(ShowDialouge2());

		}
	}
    /// <summary>
    /// Time is frozen only after both waits, because WaitForSeconds counts scaled time and would
    /// never finish once timeScale is 0.
    /// </summary>
    IEnumerator ShowDialouge()
    {
		
			yield return new WaitForSeconds(0.3f);
	
	
        dialogBox.SetActive(true);

        StartCoroutine(pause());
    }
    IEnumerator pause()
    {
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 0;
    }
	/// <summary>
	/// The pause path freezes time once the dialog shows.
	/// </summary>
	IEnumerator ShowDialouge2()
	{
		
			yield return new WaitForSeconds(0.5f);
	
        
			dialogBox.SetActive(true);
			Time.timeScale = 0;
		
  
	}

    public void hideFeedBackBtn()
    {
    }

    public void showFeedBackBtn()
    {
    }

    /// <summary>
    /// Undoes pauseGame by clearing pauseStatus, restoring time, the minimap and audio, and closing
    /// the dialog.
    /// </summary>
    public void resumeBtn()
    {
        GameManager.Instance.pauseStatus = false;
        Time.timeScale = 1;
		GameObject.Find("MiniMapCircle").transform.localScale = new Vector3(1, 1, 1);
		AudioListener.pause = false;
        dialogBox.SetActive(false);
    }

    public void mainMenuBtn()
    {
        Application.LoadLevel("MainMenu");
    }

    public void mainMenuBtnInFreeMode()
    {
       
        // Free-mode exit clears the Env and Survival prefs, so the next session does not start in
        // survival mode.
        PlayerPrefs.SetInt("Env", 0);
        print("the value of environment is" + PlayerPrefs.GetInt("Env"));
        PlayerPrefs.SetInt("Survival", 0);
        Application.LoadLevel("MainMenu");
	}

    


    public void replayBtn()
    {
        // gameWin already raised currentLevel after a win, so it is lowered before reloading the
        // same scene.
        if (gameStatus == "win")
            GameManager.Instance.currentLevel--;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void NextBtn()
    {
        // Loads the scene at build index currentLevel + 1; after winning level 3, currentLevel is
        // already 4, so index 5 loads.
        Application.LoadLevel(GameManager.Instance.currentLevel + 1);
    }

    void resetFinalDialog()
    {
        winText.SetActive(true);
        gameOverText.SetActive(true);
        pauseText.SetActive(true);
        nextLevelBtn.SetActive(true);
    }

    /// <summary>
    /// True while paused or after an end; every in-game input handler checks it.
    /// </summary>
    public bool isGamePaused()
    {
        if (GameManager.Instance.pauseStatus || GameManager.Instance.gameoverStatus)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    // Boxes
    IEnumerator loadBoxes(int num)
    {
        Debug.Log("Box number " + num);
        GameObject.Find("Box" + num).SetActive(false);
        GameManager.Instance.numBoxes++;
        GameObject.Find("BoxSound").GetComponent<AudioSource>().Play();
        if (GameManager.Instance.numBoxes == 3)
        {
            GameManager.Instance.numBoxes = 0;
            animateDialog(GameObject.Find("HelpDialog2"), new Vector3(0f, 0.93f, 6f));
            yield return new WaitForSeconds(2f);
            animateDialog(GameObject.Find("HelpDialog2"), new Vector3(0f, 2.6f, 6f));
            GameManager.Instance.startTimer = true;
            initialTime = Time.timeSinceLevelLoad;
            GameManager.Instance.countingStatus = true;
        }
    }

    IEnumerator showNotification(GameObject gameObj)
    {
        animateDialog(gameObj, new Vector3(0f, 0f, 6f));
        yield return new WaitForSeconds(2f);
        animateDialog(gameObj, new Vector3(-8f, 0f, 6f));
    }

    void animateDialog(GameObject gameObj, Vector3 points)
    {
    }

    private void stopEnvironment()
    {
        Debug.Log("Stop Environment called!");
        Time.timeScale = 0;
    }

    private void resumeEnvironment()
    {
        Time.timeScale = 1;
    }

    void levelMapIndicator()
    {
        GameManager.Instance.ZoomInOutModifier(
            GameObject.Find("Pin"),
            0.5f,
            40f, 1f, 40f);
    }

    IEnumerator showDialogafterwait()
    {
        if (gameStatus == "pause")
        {
            yield return new WaitForSeconds(0);
        }
        else
        {
            yield return new WaitForSeconds(3);
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
    }

    public void rateUsBtn()
    {
    }

    public void moreFunBtn()
    {
    }

    public void supportGame()
    {
        SupportDialog.SetActive(true);
    }

    public void giveDonation()
    {
        SupportDialog.SetActive(false);
    }

    public void noThanksBtn()
    {
        SupportDialog.SetActive(false);
    }

    /// <summary>
    /// Fades in over 0.5 s, waits 0.6 s, then fades out over 1 s; the waits use scaled time, so
    /// they stall while timeScale is 0.
    /// </summary>
    public IEnumerator fade()
    {
        Fader.Instance.FadeIn(.5f);
        yield return new WaitForSeconds(0.6f);
        Fader.Instance.FadeOut(1f);
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Help freezes time through timeScale alone and leaves pauseStatus unchanged; closeHelp sets
    /// timeScale back to 1 and shows the minimap again.
    /// </summary>
    public void showHelp()
    {
        GameObject.Find("MiniMapCircle").transform.localScale = new Vector3(0, 0, 0);
        Time.timeScale = 0;
        helpDiag.SetActive(true);

    }

    public void closeHelp()
    {
        GameObject.Find("MiniMapCircle").transform.localScale = new Vector3(1, 1, 1);
        Time.timeScale = 1;
        helpDiag.SetActive(false);

    }
}
