// Stands in for the sprite UI toolkit's animations and easing curves.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Moves a sprite's scale along an easing curve, frame by frame, ending exactly at its target.
/// </summary>
public class UIAnimation
{
	private UISprite m_Sprite;
	private float m_Duration;
	private float m_Elapsed;
	private Vector3 m_From;
	private Vector3 m_To;
	private Func<float, float> m_Easing;
	internal bool m_Done;
	
	internal UIAnimation( UISprite sprite, float duration, Vector3 from, Vector3 to, Func<float, float> easing )
	{
		m_Sprite = sprite;
		m_Duration = duration;
		m_From = from;
		m_To = to;
		m_Easing = easing;
		sprite.scale = from;
	}
	
	internal void step( float delta )
	{
		m_Elapsed += delta;
		if( m_Elapsed >= m_Duration )
		{
			m_Sprite.scale = m_To;
			m_Done = true;
			return;
		}
		float t = m_Easing( m_Elapsed / m_Duration );
		m_Sprite.scale = new Vector3( m_From.x + (m_To.x - m_From.x) * t, m_From.y + (m_To.y - m_From.y) * t, m_From.z + (m_To.z - m_From.z) * t );
	}
	
	/// <summary>
	/// Yielded by a coroutine, it waits for the animation's end.
	/// </summary>
	public IEnumerator chain( )
	{
		while( !m_Done )
			yield return null;
	}
}

/// <summary>
/// Easing curves: each takes the time done, 0 to 1, and gives the way done.
/// </summary>
public static class Easing
{
	public static class Linear
	{
		public static float easeIn( float t ) { return t; }
		public static float easeOut( float t ) { return t; }
		public static float easeInOut( float t ) { return t; }
	}
	
	/// <summary>
	/// A spring that overshoots and settles: easeIn at the start, easeOut at the end, easeInOut at both.
	/// </summary>
	public static class Elastic
	{
		private const float s_Period = (float)(2 * Math.PI / 3);
		
		public static float easeIn( float t )
		{
			return 1 - easeOut( 1 - t );
		}
		
		public static float easeOut( float t )
		{
			if( t <= 0 || t >= 1 )
				return Math.Clamp( t, 0f, 1f );
			return (float)(Math.Pow( 2, -10 * t ) * Math.Sin( (t * 10 - 0.75) * s_Period ) + 1);
		}
		
		public static float easeInOut( float t )
		{
			return t < 0.5f ? easeIn( t * 2 ) / 2 : 0.5f + easeOut( t * 2 - 1 ) / 2;
		}
	}
}
