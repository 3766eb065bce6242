/*
 * Runs the game's screen flow as a state machine on menuState, polled every frame in Update. Start
 * finds the players, health manager, gun, scoreboard and music player by tag, then hides
 * everything except the main menu and disables movement and the gun. From MAIN, Space starts a
 * round that passes through READY and GO, each shown for menuTimerDuration seconds, before the gun
 * is enabled in GAME. Nothing in this class sets the win states or hasGameEnded; both are public
 * fields. Once they are set, Escape returns to the main menu and clears the scores, while Space
 * restarts a round and keeps the scores.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour
{
	public GameObject player1;
	public GameObject player2;
	public GameObject healthManager;
	public GameObject mainMenu;
	public GameObject helpMenu;
	public GameObject creditsMenu;
	public GameObject readyMenu;
	public GameObject goMenu;
	public GameObject p1WinMenu;
	public GameObject p1PerfectMenu;
	public GameObject p2WinMenu;
	public GameObject p2PerfectMenu;

	public bool hasGameEnded;

	/// <summary>
	/// Component references cached in Start, so Update never searches by tag.
	/// </summary>
	GunScript gunScript;
	HealthManagerScript healthManagerScript;
	Player1MovementScript p1MovementScript;
	Player2MovementScript p2MovementScript;
	BackgroundMusicPlayerScript bgmPlayerScript;
	ScoreBoardScript scoreBoardScript;

	public MENU menuState;

	/// <summary>
	/// Seconds spent in the current READY or GO phase; it is zeroed on each transition so the next
	/// phase gets its full duration.
	/// </summary>
	public float menuTimer;
	public float menuTimerDuration;

	// Use this for initialization
	void Start()
	{
		// The players and the health manager must be looked up before they are deactivated below,
		// because FindWithTag only finds active objects.
		player1 = GameObject.FindWithTag("Player1");
		player2 = GameObject.FindWithTag("Player2");
		p1MovementScript = player1.GetComponent<Player1MovementScript>();
		p2MovementScript = player2.GetComponent<Player2MovementScript>();
		healthManager = GameObject.FindWithTag("HealthManager");
		healthManagerScript = healthManager.GetComponent<HealthManagerScript>();
		gunScript = GameObject.FindWithTag("MainCamera").GetComponent<GunScript>();
		scoreBoardScript = GameObject.FindWithTag("ScoreBoardManager").GetComponent<ScoreBoardScript>();
		bgmPlayerScript = GameObject.FindWithTag("BGMPlayer").GetComponent<BackgroundMusicPlayerScript>();

		// Until Space is pressed no player input moves anything and the gun cannot fire.
		p1MovementScript.enabled = false;
		p2MovementScript.enabled = false;
		player1.SetActive(false);
		player2.SetActive(false);
		healthManager.SetActive(false);
		helpMenu.SetActive(false);
		creditsMenu.SetActive(false);
		readyMenu.SetActive(false);
		goMenu.SetActive(false);
		p1WinMenu.SetActive(false);
		p1PerfectMenu.SetActive(false);
		p2WinMenu.SetActive(false);
		p2PerfectMenu.SetActive(false);
		gunScript.enabled = false;

		menuTimer = 0.0f;
		// READY and GO each last 0.5 s, so play begins about one second after Space.
		menuTimerDuration = 0.5f;
		hasGameEnded = false;
	}

	// Update is called once per frame
	void Update()
	{
		// One else-if chain, so at most one menu transition happens per frame.
		if (menuState == MENU.MAIN)
		{
			if (Input.GetKeyDown(KeyCode.Space))
			{
				StartGame();
				bgmPlayerScript.PlayGameMusic();
				menuState = MENU.READY;
				// The score display appears only once a round starts and is hidden again when
				// Escape leaves the end screen.
				scoreBoardScript.scoreObject.SetActive(true);
			}
			else if (Input.GetKeyDown(KeyCode.F1))
			{
				ShowHelp();
				menuState = MENU.HELP;
			}
			else if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				ShowCredits();
				menuState = MENU.CREDITS;
			}
			else if (Input.GetKeyDown(KeyCode.Escape))
			{
				QuitGame();
			}
		}
		else if (menuState == MENU.HELP)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				helpMenu.SetActive(false);
				menuState = MENU.MAIN;
			}
		}
		else if (menuState == MENU.CREDITS)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				creditsMenu.SetActive(false);
				menuState = MENU.MAIN;
			}
		}
		else if (menuState == MENU.READY)
		{
			// Frame-rate independent: at 60 fps deltaTime is about 0.0167, so about 30 frames
			// reach 0.5 s.
			menuTimer += Time.deltaTime;

			if (menuTimer >= menuTimerDuration)
			{
				ShowGo();
				readyMenu.SetActive(false);
				menuTimer = 0.0f;
				menuState = MENU.GO;
			}
		}
		else if (menuState == MENU.GO)
		{
			menuTimer += Time.deltaTime;

			if (menuTimer >= menuTimerDuration)
			{
				goMenu.SetActive(false);
				menuTimer = 0.0f;
				// The gun is enabled only after GO clears, so shooting cannot start during the
				// countdown.
				gunScript.enabled = true;
				menuState = MENU.GAME;
			}
		}

		// This block runs after the chain above and does not depend on it; while a win state
		// holds, its panel is re-activated every frame until Escape or Space changes menuState.
		if (hasGameEnded)
		{
			if (menuState == MENU.P1WIN)
			{
				ShowP1Win();
			}
			else if (menuState == MENU.P1PERFECT)
			{
				ShowP1Perfect();
			}
			else if (menuState == MENU.P2WIN)
			{
				ShowP2Win();
			}
			else if (menuState == MENU.P2PERFECT)
			{
				ShowP2Perfect();
			}

			if (Input.GetKeyDown(KeyCode.Escape))
			{
				// Only one result panel can be active, since menuState selects exactly one, so
				// hiding the first active one is enough.
				if (p1WinMenu.activeInHierarchy)
				{
					p1WinMenu.SetActive(false);
				}
				else if (p1PerfectMenu.activeInHierarchy)
				{
					p1PerfectMenu.SetActive(false);
				}
				else if (p2WinMenu.activeInHierarchy)
				{
					p2WinMenu.SetActive(false);
				}
				else if (p2PerfectMenu.activeInHierarchy)
				{
					p2PerfectMenu.SetActive(false);
				}

				// Returning to the menu resets health, hides the players, and switches to the menu
				// music.
				healthManagerScript.ResetGame();
				healthManager.SetActive(false);
				player1.SetActive(false);
				player2.SetActive(false);
				ShowMainMenu();
				menuState = MENU.MAIN;
				bgmPlayerScript.PlayMainMenuMusic();
				scoreBoardScript.player1Score = 0;
				scoreBoardScript.player2Score = 0;
				// The zeros are written into the text before it is hidden, so the next round's
				// display starts at 0 - 0.
				scoreBoardScript.UpdateScore();
				scoreBoardScript.scoreObject.SetActive(false);
			}

			// A rematch goes straight to READY without the main menu, and both scores carry over.
			if (Input.GetKeyDown(KeyCode.Space))
			{
				if (p1WinMenu.activeInHierarchy)
				{
					p1WinMenu.SetActive(false);
				}
				else if (p1PerfectMenu.activeInHierarchy)
				{
					p1PerfectMenu.SetActive(false);
				}
				else if (p2WinMenu.activeInHierarchy)
				{
					p2WinMenu.SetActive(false);
				}
				else if (p2PerfectMenu.activeInHierarchy)
				{
					p2PerfectMenu.SetActive(false);
				}

				healthManagerScript.ResetGame();
				StartGame();
				menuState = MENU.READY;
			}
		}
	}

	/// <summary>
	/// Hides every menu, activates both players with their movement and the health manager, then
	/// shows READY. Callers must set menuState to READY themselves. The gun stays disabled here and
	/// is enabled only when GO ends.
	/// </summary>
	public void StartGame()
	{
		mainMenu.SetActive(false);
		helpMenu.SetActive(false);
		creditsMenu.SetActive(false);
		player1.SetActive(true);
		player2.SetActive(true);
		p1MovementScript.enabled = true;
		p2MovementScript.enabled = true;
		healthManager.SetActive(true);
		ShowReady();
	}

	/// <summary>
	/// These Show methods only activate a panel; each caller hides it later.
	/// </summary>
	public void ShowMainMenu() {
		mainMenu.SetActive(true);
	}

	public void ShowReady() {
		readyMenu.SetActive(true);
	}
	
	public void ShowGo() {
		goMenu.SetActive(true);
	}

	public void ShowP1Win() {
		p1WinMenu.SetActive(true);
	}

	public void ShowP1Perfect() {
		p1PerfectMenu.SetActive(true);
	}

	public void ShowP2Win() {
		p2WinMenu.SetActive(true);
	}

	public void ShowP2Perfect() {
		p2PerfectMenu.SetActive(true);
	}

	public void ShowHelp() {
		helpMenu.SetActive(true);
	}

	public void ShowCredits() {
		creditsMenu.SetActive(true);
	}

	/// <summary>
	/// Application.Quit has no effect when running inside the Unity editor.
	/// </summary>
	public void QuitGame() {
		Application.Quit();
	}
}
