/*
 * Tests single parts with no scene, after the constructor adds a UI component on a new GameObject.
 * Level and Score are read back through the digits that number finds after their label;
 * Light_Cntrl is read through which of four named objects' Light is enabled, stepped by
 * UpdateDelta with given seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
	private static readonly string[] s_Lights = { "light_red", "light_green", "light_yellow", "light_blue" };
	
	public PartsTests( )
	{
		new GameObject( "UI" ).AddComponent<UI>( );
	}
	
	[Fact]
	public void LevelShowsATwoDigitNumberAfterItsLabel( )
	{
		Level level = new Level( 0 );
		level.setScore( "07" );
		Assert.Equal( "07", number( "level.png" ) );
		
		level.hide( );
		// A value set while hidden shows nothing and appears once the level is shown.
		level.setScore( "12" );
		Assert.Empty( UI.instance.visibleSprites( ) );
		level.show( );
		Assert.Equal( "12", number( "level.png" ) );
	}
	
	private string lit( )
	{
		// Names of enabled lights in s_Lights order, comma joined; an empty string means every
		// light is dark.
		return string.Join( ",", s_Lights.Where( name => GameObject.Find( name ).light.enabled ) );
	}
	
	[Fact]
	public void LightsShowOneColourAtATimeGoDarkAndFlashInTurn( )
	{
		foreach( string name in s_Lights )
			new GameObject( name ).AddComponent<Light>( );
		UIStaticImage none = null;
		// One null image variable is passed by ref for all four images.
		Light_Cntrl lights = new Light_Cntrl( ref none, ref none, ref none, ref none );
		
		lights.red( );
		lights.blue( );
		Assert.Equal( "light_blue", lit( ) );
		// A lit colour stays on after 0.5 s and is dark after 1.1 s in all.
		lights.UpdateDelta( 0.5f );
		Assert.Equal( "light_blue", lit( ) );
		lights.UpdateDelta( 0.6f );
		Assert.Equal( "", lit( ) );
		
		lights.red( );
		lights.flashLights( );
		string order = "";
		// After flashLights, four steps of 0.11 s light green, yellow, blue, then red.
		for( int step = 0; step < 4; step++ )
		{
			lights.UpdateDelta( 0.11f );
			order += lit( ) + " ";
		}
		Assert.Equal( "light_green light_yellow light_blue light_red ", order );
	}
	
	[Fact]
	public void ScoreShowsEveryCharacterAndKeepsToItsCornerAsTheNumberGrows( )
	{
		Score score = new Score( "life.png", 1, 1 );
		score.setScore( "99" );
		score.setScore( "100" );
		Assert.Equal( "100", number( "life.png" ) );
		// Four sprites: the label plus the three digits of "100".
		Assert.Equal( 4, UI.instance.visibleSprites( ).Count );
		UISprite last = UI.instance.visibleSprites( ).OrderBy( s => s.position.x ).Last( );
		// The last digit's right edge stays 10 px from the screen's right edge, 470 at a width of
		// 480.
		Assert.Equal( Screen.width - 10, last.position.x + last.width, 0 );
		
		score.hide( );
		score.setScore( "7" );
		Assert.Empty( UI.instance.visibleSprites( ) );
		score.show( );
		Assert.Equal( "7", number( "life.png" ) );
	}
}
