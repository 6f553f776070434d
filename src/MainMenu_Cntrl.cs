/*
 * Builds and runs the main menu scene: it reads the high score, continue count, hint limit and
 * audio settings from PlayerPrefs, builds the logo, score and buttons scaled to the screen width,
 * and keeps them hidden until any scene fade has finished. Update switches between the menu and
 * the options screen on the back and menu keys, and settings are reloaded whenever options close.
 * Play hides the menu, fades the music and loads the DiscoSimon scene. The public purchase and
 * refund methods update the stored continue and hint counts by sku.
 */
using UnityEngine;
using System.Collections;

public class MainMenu_Cntrl : MonoBehaviour {
	
	//gui elements
	private UIStaticImage m_Logo;
	private UIStaticImage m_Halloween;
	private UIClickButton btnDisco;
	private UIClickButton btnOptions;
	private UIClickButton btnQuit;
	private UIClickButton btnShare;
	private UIClickButton btnShop;
	private UIClickButton btnMute;
	
	public AudioClip MenuSelect;
	
	private UIVerticalLayout m_mnuLayout;
	
	//game settings
	private bool m_Music = true;
	private bool m_SFX = true;
	private float m_MusicVolume = 1;
	private float m_SFXVolume  = 1;
	private int m_HightScore;
	private int m_Continue = 0;
	private int m_HintsMax = 1;
	private Score m_ShowScore;
	
	private GameOptionsScreen m_Options;
	
	/// <summary>
	/// Stays true until Update sees no fade in progress, then the menu is shown once.
	/// </summary>
	private bool m_Loading = true;
	private bool m_Fading = false;
	
	//get screen size
    private float m_Scale = 1;
	
	
	// Use this for initialization
	void Start () {
		Input.ResetInputAxes();
		Input.multiTouchEnabled = false;
		m_HightScore = PlayerPrefs.GetInt("HighScore", 0);			//get high score from file
		m_Continue = PlayerPrefs.GetInt("Continue", 0);
		m_HintsMax = PlayerPrefs.GetInt("hints", 1);		//number of hints
		
		loadSettings();
		
		m_Options = new GameOptionsScreen(audio, MenuSelect);
		m_Options.onClose += onOptionsClosed;
				
		//music
		if (m_Music == false)
		{
			audio.mute = true;
		} else
		{
			audio.volume = m_MusicVolume;
		}
		
		//mute or set volume
		if (m_SFX == false)
		{
			UI.instance.muteSound(true);
		} else
		{
			UI.instance.setVolume(m_SFXVolume);
		}
		
		//logo
		m_Logo = UIStaticImage.create("logo.png", 0, 0);	//create static image at position 0, 0
		//calculate scale based on screen width and the width of the logo
		m_Scale = (Screen.width / m_Logo.width);
		// The score graphic uses the same width-based scale as the logo, so both grow together on
		// wider screens.
		m_ShowScore = new Score("score.png", 0, m_Scale);
		// The "00#" format pads to at least three digits, so 7 shows as "007" and 1234 stays
		// "1234".
		m_ShowScore.setScore (m_HightScore.ToString("00#"));
		m_Logo.scale = new Vector3(m_Scale, m_Scale, 1);
		m_Logo.positionHorizontalCenter();					//must be called just before position from top       
		m_Logo.positionFromTop(0.2f);						//show near the top of the screen
		
		
		m_Halloween = UIStaticImage.create("halloween.png", 0, 0);	
		m_Halloween.scale = new Vector3(m_Scale, m_Scale, 1);
		// Offsets the image by a third of the logo's x position, e.g. logo x 60 gives 60 + 19.8 =
		// 79 after truncation; 15 is used when that comes out as zero.
		int x = (int)(m_Logo.position.x + (m_Logo.position.x * 0.33f));		//calculate the padding to put it to the right of the logo
		if (x == 0)
			x = 15;
		m_Halloween.pixelsFromTopLeft(-(int)(m_Logo.position.y + m_Halloween.height), x); 		//position it to the right of the logo
		
		//options button
		btnOptions = UIClickButton.create("options.png", "options.png", 0, 0);	//create a button at position 0,0
		btnOptions.scale = new Vector3(m_Scale, m_Scale, 1);
		btnOptions.onTouchUpInside += btnOptions_onClick;				//subscribe to the on touch up inside event
		btnOptions.touchDownSound = MenuSelect;
		
		//play button
		btnDisco = UIClickButton.create("play.png", "play.png", 0, 0);	//create a button at position 0,0
		btnDisco.scale = new Vector3(m_Scale, m_Scale, 1);
		btnDisco.onTouchUpInside += btnDisco_onClick;				//subscribe to the on touch up inside event
		btnDisco.touchDownSound = MenuSelect;
		
		
		//quit button
		btnQuit = UIClickButton.create("exit.png", "exit.png", 0, 0);	
		btnQuit.scale = new Vector3(m_Scale, m_Scale, 1);
		btnQuit.onTouchUpInside += btnQuit_onClick;				
		btnQuit.touchDownSound = MenuSelect;
		
		
		m_mnuLayout = new UIVerticalLayout(25);					//vertical layout with 25 pixels of padding between items
		m_mnuLayout.addChild(btnDisco, btnOptions, btnQuit);	//add items
		m_mnuLayout.positionHorizontalCenter();					
		m_mnuLayout.positionFromCenter(0.1f, 0);		
		
		
		
		// Centering again after the layout has been placed keeps each button on the screen's
		// middle axis.
		btnDisco.positionHorizontalCenter();						//center horizontally
		btnOptions.positionHorizontalCenter();						//center horizontally
		btnQuit.positionHorizontalCenter();							//center horizontally
		
		StartCoroutine(pulseImage(m_Logo));
		
		// Share and shop exist only on iPhone and Android, so hideUI and showUI repeat this
		// platform check before touching them, since they stay null elsewhere.
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.Android) 
		{
			
			btnShare = UIClickButton.create("share.png", "share.png", 0, 0);
			btnShare.pixelsFromTopRight(10, 20);
			btnShare.scale = m_Logo.scale;
			btnShare.onTouchUpInside += btnShare_onClick;				//subscribe to the on touch up inside event
			btnShare.touchDownSound = MenuSelect;
			
			btnShop = UIClickButton.create("shop.png", "shop.png", 0, 0);
			btnShop.pixelsFromTopRight(10, (int)btnShare.width + 40);
			btnShop.scale = m_Logo.scale;
			btnShop.onTouchUpInside += btnShop_onClick;				//subscribe to the on touch up inside event
			btnShop.touchDownSound = MenuSelect;
		}
		
		// Everything starts hidden; Update shows it once any scene transition stops fading.
		hideUI();
		
	}
	
	void Awake()
	{
		// Awake runs before Start, so loadSettings has not run yet and m_Music still holds its
		// initializer value of true here.
		if (m_Music)
			audio.Play();
		Mobile_Utils.showAds();
	}
	
	
	// Update is called once per frame
	void Update ()
	{
	if(Input.GetKeyUp(KeyCode.Escape))	//back button
	{
		// The layout is hidden while options are open or the scene is still loading, so back
		// returns to the menu instead of quitting.
		if (m_mnuLayout.hidden)			
		{
			hideOptions();
			showUI();
		}
		else
			Application.Quit();
		
	}
	
	if(Input.GetKeyUp(KeyCode.Menu))	//menu button
	{
		if (m_mnuLayout.hidden)			
		{
			hideOptions();
			showUI();
		}
		else {
			showOptions();
			hideUI();
		}
	}
	
	// Waits for the TransitionManager fade to end, or shows at once when there is no manager.
	if (m_Loading)
	{
		if (TransitionManager.Instance == null || !TransitionManager.Instance.FadingScene)
		{
			m_Loading = false;
			showUI();
		}
	}
	
	if (m_Fading)
	{
		// Starting from full volume, this takes about 1.5 seconds of frames to reach silence while
		// the next scene loads.
		audio.volume -= (Time.deltaTime / 1.5f);
	}
	
	}
	
	private void hideUI()
	{
		m_Logo.hidden = true;
		m_Halloween.hidden = true;
		btnDisco.hidden = true;
		btnOptions.hidden = true;
		btnQuit.hidden = true;
		
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.Android) 
		{
			btnShare.hidden = true;
			btnShop.hidden = true;
		}
		// Update reads this flag to decide whether back and menu close options or act on the menu.
		m_mnuLayout.hidden = true;
		m_ShowScore.hide();
	}
	
	private void showUI()
	{
		m_Logo.hidden = false;
		m_Halloween.hidden = false;
		btnDisco.hidden = false;
		btnOptions.hidden = false;
		btnQuit.hidden = false;
		
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.Android) 
		{
			btnShare.hidden = false;
			btnShop.hidden = false;
		}
		m_mnuLayout.hidden = false;
		m_ShowScore.show();
	}
	
	private void showOptions()
	{
		m_Options.show();
	}
	
	private void hideOptions()
	{
		m_Options.hide();
		// Reloading pulls in any values the options screen saved, so the fields match what the
		// player chose.
		loadSettings();
	}
	
	private void loadSettings()
	{
		// Flags are stored as ints, and any nonzero value reads as true; defaults are music on and
		// effects at 0.75 volume.
		m_Music = System.Convert.ToBoolean(PlayerPrefs.GetInt("Music", 1));
		m_SFX = System.Convert.ToBoolean(PlayerPrefs.GetInt("SFX", 1));
		m_MusicVolume =  PlayerPrefs.GetFloat("MusicVolume", 1);
		m_SFXVolume =  PlayerPrefs.GetFloat("SFXVolume", 0.75f);
	}
	
	// Runs when the play button is pressed
	void btnDisco_onClick (UIClickButton Sender)
	{
		// Starts the music fade that Update applies each frame, then loads through the transition
		// manager when present, otherwise directly.
		hideUI();
		m_Fading = true;
		if(TransitionManager.Instance != null)
		{
			TransitionManager.Instance.LoadScene("DiscoSimon", true);
		} else
		{
			Application.LoadLevel("DiscoSimon");
		}
	}
	
	void btnOptions_onClick (UIClickButton Sender)
	{
		showOptions();
		hideUI();
	}
	
	void btnQuit_onClick (UIClickButton Sender)
	{
		Application.Quit();
	}
	
	void btnScoreLoop_onClick (UIClickButton Sender)
	{
		Mobile_Utils.showScoreLoop();
	}
	
	void btnShare_onClick (UIClickButton Sender)
	{
		Mobile_Utils.rateMe();
	}
	
	void btnShop_onClick (UIClickButton Sender)
	{
		Mobile_Utils.openShop();
	}
	
	/// <summary>
	/// Toggles music and effect muting separately, so each flips from its own current state.
	/// </summary>
	void btnMenu_onClick (UIClickButton Sender)
	{
		if(audio.mute == false)
		{
			audio.mute = true;
		} else
		{
			audio.mute = false;
		}
		
		if(UI.instance.isMute () == false)
		{
			UI.instance.muteSound(true);
		} else
		{
			UI.instance.muteSound(false);
		}
	}
	
	void onOptionsClosed( GameOptionsScreen sender)
	{
		hideOptions();
		showUI();
	}
	
	public void noads()
	{
		// Stores 0 under FreeVersion and writes it to disk at once.
		PlayerPrefs.SetInt("FreeVersion", 0);
		PlayerPrefs.Save();	
	}
	
	public void purchase(string sku)
	{
		// Each life pack adds to the running total, e.g. 5 continues plus pack 002 gives 30, and
		// ShowPurchase records which pack (1 to 5) was bought.
		if (sku.Equals("halloween_lifepac001"))
		{
			m_Continue += 10;
			PlayerPrefs.SetInt("Continue", m_Continue);
			PlayerPrefs.SetInt("ShowPurchase", 1);
		}
		
		if (sku.Equals("halloween_lifepac002"))
		{
			m_Continue += 25;
			PlayerPrefs.SetInt("Continue", m_Continue);
			PlayerPrefs.SetInt("ShowPurchase", 2);
		}
		
		if (sku.Equals("halloween_lifepac003"))
		{
			m_Continue += 50;
			PlayerPrefs.SetInt("Continue", m_Continue);
			PlayerPrefs.SetInt("ShowPurchase", 3);
		}
		
		// Hint pack 001 raises the limit from 1 to 2 only when it is still 1, while pack 002
		// always sets 3; an unknown sku changes nothing but Save still runs.
		if (sku.Equals("halloween_hintpac001") && m_HintsMax == 1)
		{
			m_HintsMax = 2;
			PlayerPrefs.SetInt("hints", m_HintsMax);
			PlayerPrefs.SetInt("ShowPurchase", 4);
		}
		
		if (sku.Equals("halloween_hintpac002"))
		{
			m_HintsMax = 3;
			PlayerPrefs.SetInt("hints", m_HintsMax);
			PlayerPrefs.SetInt("ShowPurchase", 5);
		}
		
		//save settings
		PlayerPrefs.Save();
	}
	
	public void refund(string sku)
	{
		// Any refunded life pack resets continues to zero, whatever the total, and either hint
		// pack drops the limit back to 1.
		if (sku.Equals("halloween_lifepac001"))
		{
			m_Continue = 0;
			PlayerPrefs.SetInt("Continue", m_Continue);
		}
		
		if (sku.Equals("halloween_lifepac002"))
		{
			m_Continue = 0;
			PlayerPrefs.SetInt("Continue", m_Continue);
		}
		
		if (sku.Equals("halloween_lifepac003"))
		{
			m_Continue = 0;
			PlayerPrefs.SetInt("Continue", m_Continue);
		}
		
		if (sku.Equals("halloween_hintpac001"))
		{
			m_HintsMax = 1;
			PlayerPrefs.SetInt("hints", m_HintsMax);
		}
		
		if (sku.Equals("halloween_hintpac002"))
		{
			m_HintsMax = 1;
			PlayerPrefs.SetInt("hints", m_HintsMax);
		}
		
		//save settings
		PlayerPrefs.Save();
	}
	
	IEnumerator pulseImage(UIStaticImage image)
	{
		// Captured when the coroutine starts; Start sets the logo scale before launching it, so
		// this is the full m_Scale size.
		var oldscale = image.scale;
		// Only x shrinks, to 95%, while y keeps m_Scale.
		var newscale = new Vector3 (m_Scale * 0.95f, m_Scale, 1);
		// Runs for the life of the menu, with each half of the pulse taking 0.7 seconds, and chain
		// makes the next tween wait for the previous one.
		while(true)
		{
			var ani = image.scaleFromTo(0.7f, oldscale, newscale, Easing.Elastic.easeInOut);
			yield return ani.chain();
			
			ani = image.scaleFromTo(0.7f, newscale, oldscale, Easing.Elastic.easeInOut);
			yield return ani.chain();
		}
	}
}
