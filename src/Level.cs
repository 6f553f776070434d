/*
 * Shows a level label with a two-digit number beside it near the top of the screen, scaled to 0.5
 * on screens narrower than 480 pixels. setScore destroys the current digit images and makes new
 * ones from Numbers, keeping them hidden if hide was the last call.
 */
using UnityEngine;

public class Level
{
	private UIStaticImage m_imgLevel;
	
	private int m_OnesLeft;
	private int m_TensLeft;
	
	private UIStaticImage m_Ones;
	private UIStaticImage m_Tens;
	
	private bool m_Hidden;
	
	Numbers m_Number = new Numbers( );
	
	private Vector3 m_Scale;
	
	public Level( int topoffset )
	{
		float scale = .8f;
		
		if( Screen.width < 480 )
			scale = .5f;
				
		m_Scale = new Vector3( scale, scale, 1.0f );
		m_imgLevel = UIStaticImage.create( "level.png", 0, 0 );
		m_imgLevel.scale = m_Scale;
		m_imgLevel.pixelsFromTopLeft( 10, (int)((Screen.width - m_imgLevel.width) / 4f) - 50 );
		
		m_TensLeft = (int)(m_imgLevel.position.x + m_imgLevel.width + 5);
		m_OnesLeft = (int)m_imgLevel.width + 30;
		
		m_Tens = m_Number.GetNumber( "0", m_Scale );
		m_Ones = m_Number.GetNumber( "0", m_Scale );
		
		
	}
	
	public void hide()
	{
		m_imgLevel.hidden = true;
		m_Ones.hidden = true;
		m_Tens.hidden = true;
		m_Hidden = true;
	}
	
	public void show()
	{
		m_imgLevel.hidden = false;
		m_Ones.hidden = false;
		m_Tens.hidden = false;
		m_Hidden = false;
	}
	
	/// <summary>
	/// Needs a string of at least two characters. For example, "05" shows 0 then 5, with the ones
	/// digit placed after the tens image's width and both 10 pixels from the top.
	/// </summary>
	public void setScore( string score )
	{
		m_Ones.hidden = true;
		m_Tens.hidden = true;
		
		m_Ones.destroy( );
		m_Tens.destroy( );		
		
		m_Tens = m_Number.GetNumber( score.Substring( 0,1 ), m_Scale );
		m_Ones = m_Number.GetNumber( score.Substring( 1,1 ), m_Scale );
		
		m_OnesLeft = (int)(m_imgLevel.position.x + m_imgLevel.width + 5 + m_Tens.width);
		m_TensLeft = (int)(m_imgLevel.position.x + m_imgLevel.width + 5 );
		
		m_Ones.pixelsFromTopLeft( 10, m_OnesLeft );
		m_Ones.hidden = m_Hidden;
		
		m_Tens.pixelsFromTopLeft( 10, m_TensLeft );
		m_Tens.hidden = m_Hidden;
	}
}
