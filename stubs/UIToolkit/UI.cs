// Stands in for the sprite UI toolkit's manager: it owns the scene's sprites and animations, hands
// the touch to the frontmost sprite under it and plays the sound effects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class UI : MonoBehaviour
{
	public static UI instance;
	
	/// <summary>
	/// The folder of the images; each sprite takes its pixel size from its image there.
	/// </summary>
	public static string artFolder = Path.Combine( AppContext.BaseDirectory, "art" );
	
	internal List<UISprite> m_Sprites = new List<UISprite>( );
	internal List<UIAnimation> m_Animations = new List<UIAnimation>( );
	private UITouchableSprite m_Touched;
	private bool m_WasDown;
	private bool m_Mute;
	private float m_Volume = 1;
	
	void Awake( )
	{
		instance = this;
	}
	
	void Update( )
	{
		foreach( UIAnimation animation in m_Animations.ToArray( ) )
			animation.step( Time.deltaTime );
		m_Animations.RemoveAll( a => a.m_Done );
		
		bool down = Input.GetMouseButton( 0 );
		float x = Input.mousePosition.x;
		float y = Screen.height - Input.mousePosition.y;
		if( down && !m_WasDown )
		{
			m_Touched = touchableAt( x, y );
			if( m_Touched != null )
			{
				playSound( m_Touched.touchDownSound );
				m_Touched.touchBegan( x );
			}
		}
		else if( !down && m_WasDown && m_Touched != null )
		{
			// A touch that has begun is kept as far as the highlighted offsets reach.
			UITouchableSprite touched = m_Touched;
			m_Touched = null;
			if( !touched.hidden && touched.contains( x, y, touched.highlightedTouchOffsets ) )
				touched.touchEndedInside( );
		}
		m_WasDown = down;
	}
	
	/// <summary>
	/// The frontmost visible, enabled touchable sprite: a lower zIndex is in front, and between
	/// equals the newest.
	/// </summary>
	private UITouchableSprite touchableAt( float x, float y )
	{
		UITouchableSprite front = null;
		foreach( UISprite sprite in m_Sprites )
		{
			UITouchableSprite touchable = sprite as UITouchableSprite;
			if( touchable != null && !touchable.hidden && touchable.enabled && touchable.contains( x, y, new UIEdgeOffsets( 0 ) ) &&
				(front == null || touchable.zIndex <= front.zIndex) )
				front = touchable;
		}
		return front;
	}
	
	public void playSound( AudioClip clip )
	{
		if( clip != null && !m_Mute )
			Console.WriteLine( "sound " + clip.name + " volume " + m_Volume.ToString( "0.##", CultureInfo.InvariantCulture ) );
	}
	
	public void muteSound( bool mute )
	{
		m_Mute = mute;
	}
	
	public bool isMute( )
	{
		return m_Mute;
	}
	
	public void setVolume( float volume )
	{
		m_Volume = volume;
	}
	
	/// <summary>
	/// For the host: the visible sprites, oldest first.
	/// </summary>
	public List<UISprite> visibleSprites( )
	{
		return m_Sprites.FindAll( s => !s.hidden );
	}
}
