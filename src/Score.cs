using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A label image followed by one digit image per character, 10 pixels from the top of the screen:
/// position 0 puts it at the top-left, 1 at the top-right.
/// </summary>
public class Score
{
	private UIStaticImage m_imgScore;
	
	private List<UIStaticImage> m_Digits = new List<UIStaticImage>( );
	
	private int m_Position;
	private Vector3 m_Scale;
	private bool m_Hidden;
	
	Numbers m_Number = new Numbers( );
	
	public Score( string image, int position, float scale )
	{
		m_Position = position;
		m_Scale = new Vector3( scale, scale, 1.0f );
		
		m_imgScore = UIStaticImage.create( image, 0, 0 );
		m_imgScore.scale = m_Scale;
		
		setScore( "" );
	}
	
	public UIStaticImage getImgScore( )
	{
		return m_imgScore;
	}
	
	public void hide()
	{
		m_imgScore.hidden = true;
		foreach( UIStaticImage digit in m_Digits )
			digit.hidden = true;
		m_Hidden = true;
	}
	
	public void show()
	{
		m_imgScore.hidden = false;
		foreach( UIStaticImage digit in m_Digits )
			digit.hidden = false;
		m_Hidden = false;
	}
	
	/// <summary>
	/// Every character of score is shown as a digit, e.g. "007" as 0, 0 and 7; the old digits are
	/// taken away.
	/// </summary>
	public void setScore( string score )
	{
		foreach( UIStaticImage digit in m_Digits )
			digit.destroy( );
		m_Digits.Clear( );
		
		float width = m_imgScore.width;
		for( int i = 0; i < score.Length; i++ )
		{
			UIStaticImage digit = m_Number.GetNumber( score.Substring( i, 1 ), m_Scale );
			// New digits keep the current show or hide state.
			digit.hidden = m_Hidden;
			m_Digits.Add( digit );
			width += digit.width;
		}
		
		// At the top-right the row ends 10 pixels from the right edge, so the label moves left as
		// the number grows.
		int left = 10;
		if( m_Position == 1 )
			left = (int)(Screen.width - width - 10);
		
		m_imgScore.pixelsFromTopLeft( 10, left );
		left += (int)m_imgScore.width;
		foreach( UIStaticImage digit in m_Digits )
		{
			digit.pixelsFromTopLeft( 10, left );
			left += (int)digit.width;
		}
	}
}
