// The start: plays the engine's part for the game's scripts. Options set the screen, the platform
// and the saved settings' file; commands from standard input run the frames.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main( string[] args )
	{
		try
		{
			// Options come in pairs. An odd count makes args[i + 1] throw
			// IndexOutOfRangeException, which the catch below turns into the usage line and exit
			// code 2.
			for( int i = 0; i < args.Length; i += 2 )
			{
				string value = args[i + 1];
				switch( args[i] )
				{
					case "--screen":
						// "800x480" gives a width of 800 and a height of 480. A value without 'x'
						// leaves one part, so size[1] throws, and a non-number makes int.Parse
						// throw FormatException.
						string[] size = value.Split( 'x' );
						Screen.width = int.Parse( size[0] );
						Screen.height = int.Parse( size[1] );
						break;
					case "--platform":
						// A name that is not a RuntimePlatform member makes Enum.Parse throw
						// ArgumentException.
						Application.platform = Enum.Parse<RuntimePlatform>( value );
						break;
					case "--prefs":
						PlayerPrefs.filePath = value;
						break;
					default:
						throw new FormatException( "unknown option " + args[i] );
				}
			}
		}
		catch( Exception e ) when( e is FormatException || e is ArgumentException || e is IndexOutOfRangeException )
		{
			Console.Error.WriteLine( "usage: Host [--screen WIDTHxHEIGHT] [--platform LinuxPlayer|WindowsPlayer|OSXPlayer|Android|IPhonePlayer] [--prefs FILE]" );
			return 2;
		}
		
		// The scenes are registered before start, which asks for MainMenu by name.
		Scenes.register( );
		Scenes.start( );
		// 2 * frameStep seconds rounds to exactly two RunFrame calls before the first command is
		// read.
		Player.wait( 2 * Engine.frameStep );
		
		string line;
		// Reading stops at the end of input or as soon as the game has quit.
		while( !Application.hasQuit && (line = Console.ReadLine( )) != null )
		{
			string[] words = line.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
			if( words.Length == 0 )
				continue;
			// Each command is echoed, so the output shows which command produced which lines.
			Console.WriteLine( "> " + line );
			try
			{
				// A missing argument makes words[1] or words[2] throw IndexOutOfRangeException. A
				// bad number or key name throws FormatException or ArgumentException. For these,
				// the catch prints the command list and the loop goes on to the next line; any
				// other exception still ends the program.
				switch( words[0] )
				{
					case "wait":
						Player.wait( float.Parse( words[1], CultureInfo.InvariantCulture ) );
						break;
					case "tap":
						Player.tap( float.Parse( words[1], CultureInfo.InvariantCulture ), float.Parse( words[2], CultureInfo.InvariantCulture ) );
						break;
					case "key":
						Player.key( Enum.Parse<KeyCode>( words[1] ) );
						break;
					case "look":
						Player.look( );
						break;
					default:
						Console.WriteLine( "commands: wait SECONDS, tap X Y, key Escape|Menu, look" );
						break;
				}
			}
			catch( Exception e ) when( e is FormatException || e is ArgumentException || e is IndexOutOfRangeException )
			{
				Console.WriteLine( "commands: wait SECONDS, tap X Y, key Escape|Menu, look" );
			}
		}
		return 0;
	}
}
