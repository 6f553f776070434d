/*
 * Checks the main menu scene: saved settings applied at start, the options screen's check boxes
 * and sliders saving settings and applying them to the music, the Escape and Menu keys, quitting,
 * the Android calls printed as "activity" lines, when Mobile_Utils.rateCheck asks for a rating,
 * and the menu's store callbacks. Settings written with Save before start stand in the temp file
 * when the menu opens.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuOpensWithTheSavedHighScoreAndSettings( )
	{
		PlayerPrefs.SetInt( "HighScore", 42 );
		PlayerPrefs.SetInt( "Music", 0 );
		PlayerPrefs.SetInt( "SFX", 0 );
		PlayerPrefs.Save( );
		start( );
		
		Assert.True( shows( "logo.png" ) && shows( "play.png" ) && shows( "options.png" ) && shows( "exit.png" ) );
		// The high score 42 shows as the three digits "042".
		Assert.Equal( "042", number( "score.png" ) );
		Assert.True( Scenes.music.mute );
		Assert.True( UI.instance.isMute( ) );
		
		UISprite logo = all( "logo.png" ).Single( );
		float height = logo.scale.y;
		Player.wait( 0.35f );
		// The logo's scale.y is expected to be unchanged after 0.35 s.
		Assert.Equal( height, logo.scale.y );
	}
	
	[Fact]
	public void PlayLoadsTheGame( )
	{
		start( );
		tap( "play.png" );
		Player.wait( 1.5f );
		
		Assert.Contains( "scene DiscoSimon", output.ToString( ) );
		Assert.True( shows( "watch.png" ) && !shows( "logo.png" ) );
	}
	
	[Fact]
	public void OptionsSaveAndApplyTheSettingsAndCloseBackToTheMenu( )
	{
		start( );
		tap( "options.png" );
		Assert.False( shows( "play.png" ) );
		
		// The first check box is the sound effects one; unchecking it saves "0" and mutes.
		tap( all( "check.png" )[0] );
		Assert.Equal( "0", saved( "SFX" ) );
		Assert.True( UI.instance.isMute( ) );
		// tap by image takes the last match, here the music check box.
		tap( "check.png" );
		Assert.Equal( "0", saved( "Music" ) );
		Assert.True( Scenes.music.mute );
		
		UISprite sfx = all( "slider.png" )[0];
		// The slider's y is negated as in the base class tap; a quarter along its width is
		// expected to save 0.25, to two decimals.
		Player.tap( sfx.position.x + sfx.width / 4, -sfx.position.y + 5 );
		Assert.Equal( 0.25f, float.Parse( saved( "SFXVolume" ) ), 2 );
		UISprite music = all( "slider.png" )[1];
		// Three quarters along the second slider saves 0.75 and sets the music volume to it.
		Player.tap( music.position.x + music.width * 3 / 4, -music.position.y + 5 );
		Assert.Equal( 0.75f, float.Parse( saved( "MusicVolume" ) ), 2 );
		Assert.Equal( 0.75f, Scenes.music.volume, 2 );
		
		tap( "close.png" );
		Assert.True( shows( "play.png" ) && !shows( "close.png" ) );
		
		Player.key( KeyCode.Menu );
		// The Menu key reopens the options, and Escape closes them again.
		Assert.True( shows( "close.png" ) && shows( "mt_check.png" ) );
		Player.key( KeyCode.Escape );
		Assert.True( shows( "play.png" ) && !shows( "close.png" ) );
	}
	
	[Fact]
	public void ExitAndBackOnTheMenuQuit( )
	{
		start( );
		tap( "exit.png" );
		Assert.True( Application.hasQuit );
		
		// The test expects Engine.Reset and a new start to clear hasQuit, so Escape can be shown
		// to quit on its own.
		Engine.Reset( );
		start( );
		Assert.False( Application.hasQuit );
		Player.key( KeyCode.Escape );
		Assert.True( Application.hasQuit );
	}
	
	[Fact]
	public void OnAndroidAdsShareAndShopGoToTheActivity( )
	{
		Application.platform = RuntimePlatform.Android;
		start( );
		// On Android, start prints the ads call.
		Assert.Contains( "activity showAds", output.ToString( ) );
		
		tap( "share.png" );
		Assert.Contains( "activity rateMe", output.ToString( ) );
		// Sharing also saves dontshowagain as "1".
		Assert.Equal( "1", saved( "dontshowagain" ) );
		tap( "shop.png" );
		Assert.Contains( "activity openShop", output.ToString( ) );
		
		// The mark keeps the earlier ads line from matching, so only the call on loading the game
		// counts.
		int from = output.GetStringBuilder( ).Length;
		tap( "play.png" );
		Player.wait( 1 );
		Assert.Contains( "activity showAds", printedSince( from ) );
	}
	
	[Fact]
	public void RateCheckAsksOnceEveryTwoDaysUntilRated( )
	{
		Application.platform = RuntimePlatform.Android;
		// The first call saves the launch date and returns false, and a second call on the same
		// day is false too.
		Assert.False( Mobile_Utils.rateCheck( ) );
		Assert.NotNull( saved( "date_firstlaunch" ) );
		Assert.False( Mobile_Utils.rateCheck( ) );
		
		PlayerPrefs.SetString( "date_firstlaunch", DateTime.Now.AddDays( -2.1 ).ToString( ) );
		// A launch date 2.1 days back makes one call true, and the next is false again.
		Assert.True( Mobile_Utils.rateCheck( ) );
		Assert.False( Mobile_Utils.rateCheck( ) );
		
		PlayerPrefs.SetString( "date_firstlaunch", DateTime.Now.AddDays( -3 ).ToString( ) );
		PlayerPrefs.SetInt( "dontshowagain", 1 );
		// With dontshowagain set, no prompt is given even three days on.
		Assert.False( Mobile_Utils.rateCheck( ) );
	}
	
	[Fact]
	public void MenuStoreCallbacksAddAndRefundLivesAndHints( )
	{
		start( );
		MainMenu_Cntrl menu = find<MainMenu_Cntrl>( "MainMenu" );
		menu.purchase( "halloween_lifepac002" );
		// Life pack 002 saves 25 lives and ShowPurchase as 2.
		Assert.Equal( "25", saved( "Continue" ) );
		Assert.Equal( "2", saved( "ShowPurchase" ) );
		menu.purchase( "halloween_hintpac001" );
		menu.purchase( "halloween_hintpac001" );
		// Two hint packs 001 add up to 2 hints.
		Assert.Equal( "2", saved( "hints" ) );
		
		menu.refund( "halloween_lifepac002" );
		menu.refund( "halloween_hintpac001" );
		// Refunding the life pack zeroes the lives, and refunding one hint pack leaves 1 hint.
		Assert.Equal( "0", saved( "Continue" ) );
		Assert.Equal( "1", saved( "hints" ) );
		
		menu.noads( );
		Assert.Equal( "0", saved( "FreeVersion" ) );
	}
}
