using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Starts the game as the host does, with a settings file and an output of its own, and plays it
/// through what it shows. A test fails when the player loop caught an exception.
/// </summary>
public abstract class GameTest : IDisposable
{
	private static readonly TextWriter s_Console = Console.Out;
	private static readonly Dictionary<string, string> s_Buttons = new Dictionary<string, string>
	{
		{ "sound_red", "cat_down.png" }, { "sound_yellow", "witch_down.png" },
		{ "sound_green", "pumpking_down.png" }, { "sound_blue", "skeleton_down.png" }
	};
	
	protected StringWriter output = new StringWriter( );
	private string m_Prefs = Path.GetTempFileName( );
	
	protected GameTest( )
	{
		Engine.Reset( );
		Screen.width = 480;
		Screen.height = 800;
		Application.platform = RuntimePlatform.LinuxPlayer;
		PlayerPrefs.filePath = m_Prefs;
		Console.SetOut( output );
		Scenes.register( );
	}
	
	public void Dispose( )
	{
		Console.SetOut( s_Console );
		File.Delete( m_Prefs );
		Assert.Null( Engine.lastException );
	}
	
	protected void start( )
	{
		Scenes.start( );
		Player.wait( 0.1f );
	}
	
	/// <summary>
	/// The value as the settings file holds it.
	/// </summary>
	protected string saved( string key )
	{
		PlayerPrefs.filePath = m_Prefs;
		return PlayerPrefs.GetString( key, null );
	}
	
	protected List<UISprite> all( string image )
	{
		return UI.instance.visibleSprites( ).Where( s => s.image == image ).ToList( );
	}
	
	protected bool shows( string image )
	{
		return all( image ).Count > 0;
	}
	
	protected void tap( UISprite sprite )
	{
		Player.tap( sprite.position.x + sprite.width / 2, -sprite.position.y + sprite.height / 2 );
	}
	
	protected void tap( string image )
	{
		Assert.True( shows( image ), image + " is not shown" );
		tap( all( image ).Last( ) );
	}
	
	protected void waitFor( string image )
	{
		for( int frame = 0; frame < 4500 && !shows( image ); frame++ )
			Engine.RunFrame( );
		Assert.True( shows( image ), image + " did not show" );
	}
	
	/// <summary>
	/// The run of digits shown in a row after the label.
	/// </summary>
	protected string number( UISprite label )
	{
		string digits = "";
		float right = -1;
		foreach( UISprite digit in UI.instance.visibleSprites( ).Where( s => s.position.y == label.position.y && s.image.Length == 5 &&
			char.IsDigit( s.image[0] ) && s.position.x > label.position.x ).OrderBy( s => s.position.x ) )
		{
			if( right >= 0 && digit.position.x - right > 1 )
				break;
			digits += digit.image[0];
			right = digit.position.x + digit.width;
		}
		return digits;
	}
	
	protected string number( string label )
	{
		return number( all( label ).Single( ) );
	}
	
	/// <summary>
	/// Watches the demo up to "go" and gives the buttons to tap, in the order they lit with their
	/// sounds.
	/// </summary>
	protected List<string> watchDemo( )
	{
		int from = output.GetStringBuilder( ).Length;
		waitFor( "go.png" );
		return output.ToString( ).Substring( from ).Split( '\n' ).Where( l => l.StartsWith( "sound sound_" ) )
			.Select( l => s_Buttons[l.Split( ' ' )[1]] ).ToList( );
	}
	
	protected string wrong( string button )
	{
		return s_Buttons.Values.First( b => b != button );
	}
	
	protected void repeat( List<string> buttons )
	{
		foreach( string button in buttons )
			tap( button );
	}
	
	/// <summary>
	/// From the main menu through the help to the first round's turn.
	/// </summary>
	protected List<string> toGame( )
	{
		start( );
		tap( "play.png" );
		return watchDemo( );
	}
	
	protected string printedSince( int from )
	{
		return output.ToString( ).Substring( from );
	}
	
	protected T find<T>( string name ) where T : Component
	{
		return GameObject.Find( name ).GetComponent<T>( );
	}
}
