/*
 * Plays the game scene end to end through the base class helpers: taps go to shown images, the
 * buttons to repeat come from the printed "sound" lines that watchDemo collects, and scores and
 * lives are read as the digits drawn after a label. Saved values are checked with saved, which
 * rereads the temp settings file. Every test also fails in Dispose if the player loop caught an
 * exception.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
	[Fact]
	public void RepeatingTheDemoScoresAndTheNextRoundIsOneLonger( )
	{
		start( );
		tap( "play.png" );
		// Each waitFor runs up to 4500 frames, so the game must show the watch image and then the
		// ready image before the demo.
		waitFor( "watch.png" );
		waitFor( "ready.png" );
		List<string> first = watchDemo( );
		// The first round's demo holds one move.
		Assert.Single( first );
		
		// The output length is marked here so that printedSince sees only what repeating the round
		// prints.
		int from = output.GetStringBuilder( ).Length;
		repeat( first );
		// The score shows three digits, so one point reads "001".
		Assert.Equal( "001", number( "score.png" ) );
		// saved rereads the file, so this proves the high score was written out and not only held
		// in memory.
		Assert.Equal( "1", saved( "HighScore" ) );
		List<string> second = watchDemo( );
		Assert.Equal( 2, second.Count );
		// The next round keeps the first move and adds one.
		Assert.Equal( first[0], second[0] );
		Assert.Contains( "animation Alien_Main: dance", printedSince( from ) );
		Assert.Contains( "instantiate firework(Clone)", printedSince( from ) );
	}
	
	[Fact]
	public void AWrongTapWithLivesLeftUsesOneAndReplaysTheRound( )
	{
		List<string> demo = toGame( );
		// wrong gives another of the four button images, so this tap is a miss.
		tap( wrong( demo[0] ) );
		Assert.True( shows( "oops.png" ) );
		
		// After a miss the same demo replays, and one life fewer is both shown and saved.
		Assert.Equal( demo, watchDemo( ) );
		Assert.Equal( "02", number( "life.png" ) );
		Assert.Equal( "2", saved( "Continue" ) );
		
		tap( wrong( demo[0] ) );
		// The second miss is followed by Escape and resume, and the round still replays with one
		// more life gone.
		Player.key( KeyCode.Escape );
		tap( "o_resume.png" );
		Assert.Equal( demo, watchDemo( ) );
		Assert.Equal( "01", number( "life.png" ) );
	}
	
	[Fact]
	public void WithNoLivesAMissEndsTheGameThenTryAgainOrExtraLivesPlayOn( )
	{
		// Save writes the value into the temp file, so it survives the reload that saved triggers
		// when it resets filePath.
		PlayerPrefs.SetInt( "Continue", 0 );
		PlayerPrefs.Save( );
		List<string> demo = toGame( );
		repeat( demo );
		demo = watchDemo( );
		// With no lives, missing the second round's first move ends the game.
		tap( wrong( demo[0] ) );
		waitFor( "tryagain.png" );
		Assert.True( shows( "extralives.png" ) && shows( "high.png" ) && shows( "your.png" ) );
		// Two score labels show after the game ends, and both read "01".
		Assert.Equal( "01", number( all( "score.png" )[0] ) );
		Assert.Equal( "01", number( all( "score.png" )[1] ) );
		
		tap( "tryagain.png" );
		// Try again resets the score to "000" and the round to a single move.
		Assert.Equal( "000", number( "score.png" ) );
		demo = watchDemo( );
		Assert.Single( demo );
		
		tap( wrong( demo[0] ) );
		waitFor( "extralives.png" );
		tap( "extralives.png" );
		Assert.Equal( demo, watchDemo( ) );
		// Extra lives bring the count to "09" and replay the same round.
		Assert.Equal( "09", number( "life.png" ) );
	}
	
	[Fact]
	public void LivesNeverGoBelowZero( )
	{
		PlayerPrefs.SetInt( "Continue", 1 );
		PlayerPrefs.Save( );
		List<string> demo = toGame( );
		tap( wrong( demo[0] ) );
		// With one life spent on the miss, refunding a life pack is expected to leave lives at
		// zero, not below.
		find<DiscoSimon_Cntrl>( "DiscoSimon" ).refund( "halloween_lifepac003" );
		
		watchDemo( );
		Assert.Equal( "00", number( "life.png" ) );
		Assert.Equal( "0", saved( "Continue" ) );
	}
	
	[Fact]
	public void TheFifthPointGivesALifeAndACelebration( )
	{
		List<string> demo = toGame( );
		// Four rounds are cleared here, so the repeat after the loop clears the fifth.
		for( int round = 1; round < 5; round++ )
		{
			repeat( demo );
			demo = watchDemo( );
		}
		int from = output.GetStringBuilder( ).Length;
		repeat( demo );
		Assert.True( shows( "awesome.png" ) || shows( "goodjob.png" ) );
		Assert.True( shows( "plusone.png" ) );
		Assert.Equal( "04", number( "life.png" ) );
		
		Player.wait( 2 );
		Assert.Contains( "instantiate firework(Clone)", printedSince( from ) );
		// Clearing the fifth round leaves a sixth with six moves.
		Assert.Equal( 6, watchDemo( ).Count );
	}
	
	[Fact]
	public void AHintLightsTheNextMoveAndCountsDownToTheGreyedImage( )
	{
		List<string> demo = toGame( );
		repeat( demo );
		tap( "hinton.png" );
		// The hint count drops to x1 after the first hint.
		Assert.True( shows( "x1.png" ) );
		
		demo = watchDemo( );
		tap( "hinton.png" );
		
		// The hinted button shows its _hover image, named by swapping _down in the demo's image.
		Assert.True( shows( demo[0].Replace( "_down", "_hover" ) ) );
		Assert.True( shows( "x0.png" ) && shows( "hintoff.png" ) && !shows( "hinton.png" ) );
	}
	
	[Fact]
	public void PauseResumesChangesTheMusicOrEndsTheGame( )
	{
		List<string> demo = toGame( );
		tap( "menu.png" );
		Assert.True( shows( "o_resume.png" ) && !shows( "cat_down.png" ) );
		tap( "o_resume.png" );
		Assert.True( shows( "ready.png" ) );
		Assert.Equal( demo, watchDemo( ) );
		
		Player.key( KeyCode.Escape );
		tap( "o_change.png" );
		// Change music switches the clip to "action_2".
		Assert.Equal( "action_2", Scenes.music.clip.name );
		watchDemo( );
		
		Player.key( KeyCode.Menu );
		tap( "o_endgame.png" );
		// By 0.7 s the main menu scene is loaded, but its logo only shows after a further 0.5 s.
		Player.wait( 0.7f );
		Assert.Contains( "scene MainMenu", output.ToString( ) );
		Assert.False( shows( "logo.png" ) );
		Player.wait( 0.5f );
		Assert.True( shows( "logo.png" ) );
	}
	
	[Fact]
	public void StoreCallbacksInTheGameShowThePurchaseOnceAndRefundsResetIt( )
	{
		toGame( );
		DiscoSimon_Cntrl game = find<DiscoSimon_Cntrl>( "DiscoSimon" );
		game.purchase( "halloween_lifepac001" );
		// Life pack 001 gives "13" lives and sets ShowPurchase to 1 until the plus10 image shows,
		// after which it is 0.
		Assert.Equal( "13", number( "life.png" ) );
		Assert.Equal( "1", saved( "ShowPurchase" ) );
		waitFor( "plus10.png" );
		Assert.Equal( "0", saved( "ShowPurchase" ) );
		
		game.purchase( "halloween_hintpac002" );
		// Hint pack 002 shows x3 and its refund takes the count back to x1.
		Assert.True( shows( "x3.png" ) );
		game.refund( "halloween_hintpac002" );
		Assert.True( shows( "x1.png" ) );
		game.refund( "halloween_lifepac001" );
		Assert.Equal( "00", number( "life.png" ) );
		game.noads( );
		Assert.Equal( "0", saved( "FreeVersion" ) );
	}
	
	[Fact]
	public void ClearingAll99MovesShowsWinAndStartsOver( )
	{
		List<string> demo = toGame( );
		// Rounds are cleared until one holds 99 moves, and clearing that one wins.
		while( demo.Count < 99 )
		{
			repeat( demo );
			demo = watchDemo( );
		}
		repeat( demo );
		waitFor( "win.png" );
		Assert.Equal( "099", number( "score.png" ) );
		
		// After 15 s the win image is gone and a new game starts with one move and a score of
		// "000".
		Player.wait( 15 );
		Assert.False( shows( "win.png" ) );
		Assert.Single( watchDemo( ) );
		Assert.Equal( "000", number( "score.png" ) );
	}
}
