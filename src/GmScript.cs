/*
 * Central controller for one level, reached through the static instance, which owns lives, score,
 * the countdown, pause and end screens, and audio. Pickup and collision scripts call NewBall,
 * lifeChange, SetScore, playAudio and winGame. NewBall uses Invoke to reach newBallinvoke, which a
 * second later calls StartColl, while Update blinks the respawned ball, runs the clock and detects
 * loss by timeout or by Lives reaching -1. The score starts from MSuperClass.gameScore and is
 * written back on a win. nextLevels then checks it against a per-level threshold before loading
 * the next scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GmScript : MonoBehaviour {

	/// <summary>
	/// Set in the constructor to the first instance built. Every other script reaches the
	/// controller through it.
	/// </summary>
	public static GmScript instance;

	/// <summary>
	/// Spare lives. -1 means the game is over, and lifeChange caps the count at 3.
	/// </summary>
	public int Lives = 2;
	public GameObject CurrentLevel;
	public GameObject mousePoint;
	[HideInInspector]
	public GameObject mousePointref;
	public GameObject ballref;

	Colliusion ballCollision;
	bool isNewBall;
  	Animator  anim;

	int scoreValue = 0;

	bool scoreUpdate = true;

	public Text Gameover;
	public Text Score;
	public Text timeText;
	public Text Leveltex;
	public Text needScore;
	public string pointNeeds;
	public GameObject Panel;
	public GameObject finalPanel;
	public GameObject ScreenDim;
	public Button ContinueButton;
	public Button nextLevel;
	public AudioClip extraLifeAudio;
	public AudioClip timeOut;
	public AudioClip popsound;
	public AudioClip GameEndClip;

	[HideInInspector]
	public Color BalloonColor;
	public float time = .3f;


	public GameObject emitter;

	[HideInInspector]
	public AudioSource  maudio;
	public AudioSource bgMusic;
	public Text needMore;

	bool isSolid = true;

	public List<Image> Images;

	/// <summary>
	/// The first instance built becomes instance. A later one destroys its own game object.
	/// </summary>
	public GmScript()
	{
		if (instance==null)
		{
			instance=this;
		}
		else if (instance!=this)
		{
			Destroy(gameObject);
		}
		Images = new List<Image>();
	}

	void Awake()
	{
    	maudio = GetComponent<AudioSource>();
		// With sound on, both play at half volume.
		if (!MSuperClass.soundOn)
		{
			maudio.volume=0;
			bgMusic.volume=0;
		}
		else
		{
			
			maudio.volume=0.5f;
			bgMusic.volume=0.5f;
		}
	}
	


	// Use this for initialization
	void Start () {
		// This array is indexed by MSuperClass.ColorIndex below, so that index must be within the
		// uiBalloon sheet.
		Sprite[] mySprites = Resources.LoadAll<Sprite>("uiBalloon");
		Leveltex.text = CurrentLevel.name;


		PlayerPrefs.SetInt("currentTheme",MSuperClass.theme);



		scoreValue = MSuperClass.gameScore;
		Time.timeScale = 1;
		// BallVelocity moves this pointer object to the cursor on every fixed step.
		mousePointref = Instantiate(mousePoint, Vector3.zero, Quaternion.identity) as GameObject;
		
		Gameover.gameObject.SetActive(false);
		nextLevel.gameObject.SetActive(false);
		// A change of 0 only redraws the life icons for the current Lives.
		lifeChange(0);

		needMore.gameObject.SetActive(false);

		ScreenDim.SetActive(false);
		Panel.SetActive(false);
		timeText.text="Time : "+RealtimeValue;

		ballref.GetComponent<SpriteRenderer>().sprite = mySprites[MSuperClass.ColorIndex];
		BalloonColor = ballref.GetComponent<SpriteRenderer>().color;
		
		needScore.text = "score needed : "+pointNeeds;
	
	}
	
	public void NewBall(Vector3 lastplace)
	{

		// Colliusion calls this before it decrements Lives, so the value here is the count before
		// the loss. With Lives 1 the ball respawns and Lives falls to 0; with Lives 0 there is no
		// respawn and Lives falls to -1. There is also no respawn with 2 seconds or less left.
		if (Lives>0&&RealtimeValue>2)
		{
			Invoke("newBallinvoke",1);
		}
	}

	void newBallinvoke()
	{
		ballref.SetActive(true);

		ballCollision = ballref.GetComponent<Colliusion>();
		// The revived ball cannot collide for one second. StartColl re-arms it and makes it fully
		// opaque.
		ballCollision.isAlive=false;


		Invoke("StartColl",1);
		isNewBall=true;
		lifeChange(0);
	}

	void StartColl()
	{
		ballCollision.isAlive=true;
		isNewBall=false;
		BalloonColor.a=1;
		ballref.GetComponent<SpriteRenderer>().color=BalloonColor;



	}

	float timer = 0;
	float realTimer = 0;
	public float RealtimeValue;
	float countdownStep = 1;

	bool warnLowTime = true;
	bool isWin;
	bool endlife = true;
	void Update () {


		// While isNewBall is set, the ball blinks. With time 0.3 it drops to alpha 0.4 after 0.15
		// s and returns to 1 at 0.3 s, then the cycle repeats.
		if (isNewBall)
		{
			timer+=Time.deltaTime;
			if (timer>time)
			{
				timer=0;
				isSolid=true;
				BalloonColor.a=1;
				ballref.GetComponent<SpriteRenderer>().color=BalloonColor;
			}
			else if (timer>time/2&&isSolid)
			{
				isSolid=false;
				BalloonColor.a=0.4f;
				ballref.GetComponent<SpriteRenderer>().color=BalloonColor;
			}

		}

		// Clearing endlife makes this run once. makelifezero shows the game-over panel 3 seconds
		// later.
		if (Lives==-1&&endlife)
		{

			endlife=false;
			Invoke("makelifezero",3);
			if (maudio.isPlaying)
			{
				maudio.Stop();
			}
			bgMusic.Stop();



		}

		// The score text is redrawn only when SetScore or lifeChange has flagged a change.
		if (scoreUpdate)
		{ 
			scoreUpdate =!scoreUpdate;
			Score.text = "Score : "+scoreValue;
		}

		// Escape pauses the game. With timeScale at 0, deltaTime is 0, so the blink timer and the
		// countdown stop.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Panel.SetActive(true);
			ScreenDim.SetActive(true);
			Time.timeScale=0;
			bgMusic.Stop();
			if (maudio.isPlaying)
			{
				maudio.Stop();

			}
		}


		// The countdown uses scaled deltaTime, so it halts while paused. It drops 1
		// per `countdownStep` seconds and stops once lives are -1.
		realTimer+=Time.deltaTime;
		if (realTimer>countdownStep&&RealtimeValue>0&&Lives!=-1)
		{
			realTimer=0;
			RealtimeValue-=1;
			timeText.text="Time : "+RealtimeValue;
		}
		// Timeout. Dropping straight to -1 keeps this branch from running again. The ball is
		// destroyed and Lives is set to -1.
		if (RealtimeValue == 0)
		{
			
			RealtimeValue-=1;
			Instantiate(emitter,ballref.transform.position,Quaternion.identity);
			Invoke("makelifezero",3);
			maudio.loop=false;
			maudio.Stop();
			bgMusic.Stop();


			Lives=-1;
			
			Destroy(ballref);
			
		}
		// Under 10 seconds the warning clip loops; clearing warnLowTime keeps it from restarting
		// every frame.
		if (RealtimeValue<10&&warnLowTime&&!isWin)
		{
			warnLowTime=false;
			maudio.clip=timeOut;
			maudio.loop=true;
			maudio.Play();
		}
		// Once a pickup lifts the clock above 10, the warning loop stops and the pop clip plays
		// once.
		if (RealtimeValue>10&& !warnLowTime)
		{warnLowTime=true;
		

			maudio.Stop();
			maudio.loop=false;
			maudio.clip=popsound;
			maudio.Play();

		}


	}




	/// <summary>
	/// Shows the game-over panel with Continue disabled.
	/// </summary>
	void makelifezero()
	{


		Gameover.gameObject.SetActive(true);
		Panel.SetActive(true);
		ScreenDim.SetActive(true);
		ContinueButton.interactable=false;
	
	}


	/// <summary>
	/// Plays whatever clip maudio currently holds, which may be the warning or end clip.
	/// </summary>
	public void playAudio()
	{
		GetComponent<AudioSource>().Play();
	}

	public void ExtraLifePlay()
	{
		GetComponent<AudioSource>().PlayOneShot(extraLifeAudio);
	}

	public void SetScore(int val)
	{
		scoreValue+=val;
		scoreUpdate=true;
	}

	/// <summary>
	/// Lives above 3 become 20 points each. At 3 lives, +1 gives 4, the loop runs once, Lives
	/// returns to 3 and 20 points are added; the icons are not redrawn in that case.
	/// </summary>
	public void lifeChange(int amount)
	{
		Lives +=amount;

		if	(Lives>3)
		{
			while (Lives>3)
			{
				Lives--;
				scoreValue+=20;
			}
			scoreUpdate=true;
			return;
		}

		
			
		foreach (Image im in Images)
		{
			im.gameObject.SetActive(false);
		}

		// Shows the first Lives icons, so Images needs at least that many entries. At -1 the loop
		// does not run and every icon stays hidden.
		for (int i =0;i<Lives;i++)
		{
			Images[i].gameObject.SetActive(true);
		}
	}

	public void winGame()
	{
		isWin=true;
		maudio.Stop();

		Gameover.text="You Won!";
		Gameover.gameObject.SetActive(true);
		ContinueButton.gameObject.SetActive(false);
		nextLevel.gameObject.SetActive(true);
		// -1 halts both the countdown and the timeout branch, and isWin blocks the low-time
		// warning.
		RealtimeValue = -1;
		maudio.loop = false;
		maudio.clip = GameEndClip;
		maudio.Play();
		bgMusic.Stop();
		// On Level_09 the final panel is shown instead of the usual panel, 4 seconds after the
		// win.
		if (!(CurrentLevel.name == "Level_09"))
		{
			Invoke("winGameUiVis", 4);
		}
		else
		{
			Invoke("finalGame",4);
		}
		// Passes the score to the next scene and to the threshold checks in nextLevels.
		MSuperClass.gameScore=scoreValue;

	}
	 
	void  winGameUiVis()
	{
		Panel.SetActive(true);
		ScreenDim.SetActive(true);
	}

	void finalGame()
	{
		Gameover.gameObject.SetActive(false);

		finalPanel.gameObject.SetActive(true);
	}

	/// <summary>
	/// Music restarts after 2 seconds; setting warnLowTime again lets a low clock replay its warning.
	/// </summary>
	public void ContinueButtonClick()
	{
		Panel.SetActive(false);
		ScreenDim.SetActive(false);
		Time.timeScale=1;
		bgMusic.PlayDelayed(2);
		warnLowTime=true;
	}

	/// <summary>
	/// Also runs when the app is paused: it opens the pause panel, freezes time and stops the
	/// music, but leaves maudio playing.
	/// </summary>
	void OnApplicationPause()
	{

		Panel.SetActive(true);
		ScreenDim.SetActive(true);
		Time.timeScale=0;
		bgMusic.Stop();


	}
	void OnApplicationQuit()
	{
		PlayerPrefs.Save();
		
	}

	/// <summary>
	/// Level_01 checks the local score. Later levels check MSuperClass.gameScore, which winGame has
	/// already set to the same value. Passing loads the next scene, raises the saved Levels value
	/// if it is lower, saves the score and destroys this controller. Failing shows needMore and
	/// disables the button.
	/// </summary>
	public void nextLevels()
	{
		switch (CurrentLevel.name)
		{
			
			
		   case "Level_01":
			if (scoreValue>80)
			{
				Application.LoadLevel("Level_02");
				
					if (PlayerPrefs.GetInt("Levels")<2)
					{
					
						PlayerPrefs.SetInt("Levels",2);
					}
				

		
				PlayerPrefs.SetInt("gameScore",MSuperClass.gameScore);
				
				
				Destroy(gameObject);

				MSuperClass.gameScore=scoreValue;
			}
			else
			{
				needMore.gameObject.SetActive(true);
				nextLevel.interactable = false;
			}
			   break;
			
			
		   case "Level_02":

			   
			   if (MSuperClass.gameScore>170)
			   {
				   Application.LoadLevel("Level_03"); 



				   if (PlayerPrefs.GetInt("Levels") < 3)
				   {

					   PlayerPrefs.SetInt("Levels", 3);
				   }
				   PlayerPrefs.SetInt("gameScore", MSuperClass.gameScore);

				   Destroy(gameObject);

				   MSuperClass.gameScore = scoreValue;
			   }
			   else
			   {
				   needMore.gameObject.SetActive(true);
				   nextLevel.interactable = false;
			   }

			   break;
			
			
		   case "Level_03":
			   if (MSuperClass.gameScore>290)
			   {
			   Application.LoadLevel("Level_04");

			   if (PlayerPrefs.GetInt("Levels")<4)
			   {
				   
				   PlayerPrefs.SetInt("Levels",4);
			   }
			   PlayerPrefs.SetInt("gameScore",MSuperClass.gameScore);

			   Destroy(gameObject);

			   MSuperClass.gameScore=scoreValue;
			   }
			   else
			   {
				   needMore.gameObject.SetActive(true);
				   nextLevel.interactable = false;
			   }
			   break;


		   case "Level_04":
			   if (MSuperClass.gameScore>390)
			   {
			   Application.LoadLevel("Level_05");
				   if (PlayerPrefs.GetInt("Levels")<5)
				   {
					   PlayerPrefs.SetInt("Levels",5);
				   }
			   PlayerPrefs.SetInt("gameScore",MSuperClass.gameScore);	
			   Destroy(gameObject);

			   MSuperClass.gameScore=scoreValue;
			   }
			   else
			   {
				   needMore.gameObject.SetActive(true);
				   nextLevel.interactable = false;
			   }
			   break;


		   case "Level_05":
			   if (MSuperClass.gameScore>500)
			   {
			   Application.LoadLevel("Level_06");
				   if (PlayerPrefs.GetInt("Levels")<6)
				   {
					   PlayerPrefs.SetInt("Levels",6);
				   }
			   PlayerPrefs.SetInt("gameScore",MSuperClass.gameScore);
			   Destroy(gameObject);

			   MSuperClass.gameScore=scoreValue;
			   }
			   else
			   {
				   needMore.gameObject.SetActive(true);
				   nextLevel.interactable = false;
			   }
			   break;
			
			
		   case "Level_06":
			   if (MSuperClass.gameScore>610)
			   {
			   
			   Application.LoadLevel("Level_07");

			   if (PlayerPrefs.GetInt("Levels")<7)
			   {
				   
				   PlayerPrefs.SetInt("Levels",7);
			   }
			   PlayerPrefs.SetInt("gameScore",MSuperClass.gameScore);
			   Destroy(gameObject);
			   MSuperClass.gameScore=scoreValue;
			   
			   }
			   else
			   {
				   needMore.gameObject.SetActive(true);
				   nextLevel.interactable = false;
			   }
			   break;

		   case "Level_07":
			   if (MSuperClass.gameScore>730)
			   {
			   Application.LoadLevel("Level_08");

			   if (PlayerPrefs.GetInt("Levels")<8)
			   {
				   
						   PlayerPrefs.SetInt("Levels",8);
			   }

			   PlayerPrefs.SetInt("gameScore",MSuperClass.gameScore);
			   Destroy(gameObject);

			   MSuperClass.gameScore=scoreValue;
			   }
			   else
			   {
				   needMore.gameObject.SetActive(true);
				   nextLevel.interactable = false;
			   }
			   break;

		   case "Level_08":
			   if (MSuperClass.gameScore > 850)
			   {
				   Application.LoadLevel("Level_09");

				   // Here Levels is set to 9 without comparing it to the saved value.
				   PlayerPrefs.SetInt("Levels", 9);

				   PlayerPrefs.SetInt("gameScore", MSuperClass.gameScore);
				   Destroy(gameObject);

				   MSuperClass.gameScore = scoreValue;
			   }
			   else
			   {
				   needMore.gameObject.SetActive(true);
				   nextLevel.interactable = false;
			   }
			   break;

		   // The Level_09 win leads to finalGame instead, so this case does nothing.
		   case "Level_09":


			   break;


		}
	}

	public void Restart()
	{
		Destroy(gameObject);
		Application.LoadLevel(CurrentLevel.name);
	}

	public void ExitGame()
	{
		Application.Quit();
	}

	public void MainMenu()
	{
		Application.LoadLevel("Level_menu");
		
	}

	/// <summary>
	/// Pauses the game exactly as Escape does.
	/// </summary>
	public void CloseButton()
	{
		Panel.SetActive(true);
		ScreenDim.SetActive(true);
		Time.timeScale=0;
		bgMusic.Stop();
		if (maudio.isPlaying)
		{
			maudio.Stop();
			
		}
	}
}
