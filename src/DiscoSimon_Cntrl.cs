/*
 * Runs a repeat-the-sequence dance game as a state machine that advances in UpdateDelta, where
 * each timed state checks m_GameStateTimer and calls setGameState to move on. A random 99-step
 * master list is built once per game, and the active dance list grows by one master entry for each
 * round the player completes. In each round the demo lights every step of the list in order, then
 * the four buttons are checked against the same list through the shared index m_DanceIndex. Score,
 * high score, lives, hint capacity, audio settings and a one-shot purchase banner flag are read
 * from and saved to PlayerPrefs. Start must build the buttons before the menu, because the menu
 * layout uses m_ButtonBottom.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class DiscoSimon_Cntrl : SYMEDOR_MonoBehavior {
	// Sound Effects
	public AudioClip Sound_Blue;
	/// <summary>
	/// The four clips are paired with the buttons: red with the cat, yellow with the witch, green
	/// with the pumpkin and blue with the skeleton. Each clip is both the button's touch-down sound
	/// and the sound played when the demo lights that step, so changing a pairing means editing
	/// setupUIButtons and playNextDemoStep together.
	/// </summary>
	public AudioClip Sound_Green;
	public AudioClip Sound_Red;
	public AudioClip Sound_Yellow;
	public AudioClip MenuSelect;
	
    /// <summary>
    /// Firework prefab cloned by ShootFirework. launchFireworks and showCelebration pick one of the
    /// five start points at random and read its transform, so all five must be assigned in the
    /// scene.
    /// </summary>
    public Transform firework;
    public GameObject fwStartPoint_1;
    public GameObject fwStartPoint_2;
    public GameObject fwStartPoint_3;
    public GameObject fwStartPoint_4;
    public GameObject fwStartPoint_5;
	
	// Game State Vars
	private int					m_Hints						= 0;
	/// <summary>
	/// Number of rounds completed in this game. It is also the value shown in the header and
	/// compared against the high score.
	/// </summary>
	private int					m_Score						= 0;
	private int					m_LastScore					= 0;
	/// <summary>
	/// Position in m_DanceList, shared by demo playback and player input. playNextDemoStep and
	/// checkPlayerChoice both advance it, and it is zeroed whenever a phase or round restarts.
	/// </summary>
	private int					m_DanceIndex				= 0;
	/// <summary>
	/// In PlayDemo, false means the buttons are in their normal look and waiting 0.45 s before the
	/// next step is lit. True means a step is lit and waiting 0.65 s before showGameButtons clears
	/// it.
	/// </summary>
	private bool				m_DemoStepLight				= false;
	private float				m_GameStateTimer			= 0f;
	private int					m_HighScore					= 0;
	/// <summary>
	/// Number of hints given at each refill. It loads as 1 when no value is saved, a purchase
	/// raises it to 2 or 3, and refund sets it back to 1.
	/// </summary>
	int                         m_HintsMax                  = 1;
	/// <summary>
	/// Counts time for the celebration cycle in MileStone and Win, stepping showCelebration about
	/// every 0.1 s.
	/// </summary>
	private float				m_WinTimer					= 0;
	/// <summary>
	/// Remaining lives. A saved value of -1, which is the read default in Start, becomes 3 lives.
	/// </summary>
	private int					m_Continue					= 0;

	// Game State Lists
	private List<DanceAction>	m_DanceList					= new List<DanceAction>();
	/// <summary>
	/// The master list holds the whole random sequence for a game. The dance list is always a
	/// prefix of it, starting at one entry and gaining the next master entry in resetStage after
	/// each completed round.
	/// </summary>
	private List<DanceAction>	m_MasterList				= new List<DanceAction>();
	/// <summary>
	/// Holds the last animation number each button played. It starts on the alternate values so the
	/// first correct cat press plays dance1; the next one sees 1 and plays dance5, then dance1
	/// again, and so on. The other three buttons alternate between 2 and 6, 3 and 7, and 4 and 8 in
	/// the same way.
	/// </summary>
	private	int[]				m_LastDance					= {5, 6, 7, 8};

	// UI Elements
	private UIStaticImage 		m_imgReady					= null;
	private UIStaticImage 		m_imgAwesome				= null;
	private UIStaticImage 		m_imgGoodJob				= null;
	private UIStaticImage 		m_imgGo						= null;
	private UIStaticImage 		m_imgOops					= null;
	private UIStaticImage 		m_imgWin					= null;
	private UIStaticImage 		m_imgPlusOne				= null;
	private UIStaticImage 		m_imgMinusOne				= null;
	private UIStaticImage		m_imgPlus10					= null;
	private UIStaticImage		m_imgPlus25					= null;
	private UIStaticImage		m_imgPlus50					= null;
	private UIStaticImage		m_imgHintx2					= null;
	private UIStaticImage		m_imgHintx3					= null;
	private UIVerticalLayout	m_mnuLayout					= null;
	private UIVerticalLayout	m_HelpLayout				= null;
	private UIVerticalLayout	m_TryAgainLayout			= null;
	private GameState 			m_State 					= GameState.FadeIn;
	/// <summary>
	/// Set only by setGameState, and only for the states it lists. btnResume_onClick reads it to
	/// decide where a pause returns to.
	/// </summary>
	private GameState			m_PreviousState				= GameState.FadeIn;
	private UIGlowButton		m_btnCat					= null;
	private UIGlowButton		m_btnWitch					= null;
	private UIGlowButton		m_btnPumpkin				= null;
	private UIGlowButton		m_btnSkeleton				= null;
	private UIStaticImage		m_imgCat					= null;
	private UIStaticImage		m_imgWitch					= null;
	private UIStaticImage		m_imgPumpkin				= null;
	private UIStaticImage		m_imgSkeleton				= null;
	private UIStaticImage		m_imgHints					= null;
	private UIStaticImage		m_imgX0						= null;
	private UIStaticImage		m_imgX1						= null;
	private UIStaticImage		m_imgX2						= null;
	private UIStaticImage		m_imgX3						= null;
	private UIClickButton		btnGameOver					= null;
	private UIClickButton		btnExtraLives				= null;
	private UIButton			btnGameStart				= null;
	private UIClickButton		btnMenu						= null;
	private UIClickButton 		btnHint						= null;
	
	// System Vars
	private int                 maxWidthOrHeightForSD       = 960;
	/// <summary>
	/// Screen-size thresholds checked in Start. A width or height of at least 960 gives scale 1.5,
	/// at least 1536 gives 2.5, and a width under 480 gives 0.8 in the end whatever the height.
	/// </summary>
	private int                 maxWidthOrHeightForIPS      = 1536;
	private float               m_Scale                     = 1.25f;
	/// <summary>
	/// Length of the master list. When the dance list already holds this many moves, resetStage
	/// calls playerWon instead of adding a step.
	/// </summary>
	private int                 m_MaxMoves                  = 99;
    private System.Random       m_Random                    = new System.Random();
	public LevelMusicManager	musicManager				= null;
	private Score               m_ShowScore                 = null;
	private HighScore           m_ShowHighScore             = null;
	private Score				m_ShowLives					= null;
	private AlienAnimation		m_Aliens					= null;
    private GameObject          m_MenuFade                  = null;
	private bool				m_Music						= true;
	private bool				m_SFX						= true;
	private float				m_MusicVolume				= 1;
	private float				m_SFXVolume					= 1;
    /// <summary>
    /// Read in Start and used only by setupGameMenu to choose where the menu, hint and hint-count
    /// icons sit, so a change made through noads shows only after the scene is built again.
    /// </summary>
    private bool                m_FreeVersion               = true;
	/// <summary>
	/// Bottom pixel of the lower button row, set by setupUIButtons. setupGameMenu uses it to place
	/// the menu and hint controls just above that edge.
	/// </summary>
	private int					m_ButtonBottom				= 0;
	
	/// <summary>
	/// Loads saved values and settings first, then builds the sequence, then picks a UI scale. Only
	/// after that does it create the UI, all of it hidden, and finally the header and alien
	/// helpers.
	/// </summary>
	void Start () {
		Input.ResetInputAxes();
		Input.multiTouchEnabled = false;
		
		m_HighScore				= PlayerPrefs.GetInt("HighScore", 0);
		m_HintsMax              = PlayerPrefs.GetInt("hints", 1);
		m_Hints					= m_HintsMax;
		// -1 is used as the read default so that a missing key can be told apart from a saved zero
		// lives.
		m_Continue				= PlayerPrefs.GetInt("Continue", -1);
        if (PlayerPrefs.GetInt("FreeVersion", 1) == 0) {
            m_FreeVersion = false;
        }
		if (m_Continue == -1) {
			m_Continue = 3;
		}
		
		// loadSettings writes to musicManager, so that field must be assigned in the inspector
		// before Start runs.
		loadSettings();
		buildMasterList();
		
		// Later checks override earlier ones. For example, 1600x900 passes both size checks and
		// ends at 2.5, 800x480 matches none and keeps 1.25, and 400x1000 first gets 1.5 and then
		// 0.8 because its width is under 480.
		if (Screen.width >= maxWidthOrHeightForSD ||
			Screen.height >= maxWidthOrHeightForSD)
		{
			m_Scale = 1.5f;
		}
		if (Screen.width >= maxWidthOrHeightForIPS ||
			Screen.height >= maxWidthOrHeightForIPS)
         {
              m_Scale = 2.5f;
         }
		 
		 if(Screen.width < 480)
		 {
			m_Scale = 0.8f;
		 }
		
		// setupUIButtons must come before setupGameMenu because it sets m_ButtonBottom. All three
		// must finish before the calls below, which touch the buttons, images, btnMenu, btnHint
		// and the hint icons they create.
		setupUIButtons();
		setupUIImages();
		setupGameMenu();
		
		enableGameButtons(false);
		hideGameButtons();
		hideHintsButton();

        // The "0#" format pads to two digits, so 3 lives show as "03".
        m_ShowLives = new Score("life.png", 1, m_Scale);
        m_ShowLives.setScore(m_Continue.ToString("0#"));

        m_ShowScore = new Score("score.png", 0, m_Scale);
        m_ShowScore.setScore("000");
		hideHeader();

        m_ShowHighScore = new HighScore();
        m_ShowHighScore.setScore("00", "00");
        m_ShowHighScore.hide();
		
		m_Aliens                    = new AlienAnimation();
	}

	void Awake () {
		// Awake runs before Start, so this call is made before any settings, lists or UI in this
		// class exist.
		Mobile_Utils.showAds();
	}
	// Update is called once per frame
	public override void UpdateDelta (float delta) {
		// Input is handled before the state switch. If a back press opens the menu, the state
		// becomes Menu, which has no case below, so nothing advances until the game is resumed.
		processInput();
		
		// The timer is zeroed by setGameState, and each state below compares it against its own
		// wait and usually zeroes it again when it acts.
		m_GameStateTimer += delta;
		
		switch (m_State) {
		case GameState.FadeIn:
			// Waits for the scene fade to end, or goes on at once if there is no
			// TransitionManager.
			if( TransitionManager.Instance == null || 
				TransitionManager.Instance.FadingScene == false)
			{
				musicManager.PlayActionMusic();
				m_HelpLayout.hidden = false;
				setGameState(GameState.HowToPlay);
			}
			break;
		case GameState.HowToPlay:
			// The help screen stays for 3 s. A tap on the full-screen btnGameStart calls startGame
			// sooner.
			if (m_GameStateTimer >= 3) {
				m_GameStateTimer = 0;
				startGame();
			}
			break;
		case GameState.Starting:
			if (m_GameStateTimer >= .5) {
				StartCoroutine(growOpen(m_imgReady));
				m_GameStateTimer = 0;
				setGameState(GameState.Ready);
			}
			break;
		case GameState.Ready:
			// After the Ready image has shown for 2 s the demo begins. showPurchase grows a banner
			// here if a purchase was recorded since the last check.
			if (m_GameStateTimer >= 2) {
				m_imgReady.hidden = true;
				m_imgMinusOne.hidden = true;
				m_GameStateTimer = 0;
				setGameState(GameState.DemoCountDown);
				showPurchase();
			}
			break;
		case GameState.DemoCountDown:
			if (m_GameStateTimer >= .5) {
				m_GameStateTimer = 0;
				setGameState(GameState.PlayDemo);
			}
			break;
		case GameState.PlayDemo:
			// Each demo step takes about 1.1 s: 0.45 s unlit, then playNextDemoStep lights it,
			// then after 0.65 s showGameButtons restores the buttons. A three-step list takes
			// about 3.3 s before the call that finds the list finished and switches to
			// PlayerInput.
			if (m_DemoStepLight == false && m_GameStateTimer > .45) {
				m_GameStateTimer = 0;
				m_DemoStepLight = true;
				playNextDemoStep();
			}
			if (m_DemoStepLight == true && m_GameStateTimer > .65) {
				m_GameStateTimer = 0;
				m_DemoStepLight = false;
				showGameButtons();
			}
			break;
		case GameState.PlayerInput:
			// The round itself ends in the button handlers. This state only hides the Go image
			// after 0.5 s.
			if (m_GameStateTimer >= .5) {
				m_imgGo.hidden = true;
				m_GameStateTimer = 0;
			}
			break;
		case GameState.CompleteLevel:
			// After 1 s the fireworks launch and resetStage(false) adds a step and goes straight
			// to DemoCountDown, skipping the Ready image.
			if (m_GameStateTimer >= 1) {
				launchFireworks();
				m_GameStateTimer = 0;
				resetStage(false);
			}
			break;
		case GameState.Lose:
			// After the Oops image has shown for 2 s, the game-over score panel and try-again
			// layout appear and the state becomes GameOver, which waits for a button or a back
			// press.
			if (m_GameStateTimer >= 2) {
				m_GameStateTimer = 0;
				m_imgOops.hidden = true;
				m_ShowHighScore.show();
				m_TryAgainLayout.hidden = false;
				hideHeader();
				setGameState(GameState.GameOver);
				hideGameButtons();
			}
			break;
		case GameState.MileStone:
			// Milestones pause for 3 s, then resetStage(true) shows Ready before the next, longer
			// demo. Both this state and Win keep the hover images cycling every 0.1 s.
			if (m_GameStateTimer >= 3) {
				m_GameStateTimer = 0;
				m_imgAwesome.hidden = true;
				m_imgGoodJob.hidden = true;
				m_imgPlusOne.hidden = true;
				enableGameButtons(false);
				showGameButtons();
				resetStage(true);
			}
			m_WinTimer += delta;
			if (m_WinTimer > 0.1) {
				m_WinTimer = 0;
				showCelebration();
			}
			break;
		case GameState.Win:
			// The win celebration runs for 15 s, then a new game starts without the get-up
			// animation.
			if (m_GameStateTimer >= 15) {
				m_GameStateTimer = 0;
				m_imgWin.hidden = true;
				resetGame(false);
			}
			m_WinTimer += delta;
			if (m_WinTimer > 0.1) {
				m_WinTimer = 0;
				showCelebration();
			}
			break;
		case GameState.Continue:
			// When Continue was entered from playerMissed, m_PreviousState holds PlayerInput, so
			// the btnResume_onClick call takes its restart branch. After spending the life it
			// replays the current list from Ready.
			if (m_GameStateTimer >= 1) {
				m_GameStateTimer = 0;
				m_imgOops.hidden = true;
				useContinue();
				btnResume_onClick(null);
				m_ShowHighScore.hide();
				m_TryAgainLayout.hidden = true;
				showHeader();
			}
			break;
		}
	}
	private void processInput() {
		// Escape and the Menu key act as back: from GameOver they start a new game, from Menu they
		// resume, and from any other state they pause into the menu.
		if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.Menu))
		{
			if (m_State == GameState.GameOver) {
				resetGame(true);
			}
			else if (m_State == GameState.Menu) {
				btnResume_onClick(null);
			}
			else {
				hideGameButtons();
				showGameMenu();
			}
		}
	}
	
	// Game State Start
	private void setGameState(GameState state) {
		// Only the states listed here are remembered. Leaving FadeIn or HowToPlay keeps the older
		// value. btnResume_onClick relies on this to tell a paused Lose or Continue from any other
		// pause.
		switch (m_State) {
			case GameState.Lose:
				m_PreviousState = GameState.Lose;
				break;
			case GameState.CompleteLevel:
				m_PreviousState = GameState.CompleteLevel;
				break;
			case GameState.MileStone:
				m_PreviousState = GameState.MileStone;
				break;
			case GameState.DemoCountDown:
				m_PreviousState = GameState.DemoCountDown;
				break;
			case GameState.Menu:
				m_PreviousState = GameState.Menu;
				break;
			case GameState.Continue:
				m_PreviousState = GameState.Continue;
				break;
			case GameState.PlayerInput:
				m_PreviousState = GameState.PlayerInput;
				break;
			case GameState.Ready:
				m_PreviousState = GameState.Ready;
				break;
			case GameState.PlayDemo:
				m_PreviousState = GameState.PlayDemo;
				break;
			case GameState.Starting:
				m_PreviousState = GameState.Starting;
				break;
			case GameState.Win:
				m_PreviousState = GameState.Win;
				break;
			case GameState.GameOver:
				m_PreviousState = GameState.GameOver;
				break;
		}

        // Every change restarts the timer, so each state's wait is measured from the moment it was
        // entered.
        m_GameStateTimer = 0;
        m_State = state;
		// Starting DemoCountDown at 1 already exceeds its 0.5 s wait, so UpdateDelta moves to
		// PlayDemo on its next call.
		if (m_State == GameState.DemoCountDown) {
			m_GameStateTimer = 1;
		}
    }
	// Game State End
	
	private void loadSettings() {
		// Flags are stored as ints, so any nonzero value reads as on. Both flags default to on and
		// both volumes to 0.75.
		m_Music = Convert.ToBoolean(PlayerPrefs.GetInt("Music", 1));
		m_SFX = Convert.ToBoolean(PlayerPrefs.GetInt("SFX", 1));
		m_MusicVolume = PlayerPrefs.GetFloat("MusicVolume", 0.75f);
		m_SFXVolume = PlayerPrefs.GetFloat("SFXVolume", 0.75f);
		// A muted channel never gets its volume set, so the saved volume applies only while that
		// channel is on.
		if (m_Music == false) {
			musicManager.mute = true;
		}
		else {
			musicManager.volume = m_MusicVolume;
		}
		if (m_SFX == false) {
			UI.instance.muteSound(true);
		}
		else {
			UI.instance.setVolume(m_SFXVolume);
		}
	}
	
	
	// Stage Start
	private void buildMasterList() {
		// Both lists are cleared so that a new game in resetGame draws a fresh sequence instead of
		// extending the old one.
		m_MasterList.Clear();
		m_DanceList.Clear();
		for (int i=0;i<m_MaxMoves;i++)
         {
             // Next(4) returns 0 to 3, and each value maps to one of the four moves, so every
             // master entry is one of them.
             int rndNum = m_Random.Next(4);
             switch (rndNum) {
             case 0:
                 m_MasterList.Add(DanceAction.DanceOne);
                 break;
             case 1:
                 m_MasterList.Add(DanceAction.DanceTwo);
                 break;
             case 2:
                 m_MasterList.Add(DanceAction.DanceThree);
                 break;
             case 3:
                 m_MasterList.Add(DanceAction.DanceFour);
                 break;
             }
          }

          // The first round uses a single step.
          m_DanceList.Add(m_MasterList[0]);
 	}
	private void setupUIImages() {
		// Offsets put each image 64 scaled pixels left of and above the center of its quarter of
		// the screen. For example, at width 1024 and scale 1.5 the quarter center is 256 and the
		// left offset is 256 − 96 = 160. setupUIButtons uses the same arithmetic, so the two must
		// stay in step.
		int QuarterCenterX = Screen.width / 4;
		int QuarterCenterY = Screen.height / 4;
		int buttonOffsetX = QuarterCenterX - (int)(64*m_Scale);
		int buttonOffsetY = QuarterCenterY - (int)(64*m_Scale);
		
		m_imgReady = UIStaticImage.create("ready.png");
		m_imgReady.positionCenter();
		m_imgReady.hidden = true;
		
		m_imgAwesome = UIStaticImage.create("awesome.png");
		m_imgAwesome.positionCenter();
		m_imgAwesome.hidden = true;

		m_imgGoodJob = UIStaticImage.create("goodjob.png");
		m_imgGoodJob.positionCenter();
		m_imgGoodJob.hidden = true;

		m_imgGo = UIStaticImage.create("go.png");
		m_imgGo.positionCenter();
		m_imgGo.hidden = true;

		m_imgOops = UIStaticImage.create("oops.png");
		m_imgOops.positionCenter();
		m_imgOops.hidden = true;
		
		m_imgWin = UIStaticImage.create("win.png");
		m_imgWin.positionCenter();
		m_imgWin.hidden = true;
		
		m_imgPlusOne = UIStaticImage.create("plusone.png");
		m_imgPlusOne.positionFromCenter(-0.25f, 0f);
		m_imgPlusOne.hidden = true;
		
		m_imgMinusOne = UIStaticImage.create("minusone.png");
		m_imgMinusOne.positionFromCenter(-0.25f, 0f);
		m_imgMinusOne.hidden = true;

		m_imgPlus10 = UIStaticImage.create("plus10.png");
		m_imgPlus10.positionCenter();
		m_imgPlus10.hidden = true;

		m_imgPlus25 = UIStaticImage.create("plus25.png");
		m_imgPlus25.positionCenter();
		m_imgPlus25.hidden = true;

		m_imgPlus50 = UIStaticImage.create("plus50.png");
		m_imgPlus50.positionCenter();
		m_imgPlus50.hidden = true;

		m_imgHintx2 = UIStaticImage.create("hintx2.png");
		m_imgHintx2.positionCenter();
		m_imgHintx2.hidden = true;

		m_imgHintx3 = UIStaticImage.create("hintx3.png");
		m_imgHintx3.positionCenter();
		m_imgHintx3.hidden = true;


		// The two help images are scaled, stacked 20 apart in m_HelpLayout and centered
		// horizontally. UpdateDelta shows them on leaving FadeIn and startGame hides them.
		UIStaticImage Help1 = UIStaticImage.create("watch.png");
		Help1.scale = new Vector3(m_Scale, m_Scale, 1);
		UIStaticImage Help2 = UIStaticImage.create("repeat.png");
		Help2.scale = new Vector3(m_Scale, m_Scale, 1);
		
		m_HelpLayout = new UIVerticalLayout(20);
		m_HelpLayout.addChild(Help1,Help2);
		m_HelpLayout.positionFromCenter(0.25f, 0f);
		Help1.positionHorizontalCenter();
		Help2.positionHorizontalCenter();

		
		// The hover images sit exactly where their buttons sit. Hiding a button and showing its
		// image makes that button look lit, which the demo, hints and celebration all use. Note
		// that pixelsFromTopLeft takes the vertical offset first.
		m_imgCat = UIStaticImage.create("cat_hover.png", buttonOffsetX, buttonOffsetY);
		m_imgCat.scale = new Vector3(m_Scale, m_Scale, 1);
		m_imgCat.pixelsFromTopLeft(buttonOffsetY, buttonOffsetX);
		m_imgCat.hidden = true;
		
		m_imgWitch = UIStaticImage.create("witch_hover.png", Screen.width / 2 + buttonOffsetX, buttonOffsetY);
		m_imgWitch.scale = new Vector3(m_Scale, m_Scale, 1);
		m_imgWitch.pixelsFromTopLeft(buttonOffsetY, Screen.width / 2 + buttonOffsetX);
		m_imgWitch.hidden = true;
				
		m_imgPumpkin = UIStaticImage.create("pumpking_hover.png", buttonOffsetX, Screen.height / 2 + buttonOffsetY);
		m_imgPumpkin.scale = new Vector3(m_Scale, m_Scale, 1);
		m_imgPumpkin.pixelsFromTopLeft(Screen.height / 2 + buttonOffsetY,buttonOffsetX);
		m_imgPumpkin.hidden = true;
		
		m_imgSkeleton = UIStaticImage.create("skeleton_hover.png", Screen.width / 2 + buttonOffsetX, Screen.height / 2 + buttonOffsetY);
		m_imgSkeleton.scale = new Vector3(m_Scale, m_Scale, 1);
		m_imgSkeleton.pixelsFromTopLeft(Screen.height / 2 + buttonOffsetY, Screen.width / 2 + buttonOffsetX);
		m_imgSkeleton.hidden = true;
	}
	private void setupUIButtons() {
		int QuarterCenterX = Screen.width / 4;
		int QuarterCenterY = Screen.height / 4;
		int buttonOffsetX = QuarterCenterX - (int)(64*m_Scale);
		int buttonOffsetY = QuarterCenterY - (int)(64*m_Scale);
		
		// Cat at top left, witch at top right, pumpkin at bottom left, skeleton at bottom right.
		// Handlers are on touch-down, so a press counts as soon as it lands, and all four start
		// disabled until the first PlayerInput.
		m_btnCat = UIGlowButton.create("cat_down.png", "cat_hover.png", "cat.png", buttonOffsetX, buttonOffsetY);
		m_btnCat.highlightedTouchOffsets = new UIEdgeOffsets(30);
		m_btnCat.scale = new Vector3(m_Scale, m_Scale, 1);
		m_btnCat.pixelsFromTopLeft(buttonOffsetY, buttonOffsetX);
		m_btnCat.onTouchDown += m_btnCat_OnClick;
		m_btnCat.touchDownSound = Sound_Red;
		m_btnCat.enabled = false;
		
		m_btnWitch = UIGlowButton.create("witch_down.png", "witch_hover.png", "witch.png", Screen.width / 2 + buttonOffsetX, buttonOffsetY);
		m_btnWitch.highlightedTouchOffsets = new UIEdgeOffsets(30);
		m_btnWitch.scale = new Vector3(m_Scale, m_Scale, 1);
		m_btnWitch.pixelsFromTopLeft(buttonOffsetY, Screen.width / 2 + buttonOffsetX);
		m_btnWitch.onTouchDown += m_btnWitch_OnClick;
		m_btnWitch.touchDownSound = Sound_Yellow;
		m_btnWitch.enabled = false;
		
		m_btnPumpkin = UIGlowButton.create("pumpking_down.png", "pumpking_hover.png", "pumpking.png", buttonOffsetX, Screen.height / 2 + buttonOffsetY);
		m_btnPumpkin.highlightedTouchOffsets = new UIEdgeOffsets(30);        
		m_btnPumpkin.scale = new Vector3(m_Scale, m_Scale, 1);
		m_btnPumpkin.pixelsFromTopLeft(Screen.height / 2 + buttonOffsetY,buttonOffsetX);
		m_btnPumpkin.onTouchDown += m_btnPumpkin_OnClick;
		m_btnPumpkin.touchDownSound = Sound_Green;
		m_btnPumpkin.enabled = false;
		
		m_btnSkeleton = UIGlowButton.create("skeleton_down.png", "skeleton_hover.png", "skeleton.png", Screen.width / 2 + buttonOffsetX, Screen.height / 2 + buttonOffsetY);
		m_btnSkeleton.highlightedTouchOffsets = new UIEdgeOffsets(30);
		m_btnSkeleton.scale = new Vector3(m_Scale, m_Scale, 1);
		m_btnSkeleton.pixelsFromTopLeft(Screen.height / 2 + buttonOffsetY, Screen.width / 2 + buttonOffsetX);
		m_btnSkeleton.onTouchDown += m_btnSkeleton_OnClick;
		m_btnSkeleton.touchDownSound = Sound_Blue;
		m_btnSkeleton.enabled = false;
		
		// Top of the lower row plus the scaled button height. For example, with height 768 and
		// scale 1.5, the row starts at 384 + (192 − 96) = 480.
		m_ButtonBottom = Screen.height / 2 + buttonOffsetY + (int)m_btnSkeleton.height;
	}
	private void setupGameMenu() {
		UIClickButton btnChange = UIClickButton.create("o_change.png", "o_change.png");
		btnChange.scale = new Vector3(m_Scale, m_Scale, 1);
		btnChange.onTouchUpInside += btnChange_onClick;
		btnChange.touchDownSound = MenuSelect;
		
		UIClickButton btnQuit = UIClickButton.create("o_endgame.png", "o_endgame.png");
		btnQuit.scale = new Vector3(m_Scale, m_Scale, 1);
		btnQuit.onTouchUpInside += btnQuit_onClick;
		btnQuit.touchDownSound = MenuSelect;
		
		UIClickButton btnResume = UIClickButton.create("o_resume.png", "o_resume.png");
		btnResume.scale = new Vector3(m_Scale, m_Scale, 1);
		btnResume.onTouchUpInside += btnResume_onClick;
		btnResume.touchDownSound = MenuSelect;
		
		m_mnuLayout = new UIVerticalLayout(30);
		m_mnuLayout.addChild(btnResume, btnChange, btnQuit);
		m_mnuLayout.positionCenter();
        // Needs a scene object named menuFade, and toggles it as a backdrop while the menu is
        // open.
        m_MenuFade   = GameObject.Find("menuFade");
        m_MenuFade.active = false;
		
		btnResume.positionHorizontalCenter();
		btnQuit.positionHorizontalCenter();
		m_mnuLayout.hidden = true;

		// An invisible, full-screen button at the back of the z-order. Any tap during the help
		// screen reaches it and starts the game, and startGame hides it afterwards.
		btnGameStart = UIButton.create("none.png", "none.png");
		btnGameStart.onTouchUpInside += btnGameStart_onClick;
		btnGameStart.touchDownSound = MenuSelect;
		btnGameStart.setSize(Screen.width, Screen.height);
		btnGameStart.positionCenter();
		btnGameStart.zIndex = 0.0f;
		
		btnMenu = UIClickButton.create("menu.png", "menu.png");
		btnMenu.onTouchUpInside += btnMenu_onClick;
		btnMenu.touchDownSound = MenuSelect;
		btnMenu.scale = new Vector3(m_Scale, m_Scale, 1);
		// With m_FreeVersion set, the menu and hint controls sit near m_ButtonBottom beside the
		// lower row. Otherwise they go to the bottom screen corners.
		if (m_FreeVersion == true) {
			btnMenu.pixelsFromTopLeft(m_ButtonBottom-18, 10);
		}
		else {
			btnMenu.pixelsFromBottomLeft(20, 20);
		}
		btnMenu.hidden = true;
		
		btnHint = UIClickButton.create("hinton.png", "hinton.png");
		btnHint.onTouchUpInside += btnHint_onClick;
		btnHint.touchDownSound = MenuSelect;
		btnHint.scale = new Vector3(m_Scale, m_Scale, 1);
		if (m_FreeVersion == true) {
			btnHint.pixelsFromTopRight(m_ButtonBottom-36, 10);
		}
		else {
			btnHint.pixelsFromBottomRight(20, 20);
		}
		btnHint.hidden = true;
		
		// Shown in btnHint's place once hints run out, using the same position rules.
		m_imgHints = UIStaticImage.create("hintoff.png");
		m_imgHints.scale = new Vector3(m_Scale, m_Scale, 1);
		if (m_FreeVersion == true) {
			m_imgHints.pixelsFromTopRight(m_ButtonBottom-36, 10);
		}
		else {
			m_imgHints.pixelsFromBottomRight(20, 20);
		}
		m_imgHints.hidden = true;
		
		// The four count icons share one spot below the hint icon. showHintCount shows at most one
		// of them at a time.
		int iconTop = m_ButtonBottom + (int)m_imgHints.height - 56;
		m_imgX0 = UIStaticImage.create("x0.png");
		m_imgX0.scale = new Vector3(m_Scale, m_Scale, 1);
		if (m_FreeVersion == true) {
			m_imgX0.pixelsFromTopRight(iconTop, 1);
		}
		else {
			m_imgX0.pixelsFromBottomRight(10, 11);
		}
		m_imgX0.hidden = true;
		
		m_imgX1 = UIStaticImage.create("x1.png");
		m_imgX1.scale = new Vector3(m_Scale, m_Scale, 1);
		if (m_FreeVersion == true) {
			m_imgX1.pixelsFromTopRight(iconTop, 1);
		}
		else {
			m_imgX1.pixelsFromBottomRight(10, 11);
		}
		m_imgX1.hidden = true;
		
		m_imgX2 = UIStaticImage.create("x2.png");
		m_imgX2.scale = new Vector3(m_Scale, m_Scale, 1);
		if (m_FreeVersion == true) {
			m_imgX2.pixelsFromTopRight(iconTop, 1);
		}
		else {
			m_imgX2.pixelsFromBottomRight(10, 11);
		}
		m_imgX2.hidden = true;
		
		m_imgX3 = UIStaticImage.create("x3.png");
		m_imgX3.scale = new Vector3(m_Scale, m_Scale, 1);
		if (m_FreeVersion == true) {
			m_imgX3.pixelsFromTopRight(iconTop, 1);
		}
		else {
			m_imgX3.pixelsFromBottomRight(10, 11);
		}
		m_imgX3.hidden = true;
		
		btnExtraLives = UIClickButton.create("extralives.png", "extralives.png");
		btnExtraLives.onTouchUpInside += btnExtraLives_onClick;
		btnExtraLives.scale = new Vector3(m_Scale, m_Scale, 1);
		btnExtraLives.touchDownSound = MenuSelect;
		
		btnGameOver = UIClickButton.create("tryagain.png", "tryagain.png");
		btnGameOver.onTouchUpInside += btnGameOver_onClick;
		btnGameOver.scale = new Vector3(m_Scale, m_Scale, 1);
		btnGameOver.touchDownSound = MenuSelect;
		
		// The try-again layout pairs the extra-lives button with the retry button. The Lose case
		// shows it once the Oops wait is over.
		m_TryAgainLayout = new UIVerticalLayout(50);
		m_TryAgainLayout.addChild(btnExtraLives,btnGameOver);
		m_TryAgainLayout.positionFromCenter(-0.25f, 0f);
		m_TryAgainLayout.hidden = true;
		
		btnGameOver.positionHorizontalCenter();
		btnExtraLives.positionHorizontalCenter();
	}
	
	/// <summary>
	/// The four button handlers share one pattern. Each ignores presses outside PlayerInput, clears
	/// a hint highlight and the Go image, and lets checkPlayerChoice judge the press.
	/// </summary>
	private void m_btnCat_OnClick(UIGlowButton Sender)
	{
		if(m_State != GameState.PlayerInput)
		{
			return;
		}
		
		m_imgCat.hidden = true;
		m_imgGo.hidden = true;
		// Only a correct press dances. A wrong press has already started the miss flow inside
		// checkPlayerChoice.
		if (checkPlayerChoice(DanceAction.DanceOne) == true) {
			if (m_LastDance[0] == 1) {
				playerDance("dance5");
				m_LastDance[0] = 5;
			}
			else {
				playerDance("dance1");
				m_LastDance[0] = 1;
			}
		}
	}
	private void m_btnWitch_OnClick(UIGlowButton Sender)
	{
		if(m_State != GameState.PlayerInput)
		{
			return;
		}
		
		m_imgWitch.hidden = true;
		m_imgGo.hidden = true;
		if (checkPlayerChoice(DanceAction.DanceTwo) == true) {
			if (m_LastDance[1] == 2) {
				playerDance("dance6");
				m_LastDance[1] = 6;				
			}
			else {
				playerDance("dance2");
				m_LastDance[1] = 2;				
			}
		}
	}
	private void m_btnPumpkin_OnClick(UIGlowButton Sender)
	{
		if(m_State != GameState.PlayerInput)
		{
			return;
		}
		
		m_imgPumpkin.hidden = true;
		m_imgGo.hidden = true;
		if (checkPlayerChoice(DanceAction.DanceThree) == true) {
			if (m_LastDance[2] == 3) {
				playerDance("dance7");
				m_LastDance[2] = 7;				
			}
			else {
				playerDance("dance3");
				m_LastDance[2] = 3;				
			}
		}
	}
	private void m_btnSkeleton_OnClick(UIGlowButton Sender)
	{
		if(m_State != GameState.PlayerInput)
		{
			return;
		}

		m_imgSkeleton.hidden = true;
		m_imgGo.hidden = true;
		if (checkPlayerChoice(DanceAction.DanceFour) == true) {
			if (m_LastDance[3] == 4) {
				playerDance("dance8");
				m_LastDance[3] = 8;				
			}
			else {
				playerDance("dance4");
				m_LastDance[3] = 4;				
			}
		}
	}

	// Menu Event Handlers Start
	private void btnChange_onClick(UIClickButton Sender) {
		// Restarts the action music, then resumes exactly as the resume button does.
		musicManager.PlayActionMusic();
		btnResume_onClick(Sender);
	}
	private void btnResume_onClick(UIClickButton Sender) {
		m_mnuLayout.hidden = true;
        m_MenuFade.active = false;
		// Pausing on the Lose screen or in the Continue wait returns there with the timer at 4. This
		// is past both waits, so the game-over layout opens, or the life is spent, on the next frame.
		if (m_PreviousState == GameState.Lose || m_PreviousState == GameState.Continue) {
			setGameState(m_PreviousState);
			m_GameStateTimer = 4;
		}
		else {
			// Any other pause restarts the round from Ready with the index at zero, so the whole
			// current list is demonstrated again instead of resuming mid-sequence.
			enableGameButtons(false);
			showGameButtons();
			StartCoroutine(growOpen(m_imgReady));
			m_GameStateTimer = 0;
			setGameState(GameState.Ready);
			m_Aliens.playRandomIdle(false);
			m_DanceIndex = 0;
		}
	}
	private void btnGameOver_onClick(UIClickButton Sender) {
		resetGame(true);
	}
	private void btnExtraLives_onClick(UIClickButton Sender) {
		// On Android and iPhone this hands off to Mobile_Utils.openShop. On other platforms it
		// calls purchase directly with the first life-pack identifier.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			Mobile_Utils.openShop();
		}
		else {
			purchase("halloween_lifepac001");
		}
	}
	private void btnGameStart_onClick(UIButton Sender) {
		// Also reached when the help screen times out in UpdateDelta.
		startGame();
	}
	private void btnMenu_onClick(UIClickButton Sender) {
		// Same pause path as the back key in processInput.
		hideGameButtons();
		showGameMenu();
	}
	private void btnHint_onClick(UIClickButton Sender) {
		// Outside PlayerInput the index may be past the list's end or on a demo step.
		if (m_State != GameState.PlayerInput) {
			return;
		}
		// The hint is spent before the highlight appears. The highlight is the hover image of the
		// button expected at the current index, and it stays until that button is pressed or the
		// buttons are redrawn.
		m_Hints --;
		showHintCount();
		switch (m_DanceList[m_DanceIndex]) {
			case DanceAction.DanceOne :
				m_imgCat.hidden = false;
				break;
			case DanceAction.DanceTwo :
				m_imgWitch.hidden = false;
				break;
			case DanceAction.DanceThree :
				m_imgPumpkin.hidden = false;
				break;
			case DanceAction.DanceFour :
				m_imgSkeleton.hidden = false;
				break;
		}
		// At zero the live button gives way to the hint-off icon until resetHints refills the
		// count.
		if (m_Hints <= 0) {
			m_Hints = 0;
			btnHint.hidden = true;
			m_imgHints.hidden = false;
		}
	}
	private void btnQuit_onClick(UIClickButton Sender) {
		// Clears all game UI first. If Mobile_Utils.rateCheck returns true, the rating call is
		// made and the main menu loads directly; otherwise it loads through a TransitionManager
		// fade when one exists.
		hideGameButtons();
		hideGameMenu();
		hideHeader();
		if (Mobile_Utils.rateCheck() == true) {
			Mobile_Utils.rateMe();
			Application.LoadLevel("MainMenu");
		}
		else {
			if( TransitionManager.Instance != null)
			{
				TransitionManager.Instance.LoadScene("MainMenu", true);
			}
			else
			{
				Application.LoadLevel("MainMenu");
			}
		}
	}
	// Menu Event Handlers End
	
	// Game Logic Start
	private void playerDance(string dance) {
		// The two flags are passed on to AlienAnimation.playDance unchanged.
		m_Aliens.playDance(dance, true, false);
	}
	/// <summary>
	/// A correct choice advances the index and ends the round when the index reaches the list
	/// length. For example, with the list [DanceOne, DanceThree], pressing cat moves the index to 1
	/// and pressing pumpkin moves it to 2, which equals Count, so playerScored runs. A wrong choice
	/// leaves the index alone and calls playerMissed.
	/// </summary>
	private bool checkPlayerChoice(DanceAction dance) {
		bool ret = false;
		if (m_DanceList[m_DanceIndex] == dance) {
			ret = true;
			m_DanceIndex ++;
			if (m_DanceList.Count == m_DanceIndex) {
				playerScored();
			}
		}
		else {
			playerMissed();
		}
		return ret;
	}
	private void playerScored() {
		// A new high score is saved as soon as it is reached, so it survives even if the round is
		// left by quitting.
		m_Score ++;
		if (m_Score > m_HighScore) {
			m_HighScore = m_Score;
			PlayerPrefs.SetInt("HighScore", m_HighScore);
			PlayerPrefs.Save();
		}
		// The "00#" format pads to three digits, so 7 shows as "007".
		m_ShowScore.setScore(m_Score.ToString("00#"));
		enableGameButtons(false);
		// Scores of 5, 10 and then every multiple of 10 up to 90 give a milestone, with one of two
		// images at random and an extra life. Any other score just completes the level.
		switch (m_Score) {
			case 5 :
			case 10 :
			case 20 :
			case 30 :
			case 40 :
			case 50 :
			case 60 :
			case 70 :
			case 80 :
			case 90 :
				if (m_Random.Next(2) == 1) {
					StartCoroutine(growOpen(m_imgAwesome));
				}
				else {
					StartCoroutine(growOpen(m_imgGoodJob));
				}
				awardContinue();
				// At the start of the game we give free live lives
				if (m_Score > 5)
				{
					PlayerPrefs.SetInt("Continue", m_Continue);
					PlayerPrefs.Save();	
				}
				m_Aliens.playMainIdle(true);
				// Showing one hover image starts the celebration rotation, which showCelebration
				// advances only while some hover image is visible.
				m_imgWitch.hidden = false;
				setGameState(GameState.MileStone);
				break;
			default:
				setGameState(GameState.CompleteLevel);
				break;
		}
	}
	private void playerMissed () {
		// The high score is saved here as well as in playerScored, in case the miss happens before
		// any new best was recorded.
		if (m_Score > m_HighScore) {
			m_HighScore = m_Score;
			PlayerPrefs.SetInt("HighScore", m_HighScore);
			PlayerPrefs.Save();
		}
		// Fills the game-over panel with this game's score and the high score, each padded to two
		// digits.
		m_ShowHighScore.setScore(m_Score.ToString("0#"),m_HighScore.ToString("0#"));
		m_LastScore = m_Score;
		m_Aliens.playFail(false);
		enableGameButtons(false);
		// With a life left, the Continue state spends it after 1 s and replays the round. With
		// none left, Lose leads to the try-again screen.
		if (m_Continue > 0) {
			setGameState(GameState.Continue);
		}
		else {
			showGameButtons();
			setGameState(GameState.Lose);
		}
		StartCoroutine(growOpen(m_imgOops));
	}
	
	private void resetStage(bool showready) {
		// true is used after milestones to show Ready first. false is used after ordinary levels
		// and goes straight to the demo.
		if (showready == true) {
			StartCoroutine(growOpen(m_imgReady));
			m_GameStateTimer = 0;
			setGameState(GameState.Ready);		
		}
		else {
			setGameState(GameState.DemoCountDown);
		}
		m_Aliens.playRandomIdle(false);
		m_DanceIndex = 0;
		resetHints();
		// The list grows by the next master entry. With the list already at m_MaxMoves, playerWon
		// replaces the DemoCountDown or Ready state just set with Win.
		if (m_DanceList.Count < m_MaxMoves) {
			m_DanceList.Add(m_MasterList[m_DanceList.Count]);
		}
		else {
			playerWon();
		}
	}
	/// <summary>
	/// down is true when coming from the game-over screen, so the aliens get up first. Score, hints
	/// and the random sequence are renewed, but lives carry over.
	/// </summary>
	private void resetGame(bool down) {
		m_TryAgainLayout.hidden = true;
		showHeader();
		m_ShowHighScore.hide();
		StartCoroutine(growOpen(m_imgReady));
		if (down == true) {
			m_Aliens.playGetup(false);
			m_Aliens.playMainIdle(true);
		}
		else {
			m_Aliens.playMainIdle(false);
		}
		enableGameButtons(false);
		showGameButtons();
		m_Score = 0;
		resetHints();
		m_ShowScore.setScore(m_Score.ToString("00#"));
		buildMasterList();
		m_DanceIndex = 0;
		setGameState(GameState.Ready);
	}
	/// <summary>
	/// Hides the help screen and its full-screen start button, shows the controls and header, and
	/// enters Starting, which shows Ready after 0.5 s.
	/// </summary>
	private void startGame() {
		m_HelpLayout.hidden = true;
		btnGameStart.hidden = true;
		showGameButtons();
		showHeader();
		setGameState(GameState.Starting);
	}
	private void playerWon() {
		// Win is set before the celebration starts. UpdateDelta keeps this state for 15 s, then
		// calls resetGame(false).
		setGameState(GameState.Win);
		if (m_Score > m_HighScore) {
			m_HighScore = m_Score;
			PlayerPrefs.SetInt("HighScore", m_HighScore);
			PlayerPrefs.Save();
		}
		// Winning awards one more life. It is not saved here; useContinue or the next milestone
		// save writes it.
		awardContinue();
		m_Aliens.playCheer(false);
		enableGameButtons(false);
		showGameButtons();
		StartCoroutine(growOpen(m_imgWin));
		// Same seeding of the hover rotation as for milestones.
		m_imgWitch.hidden = false;
	}
	private void playNextDemoStep() {
		// Once every step has been shown, the index goes back to zero for the player's turn,
		// leftover banners are hidden and the buttons accept presses.
		if (m_DanceList.Count == m_DanceIndex) {
			m_DanceIndex = 0;
			setGameState(GameState.PlayerInput);
			m_imgGo.hidden = false;
			m_imgPlus10.hidden = true;
			m_imgPlus25.hidden = true;
			m_imgPlus50.hidden = true;
			m_imgHintx2.hidden = true;
			m_imgHintx3.hidden = true;
			enableGameButtons(true);
			showHintsButton();
		}
		else {
			switch (m_DanceList[m_DanceIndex]) {
				case DanceAction.DanceOne :
					// Lighting a step hides its button and shows its hover image with the matching
					// sound. UpdateDelta's later showGameButtons call undoes both.
					m_btnCat.hidden = true;
					UI.instance.playSound(Sound_Red);
					m_imgCat.hidden = false;
					break;
				case DanceAction.DanceTwo :
					m_btnWitch.hidden = true;
					UI.instance.playSound(Sound_Yellow);
					m_imgWitch.hidden = false;
					break;
				case DanceAction.DanceThree :
					m_btnPumpkin.hidden = true;
					UI.instance.playSound(Sound_Green);
					m_imgPumpkin.hidden = false;
					break;
				case DanceAction.DanceFour :
					m_btnSkeleton.hidden = true;
					UI.instance.playSound(Sound_Blue);
					m_imgSkeleton.hidden = false;
					break;
			}
			m_DanceIndex ++;
		}
	}
	private void showCelebration() {
		// Rotates the lit image cat → skeleton → witch → pumpkin → cat. One firework launches on
		// each pumpkin-to-cat step, about every 0.4 s at the 0.1 s pace. If no hover image is
		// visible, nothing happens.
		if (m_imgCat.hidden == false) {
			m_imgCat.hidden = true;
			m_imgSkeleton.hidden = false;
		}
		else if (m_imgSkeleton.hidden == false) {
			m_imgSkeleton.hidden = true;
			m_imgWitch.hidden = false;
		}
		else if (m_imgWitch.hidden == false) {
			m_imgWitch.hidden = true;
			m_imgPumpkin.hidden = false;
		}
		else if (m_imgPumpkin.hidden == false) {
			m_imgPumpkin.hidden = true;
			m_imgCat.hidden = false;
			
			int rnd = m_Random.Next(5);
			switch (rnd) {
				case 0 :
        			StartCoroutine(ShootFirework(fwStartPoint_1.transform.position));
					break;			
				case 1 :
        			StartCoroutine(ShootFirework(fwStartPoint_2.transform.position));
					break;			
				case 2 :
        			StartCoroutine(ShootFirework(fwStartPoint_3.transform.position));
					break;			
				case 3 :
        			StartCoroutine(ShootFirework(fwStartPoint_4.transform.position));
					break;			
				case 4 :
        			StartCoroutine(ShootFirework(fwStartPoint_5.transform.position));
					break;			
			}			
		}
	}
	private void showPurchase() {
		// A one-shot flag: it is read and cleared together, so its banner grows once, at the next
		// Ready after a purchase. Values 1 to 3 match the life packs and 4 and 5 the hint packs; 0
		// or any other value shows nothing.
		int index = PlayerPrefs.GetInt("ShowPurchase", 0);
		PlayerPrefs.SetInt("ShowPurchase", 0);
		PlayerPrefs.Save();
		switch (index) {
			case 1 :
				StartCoroutine(growOpen(m_imgPlus10));
				break;
			case 2 :
				StartCoroutine(growOpen(m_imgPlus25));
				break;
			case 3 :
				StartCoroutine(growOpen(m_imgPlus50));
				break;
			case 4 :
				StartCoroutine(growOpen(m_imgHintx2));
				break;
			case 5 :
				StartCoroutine(growOpen(m_imgHintx3));
				break;		
		}
	}
	
	public void noads() {
        // Saves the flag. The button layout it controls is only applied when setupGameMenu runs.
        m_FreeVersion = false;
		PlayerPrefs.SetInt("FreeVersion", 0);
		PlayerPrefs.Save();
	}
	public void purchase(string sku) {
		// The checks are separate ifs, but an identifier can match at most one of them. The three
		// life packs add 10, 25 or 50 lives, save them, set the banner flag and enter Continue.
		// Continue then spends one life after 1 s; for example, 0 lives plus the first pack gives
		// 10, and 9 remain when play resumes.
		if (sku.Equals("halloween_lifepac001")) {
			m_Continue += 10;
			m_ShowLives.setScore(m_Continue.ToString("0#"));
			PlayerPrefs.SetInt("Continue", m_Continue);
			PlayerPrefs.SetInt("ShowPurchase", 1);
			setGameState(GameState.Continue);
			StartCoroutine(pulse5Seconds(m_ShowLives.getImgScore()));
		}
		if (sku.Equals("halloween_lifepac002")) {
			m_Continue += 25;
			m_ShowLives.setScore(m_Continue.ToString("0#"));
			PlayerPrefs.SetInt("Continue", m_Continue);
			PlayerPrefs.SetInt("ShowPurchase", 2);
			setGameState(GameState.Continue);
			StartCoroutine(pulse5Seconds(m_ShowLives.getImgScore()));
		}
		if (sku.Equals("halloween_lifepac003")) {
			m_Continue += 50;
			m_ShowLives.setScore(m_Continue.ToString("0#"));
			PlayerPrefs.SetInt("Continue", m_Continue);
			PlayerPrefs.SetInt("ShowPurchase", 3);
			setGameState(GameState.Continue);
			StartCoroutine(pulse5Seconds(m_ShowLives.getImgScore()));
		}
		if (sku.Equals("halloween_hintpac001")) {
			// The smaller hint pack only raises a capacity of 1 to 2, so buying it at 2 or 3
			// leaves the capacity unchanged and sets no banner, but still refills and pulses.
			if (m_HintsMax == 1) {
				m_HintsMax = 2;
				PlayerPrefs.SetInt("hints", m_HintsMax);
				PlayerPrefs.SetInt("ShowPurchase", 4);
			}
			resetHints();
			StartCoroutine(pulse5Seconds(m_imgX2));
		}
		if (sku.Equals("halloween_hintpac002")) {
			m_HintsMax = 3;
			PlayerPrefs.SetInt("hints", m_HintsMax);
			PlayerPrefs.SetInt("ShowPurchase", 5);
			resetHints();
			StartCoroutine(pulse5Seconds(m_imgX3));
		}
		// Saves every PlayerPrefs write above in one call.
		PlayerPrefs.Save();
	}
	public void refund(string sku) {
		// A life-pack refund sets lives to zero instead of taking away the pack's amount. Either
		// hint pack sets the capacity back to 1 and refills.
		if (sku.Equals("halloween_lifepac001")) {
			m_Continue = 0;
			m_ShowLives.setScore(m_Continue.ToString("0#"));
			PlayerPrefs.SetInt("Continue", m_Continue);
		}
		if (sku.Equals("halloween_lifepac002")) {
			m_Continue = 0;
			m_ShowLives.setScore(m_Continue.ToString("0#"));
			PlayerPrefs.SetInt("Continue", m_Continue);
		}
		if (sku.Equals("halloween_lifepac003")) {
			m_Continue = 0;
			m_ShowLives.setScore(m_Continue.ToString("0#"));
			PlayerPrefs.SetInt("Continue", m_Continue);
		}
		if (sku.Equals("halloween_hintpac001")) {
			m_HintsMax = 1;
			PlayerPrefs.SetInt("hints", m_HintsMax);
			resetHints();
		}
		if (sku.Equals("halloween_hintpac002")) {
			m_HintsMax = 1;
			PlayerPrefs.SetInt("hints", m_HintsMax);
			resetHints();
		}
		PlayerPrefs.Save();
	}
	
	private void awardContinue() {
		// Updates the count and grows the +1 image but does not save. Saving is left to the caller
		// or to a later save.
		m_Continue ++;
		m_ShowLives.setScore(m_Continue.ToString("0#"));
		StartCoroutine(growOpen(m_imgPlusOne));
	}
	private void useContinue() {
		StartCoroutine(growOpen(m_imgMinusOne));
		// Lives do not go below zero.
		if (m_Continue >= 1) {
			m_Continue --;
		}
		m_ShowLives.setScore(m_Continue.ToString("0#"));
		resetHints();
		PlayerPrefs.SetInt("Continue", m_Continue);
		PlayerPrefs.Save();
	}
	
	private void resetHints() {
		m_Hints				= m_HintsMax;
		// The hint button's visibility copies btnMenu's, so it reappears only while the in-game
		// controls are showing.
		btnHint.hidden = btnMenu.hidden;
		m_imgHints.hidden = true;
		showHintCount();
	}
	
	private void launchFireworks() {
		int rnd;
		// Two fireworks plus one for every full ten points. For example, a score of 37 launches 3
		// + 2 = 5, each from a random start point.
		int howMany = m_Score / 10;
		howMany += 2;
		for(int j = 0; j < howMany; j++)
		{
			rnd = m_Random.Next(5);
			switch (rnd) {
				case 0 :
					StartCoroutine(ShootFirework(fwStartPoint_1.transform.position));
					break;			
				case 1 :
					StartCoroutine(ShootFirework(fwStartPoint_2.transform.position));
					break;			
				case 2 :
					StartCoroutine(ShootFirework(fwStartPoint_3.transform.position));
					break;			
				case 3 :
					StartCoroutine(ShootFirework(fwStartPoint_4.transform.position));
					break;			
				case 4 :
					StartCoroutine(ShootFirework(fwStartPoint_5.transform.position));
					break;			
			}
		}
	}
	// Game Logic End

	// Utilities Start
	private void showGameButtons() {
		// Visibility only: whether presses are accepted is set separately by enableGameButtons, so
		// the buttons can show while disabled, as they do during the demo.
		m_btnCat.hidden					= false;
		m_imgCat.hidden					= true;
		m_btnWitch.hidden				= false;
		m_imgWitch.hidden				= true;
		m_btnPumpkin.hidden				= false;
		m_imgPumpkin.hidden				= true;
		m_btnSkeleton.hidden			= false;					
		m_imgSkeleton.hidden			= true;					
		btnMenu.hidden					= false;
		showHintsButton();
	}
	private void hideGameButtons() {		
		// Also hides every banner and feedback image, so a pause or the game-over screen starts
		// with a clear view.
		m_btnCat.hidden					= true;
		m_imgCat.hidden					= true;
		m_btnWitch.hidden				= true;
		m_imgWitch.hidden				= true;
		m_btnPumpkin.hidden				= true;
		m_imgPumpkin.hidden				= true;
		m_btnSkeleton.hidden			= true;					
		m_imgSkeleton.hidden			= true;					
		m_imgReady.hidden				= true;
		m_imgGo.hidden					= true;
		m_imgOops.hidden				= true;
		m_imgAwesome.hidden				= true;
		m_imgGoodJob.hidden				= true;
		m_imgPlus10.hidden				= true;
		m_imgPlus25.hidden				= true;
		m_imgPlus50.hidden				= true;
		m_imgHintx2.hidden				= true;
		m_imgHintx3.hidden				= true;
		btnMenu.hidden					= true;
		hideHintsButton();
	}
	private void enableGameButtons(bool enable) {
		m_btnCat.enabled				= enable;
		m_btnWitch.enabled				= enable;
		m_btnPumpkin.enabled			= enable;
		m_btnSkeleton.enabled			= enable;
	}
	private void showGameMenu() {
		// Entering Menu stores the current state in m_PreviousState, which btnResume_onClick uses
		// to decide how to resume.
		setGameState(GameState.Menu);
		m_mnuLayout.hidden = false;
		btnMenu.hidden = true;
		hideHintsButton();
        m_MenuFade.active = true;
	}
	private void hideGameMenu() {
		// Only btnQuit_onClick uses this, right before leaving the scene.
		m_mnuLayout.hidden = true;
		btnMenu.hidden = false;
		showHintsButton();
        m_MenuFade.active = false;
	}
	private void hideHeader() {
        m_ShowScore.hide();
        m_ShowLives.hide();
	}
	private void showHeader() {
        m_ShowScore.show();
        m_ShowLives.show();
	}
	
	
	
	private void showHintsButton() {
		// Shows either the live hint button or, with no hints left, the hint-off icon, together
		// with the count.
		if (m_Hints <= 0) {
			m_imgHints.hidden = false;
		}
		else {
			btnHint.hidden = false;
		}
		showHintCount();
	}
	private void hideHintsButton() {
		// Hides whichever of the two hint controls showHintCount would have shown, plus every
		// count icon.
		if (m_Hints <= 0) {
			m_imgHints.hidden = true;
		}
		else {
			btnHint.hidden = true;
		}
		m_imgX0.hidden = true;
		m_imgX1.hidden = true;
		m_imgX2.hidden = true;
		m_imgX3.hidden = true;
	}
	private void showHintCount() {
		m_imgX0.hidden = true;
		m_imgX1.hidden = true;
		m_imgX2.hidden = true;
		m_imgX3.hidden = true;
		// Only counts 0 to 3 have an icon, so any other count shows none.
		switch (m_Hints) {
			case 0 :
				m_imgX0.hidden = false;
				break;
			case 1 :
				m_imgX1.hidden = false;
				break;
			case 2 :
				m_imgX2.hidden = false;
				break;
			case 3 :
				m_imgX3.hidden = false;
				break;
		}
	}
	// Utilities End
	// Animations Start
	IEnumerator pulse5Seconds(UIStaticImage image) {
		// Five cycles, each squashing to 0.85 by 1 by 1 and back over two 0.6 s tweens, about 6 s
		// in all. The target is absolute rather than relative to m_Scale, and the original scale
		// is put back at the end.
		int count = 0;
		Vector3 oldscale = image.scale;
		Vector3 newscale = new Vector3(0.85f, 1f, 1f);
		while (count < 5) {
			count ++;
			UIAnimation ani = image.scaleFromTo( 0.6f, oldscale, newscale, Easing.Elastic.easeOut );
			yield return ani.chain();
			ani = image.scaleFromTo( 0.6f, newscale, oldscale, Easing.Elastic.easeIn );
			yield return ani.chain();
		}
		image.scale = oldscale;
	}
	IEnumerator growOpen(UIStaticImage image) {
		// Shows the image and scales it from 0.11 to 1 over 1 s. It always ends at scale 1,
		// whatever scale the image had before.
		Vector3 oldscale = new Vector3(.11f, .11f, 1);
		Vector3 newscale = new Vector3(1, 1, 1);
		image.hidden = false;

		UIAnimation ani = image.scaleFromTo( 1.0f, oldscale, newscale, Easing.Linear.easeOut );
		yield return ani.chain();
	}
    /// <summary>
    /// Clones the firework prefab at the given position with no rotation, then yields once.
    /// </summary>
    IEnumerator ShootFirework(Vector3 startPos) {
        //Instantiate the firework
        Instantiate(firework, startPos, Quaternion.identity);

        yield return true;
    }
	// Animations End

}
