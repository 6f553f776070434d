// The host's part of the engine: it builds the objects of the two scenes that the game's scripts
// load, "MainMenu" and "DiscoSimon", as the engine's scene files would.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The current scene's music, for look.
	/// </summary>
	public static AudioSource music;
	
	public static void register( )
	{
		Engine.AddScene( "MainMenu", buildMainMenu );
		Engine.AddScene( "DiscoSimon", buildDiscoSimon );
	}
	
	/// <summary>
	/// The object with TransitionManager, kept across scenes, then the main menu.
	/// </summary>
	public static void start( )
	{
		new GameObject( "TransitionManager" ).AddComponent<TransitionManager>( );
		Application.LoadLevel( "MainMenu" );
	}
	
	private static AudioClip clip( string name )
	{
		AudioClip clip = new AudioClip( );
		clip.name = name;
		return clip;
	}
	
	private static void buildCommon( )
	{
		new GameObject( "UI" ).AddComponent<UI>( );
		new GameObject( "menuFade" );
	}
	
	private static void buildMainMenu( )
	{
		buildCommon( );
		GameObject menu = new GameObject( "MainMenu" );
		music = menu.AddComponent<AudioSource>( );
		music.clip = clip( "menu_music" );
		menu.AddComponent<MainMenu_Cntrl>( ).MenuSelect = clip( "menu_select" );
	}
	
	private static void buildDiscoSimon( )
	{
		buildCommon( );
		new GameObject( "Alien_Main" ).AddComponent<Animation>( );
		new GameObject( "Alien_Backup_1" ).AddComponent<Animation>( );
		new GameObject( "Alien_Backup_2" ).AddComponent<Animation>( );
		
		GameObject musicObject = new GameObject( "Music" );
		music = musicObject.AddComponent<AudioSource>( );
		LevelMusicManager musicManager = musicObject.AddComponent<LevelMusicManager>( );
		musicManager.ActionTracks = new AudioClip[] { clip( "action_1" ), clip( "action_2" ), clip( "action_3" ) };
		
		// The prefab: Instantiate makes active copies of it.
		GameObject firework = new GameObject( "firework" );
		firework.active = false;
		
		DiscoSimon_Cntrl game = new GameObject( "DiscoSimon" ).AddComponent<DiscoSimon_Cntrl>( );
		game.Sound_Red = clip( "sound_red" );
		game.Sound_Yellow = clip( "sound_yellow" );
		game.Sound_Green = clip( "sound_green" );
		game.Sound_Blue = clip( "sound_blue" );
		game.MenuSelect = clip( "menu_select" );
		game.firework = firework.transform;
		game.fwStartPoint_1 = startPoint( 1 );
		game.fwStartPoint_2 = startPoint( 2 );
		game.fwStartPoint_3 = startPoint( 3 );
		game.fwStartPoint_4 = startPoint( 4 );
		game.fwStartPoint_5 = startPoint( 5 );
		game.musicManager = musicManager;
	}
	
	private static GameObject startPoint( int number )
	{
		GameObject point = new GameObject( "fwStartPoint_" + number );
		point.transform.position = new Vector3( number * 2 - 6, -4, 10 );
		return point;
	}
}
