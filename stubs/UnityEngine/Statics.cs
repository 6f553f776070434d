// Stands in for the game engine: time, screen, input, application and saved preferences, as the host sets them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static int frameCount { get; internal set; }
		public static float time { get { return (float)(frameCount * (double)Engine.frameStep); } }
		public static float deltaTime { get { return Engine.frameStep; } }
	}
	
	/// <summary>
	/// The screen's size in pixels; the host sets it.
	/// </summary>
	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}
	
	/// <summary>
	/// Keys and the one touch (read as the mouse's left button), as the host presses them.
	/// </summary>
	public static class Input
	{
		public static bool multiTouchEnabled = true;
		
		private static Dictionary<KeyCode, int> s_KeyUpFrame = new Dictionary<KeyCode, int>( );
		private static bool s_Touch;
		private static Vector3 s_TouchPosition;
		
		public static void ResetInputAxes( )
		{
			s_KeyUpFrame.Clear( );
			s_Touch = false;
		}
		
		public static bool GetKeyUp( KeyCode key )
		{
			int frame;
			return s_KeyUpFrame.TryGetValue( key, out frame ) && frame == Time.frameCount;
		}
		
		public static bool GetMouseButton( int button )
		{
			return button == 0 && s_Touch;
		}
		
		/// <summary>
		/// In pixels from the screen's bottom-left corner, as in the engine.
		/// </summary>
		public static Vector3 mousePosition { get { return s_TouchPosition; } }
		
		/// <summary>
		/// For the host: the key is down during the next frame and comes up on the one after.
		/// </summary>
		public static void PressKey( KeyCode key )
		{
			s_KeyUpFrame[key] = Time.frameCount + 2;
		}
		
		/// <summary>
		/// For the host: the touch, in pixels from the screen's top-left corner.
		/// </summary>
		public static void SetTouch( bool down, float x, float y )
		{
			s_Touch = down;
			s_TouchPosition = new Vector3( x, Screen.height - y, 0 );
		}
	}
	
	public static class Application
	{
		/// <summary>
		/// The host sets it; desktop by default.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		
		/// <summary>
		/// Set by Quit; the host then ends.
		/// </summary>
		public static bool hasQuit;
		
		public static void Quit( )
		{
			Console.WriteLine( "quit" );
			hasQuit = true;
		}
		
		/// <summary>
		/// The scene is built after the current frame.
		/// </summary>
		public static void LoadLevel( string name )
		{
			Engine.loadLevel( name );
		}
	}
	
	/// <summary>
	/// Saved settings, kept in a plain text file of key=value lines; the host sets the file's path.
	/// </summary>
	public static class PlayerPrefs
	{
		private static string s_FilePath = "game.prefs";
		private static Dictionary<string, string> s_Values;
		
		public static string filePath
		{
			get { return s_FilePath; }
			set { s_FilePath = value; s_Values = null; }
		}
		
		private static Dictionary<string, string> values( )
		{
			if( s_Values == null )
			{
				s_Values = new Dictionary<string, string>( );
				if( File.Exists( s_FilePath ) )
					foreach( string line in File.ReadAllLines( s_FilePath ) )
					{
						int split = line.IndexOf( '=' );
						if( split > 0 )
							s_Values[line.Substring( 0, split )] = line.Substring( split + 1 );
					}
			}
			return s_Values;
		}
		
		public static string GetString( string key, string defaultValue )
		{
			string value;
			return values( ).TryGetValue( key, out value ) ? value : defaultValue;
		}
		
		public static void SetString( string key, string value )
		{
			values( )[key] = value;
		}
		
		public static int GetInt( string key, int defaultValue )
		{
			int value;
			return int.TryParse( GetString( key, "" ), NumberStyles.Integer, CultureInfo.InvariantCulture, out value ) ? value : defaultValue;
		}
		
		public static void SetInt( string key, int value )
		{
			SetString( key, value.ToString( CultureInfo.InvariantCulture ) );
		}
		
		public static float GetFloat( string key, float defaultValue )
		{
			float value;
			return float.TryParse( GetString( key, "" ), NumberStyles.Float, CultureInfo.InvariantCulture, out value ) ? value : defaultValue;
		}
		
		public static void SetFloat( string key, float value )
		{
			SetString( key, value.ToString( "R", CultureInfo.InvariantCulture ) );
		}
		
		public static void Save( )
		{
			List<string> lines = new List<string>( );
			foreach( KeyValuePair<string, string> pair in values( ) )
				lines.Add( pair.Key + "=" + pair.Value );
			File.WriteAllLines( s_FilePath, lines );
		}
	}
}
