// What a player does through the host: waits, taps, keys and looks, each running the engine's frames.
using System;
using System.Globalization;
using UnityEngine;

public static class Player
{
	public static void wait( float seconds )
	{
		for( int frames = (int)Math.Round( seconds / Engine.frameStep ); frames > 0 && !Application.hasQuit; frames-- )
			Engine.RunFrame( );
	}
	
	/// <summary>
	/// Touch down, a frame, release, a frame; in pixels from the screen's top-left corner.
	/// </summary>
	public static void tap( float x, float y )
	{
		Input.SetTouch( true, x, y );
		Engine.RunFrame( );
		Input.SetTouch( false, x, y );
		Engine.RunFrame( );
	}
	
	/// <summary>
	/// The key is down for a frame and comes up on the next.
	/// </summary>
	public static void key( KeyCode key )
	{
		Input.PressKey( key );
		Engine.RunFrame( );
		Engine.RunFrame( );
	}
	
	public static void look( )
	{
		foreach( UISprite sprite in UI.instance.visibleSprites( ) )
		{
			string line = string.Format( CultureInfo.InvariantCulture, "  {0} at {1},{2} size {3:0}x{4:0}", sprite.image, (int)Math.Round( sprite.position.x ), (int)Math.Round( -sprite.position.y ), sprite.width, sprite.height );
			if( sprite is UISlider )
				line += string.Format( CultureInfo.InvariantCulture, " value {0:0.##}", ((UISlider)sprite).value );
			Console.WriteLine( line );
		}
		Console.WriteLine( string.Format( CultureInfo.InvariantCulture, "  music {0} volume {1:0.##}{2}", Scenes.music.clip == null ? "none" : Scenes.music.clip.name, Scenes.music.volume, Scenes.music.mute ? " muted" : "" ) );
	}
}
