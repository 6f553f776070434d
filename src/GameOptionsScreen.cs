/*
 * Options panel for sound effects and music: a checkbox and a volume slider for each, a close
 * button and a fade overlay. The constructor loads saved settings from PlayerPrefs, builds the
 * widgets stacked vertically, and leaves them hidden. show re-reads the prefs into the widgets and
 * reveals them, and hide reverses that. Each widget handler applies its change at once, to the
 * music AudioSource or through UI.instance for effects, and saves it to PlayerPrefs. Closing hides
 * the panel and raises onClose.
 */
using UnityEngine;
using System;

public class GameOptionsScreen
{
		private UIClickButton btnClose;
		
		private UIHorizontalLayout m_SoundBox;
		private UISlider m_SfxSlider;

		private UIHorizontalLayout m_MusicBox;
		private UISlider m_MusicSlider;
		
		private UIToggleButton m_chkSound;
		private UIToggleButton m_chkMusic;
	
		private AudioSource m_Audio;
		
		private GameObject m_MenuFade;
			
		private bool m_Music = true;
		private float m_MusicVolume = 1.0f;
		private bool m_SFX = true;
		private float m_SFXVolume = 1.0f;
		
		/// <summary>
		/// Raised after the panel hides itself. It is invoked without a null check, so something
		/// must subscribe before the close button can be pressed.
		/// </summary>
		public event Action<GameOptionsScreen> onClose;

		public GameOptionsScreen( AudioSource audio, AudioClip clip)
		{
			m_MenuFade = GameObject.Find( "menuFade" );
			m_MenuFade.active = false;
		
			m_Audio = audio;
			
			// The flags are stored as ints, 1 for on and 0 for off, and default to on; the volumes
			// default to 1.
			m_Music = Convert.ToBoolean( PlayerPrefs.GetInt("Music", 1) );
			m_SFX = Convert.ToBoolean( PlayerPrefs.GetInt("SFX", 1) );
			
			m_MusicVolume = PlayerPrefs.GetFloat("MusicVolume", 1.0f );
			m_SFXVolume = PlayerPrefs.GetFloat("SFXVolume", 1.0f );
			
			m_chkSound = UIToggleButton.create( "mt_check.png", "check.png", "check.png", 0, 0 );

			m_chkSound.onToggle += new UIToggleButton.UIToggleButtonChanged(chkSound_onToggle);
			m_chkSound.selected = m_SFX;
		
			UIStaticImage imgSfx = UIStaticImage.create( "sounds.png", 0, 0);
			
			m_SoundBox = new UIHorizontalLayout( 20 );
			
			m_SoundBox.addChild( m_chkSound, imgSfx );
			
			m_SoundBox.positionFromCenter( -.2f, 0 );

			m_SoundBox.hidden = true;
		
			m_SfxSlider = UISlider.create( "slider.png", "bars.png", 0, 0, UISliderLayout.Horizontal );
			// Each widget is placed below the one before it. The previous position.y is negated to
			// get its top offset, then its height plus 20 pixels is added. For example, a box at y
			// -100 with height 40 puts the slider 160 pixels from the top, at the box's x.
			m_SfxSlider.pixelsFromTopLeft((int)((-m_SoundBox.position.y + m_SoundBox.height) + 20), (int)m_SoundBox.position.x );
			
			m_SfxSlider.highlightedTouchOffsets = new UIEdgeOffsets(30, 20,30,20);
			
			m_SfxSlider.onChange += new UISlider.UISliderChanged(sfxSlider_onChange);
			
			m_SfxSlider.value = m_SFXVolume;
			
			m_SfxSlider.hidden = true;
			
			m_chkMusic = UIToggleButton.create( "mt_check.png", "check.png", "check.png", 0, 0 );

			m_chkMusic.onToggle += new UIToggleButton.UIToggleButtonChanged(chkMusic_onToggle);
			m_chkMusic.selected = m_Music;
			
			UIStaticImage imgMusic = UIStaticImage.create( "music.png", 0, 0);
			
			m_MusicBox = new UIHorizontalLayout( 20 );
			
			m_MusicBox.addChild( m_chkMusic, imgMusic );
			
			m_MusicBox.pixelsFromTopLeft((int)((-m_SfxSlider.position.y + m_SfxSlider.height) +20), (int)m_SfxSlider.position.x );

			m_MusicBox.hidden = true;
		
			m_MusicSlider = UISlider.create( "slider.png", "bars.png", 0, 0, UISliderLayout.Horizontal );
			m_MusicSlider.pixelsFromTopLeft((int)((-m_MusicBox.position.y + m_MusicBox.height) + 20), (int)m_MusicBox.position.x );
			
			m_MusicSlider.highlightedTouchOffsets = new UIEdgeOffsets(30, 20,30,20);
			
			m_MusicSlider.onChange += new UISlider.UISliderChanged(musicSlider_onChange);
			
			m_MusicSlider.value = m_MusicVolume;
			
			m_MusicSlider.hidden = true;


			btnClose = UIClickButton.create( "close.png", "close.png", 0, 0 );
			btnClose.positionCenter( );
			// Uses the same stacking rule as the widgets above, but with a 50-pixel gap under the
			// music slider instead of 20.
			btnClose.pixelsFromTop((int)((-m_MusicSlider.position.y + m_MusicSlider.height) + 50), 0 );

			btnClose.onTouchUpInside += new Action<UIClickButton>(btnClose_onClick);
			btnClose.touchDownSound = clip;
			btnClose.hidden = true;
		}
		
		public void show()
		{
			m_MenuFade.active = true;
		
			btnClose.hidden = false;
			m_MusicSlider.hidden = false;
			m_MusicBox.hidden = false;
			
			m_SfxSlider.hidden = false;
			m_SoundBox.hidden = false;
			
			
			// Re-read each time the panel opens, so the widgets match what is saved, including any
			// changes made since construction.
			m_Music = Convert.ToBoolean( PlayerPrefs.GetInt("Music", 1) );
			m_SFX = Convert.ToBoolean( PlayerPrefs.GetInt("SFX", 1) );
			
			m_MusicVolume = PlayerPrefs.GetFloat("MusicVolume", 1.0f );
			m_SFXVolume = PlayerPrefs.GetFloat("SFXVolume", 1.0f );
			
			m_chkSound.selected = m_SFX;
			m_SfxSlider.value = m_SFXVolume;
			
			m_chkMusic.selected = m_Music;
			m_MusicSlider.value = m_MusicVolume;
		
		}
		
		public void hide()
		{
			m_MenuFade.active = false;
			
			btnClose.hidden = true;
			m_MusicSlider.hidden = true;
			m_MusicBox.hidden = true;
			
			m_SfxSlider.hidden = true;
			m_SoundBox.hidden = true;		
		}
		
		/// <summary>
		/// The effects volume goes to UI.instance; m_Audio is used here only for music.
		/// </summary>
		private void sfxSlider_onChange( UISlider Sender, float value )
		{
			m_SFXVolume = value;
			UI.instance.setVolume( m_SFXVolume );
			
			PlayerPrefs.SetFloat("SFXVolume", m_SFXVolume );
			PlayerPrefs.Save();
		}
		
		private void musicSlider_onChange( UISlider Sender, float value )
		{
			m_MusicVolume = value;
			m_Audio.volume = m_MusicVolume;
			
			PlayerPrefs.SetFloat("MusicVolume", m_MusicVolume );
			PlayerPrefs.Save();
		}
		
		private void chkMusic_onToggle( UIToggleButton Sender, bool value )
		{
			m_Music = value;
			// The checkbox is the opposite of mute: checked means the music plays. The state is
			// saved as 1 or 0 through Convert.ToInt16.
			m_Audio.mute = !m_Music;
			
			PlayerPrefs.SetInt("Music", Convert.ToInt16( m_Music ) );
			PlayerPrefs.Save();			
		}
		
		private void chkSound_onToggle(UIToggleButton Sender, bool value )
		{
			m_SFX = value;
			UI.instance.muteSound( !m_SFX );
			
			PlayerPrefs.SetInt("SFX", Convert.ToInt16( m_SFX ) );
			PlayerPrefs.Save();
		}
		
		private void btnClose_onClick( UIClickButton Sender )
		{
			hide( );
					
			onClose( this );
		}
		

}
