// Stands in for the sprite UI toolkit's positioning and layouts: pixels from the screen's top-left
// corner, with position (left, -top, z).
using System;
using System.Collections.Generic;
using UnityEngine;

public interface IPositionable
{
	Vector3 position { get; set; }
	float width { get; }
	float height { get; }
}

public static class IPositionableExtensions
{
	private static void place( IPositionable item, float left, float top )
	{
		item.position = new Vector3( left, -top, item.position.z );
	}
	
	public static void positionCenter( this IPositionable item )
	{
		place( item, (Screen.width - item.width) / 2, (Screen.height - item.height) / 2 );
	}
	
	public static void positionHorizontalCenter( this IPositionable item )
	{
		place( item, (Screen.width - item.width) / 2, -item.position.y );
	}
	
	public static void positionFromTop( this IPositionable item, float percentFromTop )
	{
		place( item, item.position.x, Screen.height * percentFromTop );
	}
	
	/// <summary>
	/// Moves the item's centre from the screen's centre by these fractions of its height and width.
	/// </summary>
	public static void positionFromCenter( this IPositionable item, float percentFromTop, float percentFromLeft )
	{
		place( item, Screen.width * (0.5f + percentFromLeft) - item.width / 2, Screen.height * (0.5f + percentFromTop) - item.height / 2 );
	}
	
	public static void pixelsFromTopLeft( this IPositionable item, int top, int left )
	{
		place( item, left, top );
	}
	
	public static void pixelsFromTopRight( this IPositionable item, int top, int right )
	{
		place( item, Screen.width - right - item.width, top );
	}
	
	public static void pixelsFromBottomLeft( this IPositionable item, int bottom, int left )
	{
		place( item, left, Screen.height - bottom - item.height );
	}
	
	public static void pixelsFromBottomRight( this IPositionable item, int bottom, int right )
	{
		place( item, Screen.width - right - item.width, Screen.height - bottom - item.height );
	}
	
	/// <summary>
	/// Horizontally centred, moved right by xOffset.
	/// </summary>
	public static void pixelsFromTop( this IPositionable item, int top, int xOffset )
	{
		place( item, (Screen.width - item.width) / 2 + xOffset, top );
	}
}

/// <summary>
/// Stacks its children with spacing between them; its size is the stack's, and moving or hiding
/// it moves or hides them all.
/// </summary>
public abstract class UILayout : IPositionable
{
	private bool m_Vertical;
	private int m_Spacing;
	private List<UISprite> m_Children = new List<UISprite>( );
	private Vector3 m_Position;
	private bool m_Hidden;
	
	protected UILayout( bool vertical, int spacing )
	{
		m_Vertical = vertical;
		m_Spacing = spacing;
	}
	
	public void addChild( params UISprite[] children )
	{
		m_Children.AddRange( children );
		layout( );
	}
	
	public float width { get { return size( true ); } }
	public float height { get { return size( false ); } }
	
	private float size( bool horizontal )
	{
		float size = 0;
		foreach( UISprite child in m_Children )
		{
			float childSize = horizontal ? child.width : child.height;
			size = horizontal == m_Vertical ? Math.Max( size, childSize ) : size + childSize;
		}
		if( horizontal != m_Vertical && m_Children.Count > 1 )
			size += m_Spacing * (m_Children.Count - 1);
		return size;
	}
	
	public Vector3 position
	{
		get { return m_Position; }
		set { m_Position = value; layout( ); }
	}
	
	public bool hidden
	{
		get { return m_Hidden; }
		set
		{
			m_Hidden = value;
			foreach( UISprite child in m_Children )
				child.hidden = value;
		}
	}
	
	private void layout( )
	{
		float offset = 0;
		foreach( UISprite child in m_Children )
		{
			if( m_Vertical )
				child.position = new Vector3( m_Position.x, m_Position.y - offset, child.position.z );
			else
				child.position = new Vector3( m_Position.x + offset, m_Position.y, child.position.z );
			offset += (m_Vertical ? child.height : child.width) + m_Spacing;
		}
	}
}

public class UIVerticalLayout : UILayout
{
	public UIVerticalLayout( int spacing ) : base( true, spacing )
	{
	}
}

public class UIHorizontalLayout : UILayout
{
	public UIHorizontalLayout( int spacing ) : base( false, spacing )
	{
	}
}
