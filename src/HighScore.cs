/*
 * Shows two two-digit scores, the high score and the player's, each as label images followed by
 * digit images from Numbers. The constructor lays out the labels at fixed offsets and starts both
 * scores at digit images for "0". setScore swaps in new digit images and places them after the
 * labels. m_Hidden keeps the digits created by setScore in step with show and hide.
 */
using UnityEngine;

public class HighScore
{
	private UIStaticImage m_imgScore;
	private UIStaticImage m_imgYourScore;
	private UIStaticImage m_imgHigh;
	private UIStaticImage m_imgYour;
	
	private int m_OnesLeft;
	private int m_TensLeft;
	
	private int m_YOnesLeft;
	private int m_YTensLeft;
	
	private UIStaticImage m_Ones;
	private UIStaticImage m_Tens;
	
	private UIStaticImage m_YOnes;
	private UIStaticImage m_YTens;

	private Vector3 m_Scale;
	private bool m_Hidden;
	
	Numbers m_Number = new Numbers( );
	
	public HighScore()
	{
		// Integer division runs first, so a screen 800 pixels high gives 266 * 2 = 532 pixels from
		// the top.
		int topoffset = Screen.height /3 * 2;
		
		float scale = .8f;
		
		m_Scale = new Vector3( scale, scale, 1.0f );
		
		m_imgHigh = UIStaticImage.create( "high.png", 0, 10 );
		m_imgHigh.scale = m_Scale;
		// The left edge is a quarter of the width left beside the image, minus 50. For example, a
		// screen width of 800 and an image width of 100 give 700 / 4 - 50 = 125.
		m_imgHigh.pixelsFromTopLeft( topoffset, (int)((Screen.width - m_imgHigh.width) / 4f) - 50 );
		
		m_imgScore = UIStaticImage.create( "score.png", 0, 10 );
		m_imgScore.scale = m_Scale;
		m_imgScore.pixelsFromTopLeft( topoffset, (int)(m_imgHigh.position.x + m_imgHigh.width + 15) );
		
		m_imgYour = UIStaticImage.create( "your.png", 0, 10 );
		m_imgYour.scale = m_Scale;
		m_imgYour.pixelsFromTopLeft( (int)( topoffset + m_imgHigh.height + 25), (int)((Screen.width - m_imgHigh.width) / 4f) - 50 );
		
		m_imgYourScore = UIStaticImage.create( "score.png", 0, 10 );
		m_imgYourScore.scale = m_Scale;
		m_imgYourScore.pixelsFromTopLeft( (int)( topoffset + m_imgHigh.height + 25), (int)(m_imgYour.position.x + m_imgYour.width + 15) );
								
		m_Ones = m_Number.GetNumber( "0", m_Scale );
		m_Tens = m_Number.GetNumber( "0", m_Scale );
		
		m_YOnes = m_Number.GetNumber( "0", m_Scale );
		m_YTens = m_Number.GetNumber( "0", m_Scale );
		
	}
	
	public void hide()
	{
		m_imgScore.hidden = true;
		m_imgHigh.hidden = true;
		m_imgYourScore.hidden = true;
		m_imgYour.hidden = true;
		m_Ones.hidden = true;
		m_Tens.hidden = true;
		m_YOnes.hidden = true;
		m_YTens.hidden = true;
		m_Hidden = true;
	}
	
	public void show()
	{
		m_imgScore.hidden = false;
		m_imgHigh.hidden = false;
		m_imgYourScore.hidden = false;
		m_imgYour.hidden = false;
		m_Ones.hidden = false;
		m_Tens.hidden = false;
		m_YOnes.hidden = false;
		m_YTens.hidden = false;
		
		m_Hidden = false;
	}
	
	/// <summary>
	/// Both strings need at least two characters, since Substring(1,1) throws otherwise. Only the
	/// first two are shown, tens then ones, so "07" shows 0 and 7 and "123" shows 1 and 2. The old
	/// digit images are hidden before the fields point at new ones.
	/// </summary>
	public void setScore( string score, string highscore )
	{
		int topoffset = Screen.height /3 * 2;
		
		m_Ones.hidden = true;
		m_Tens.hidden = true;
		
		m_Tens = m_Number.GetNumber( highscore.Substring( 0,1 ), m_Scale );
		m_Ones = m_Number.GetNumber( highscore.Substring( 1,1 ), m_Scale );
		
		// The ones digit sits right after the tens digit, whose width comes from the digit image
		// just created.
		m_OnesLeft = (int)(m_imgScore.position.x + m_imgScore.width + 15 + m_Tens.width);
		m_TensLeft = (int)(m_imgScore.position.x + m_imgScore.width + 15);
		
		m_Ones.pixelsFromTopLeft( topoffset, m_OnesLeft );
		m_Ones.hidden = m_Hidden;
		
		m_Tens.pixelsFromTopLeft( topoffset, m_TensLeft );
		m_Tens.hidden = m_Hidden;
		
		m_YOnes.hidden = true;
		m_YTens.hidden = true;
		
		m_YTens = m_Number.GetNumber( score.Substring( 0,1 ), m_Scale );
		m_YOnes = m_Number.GetNumber( score.Substring( 1,1 ), m_Scale );
		
		m_YOnesLeft = (int)(m_imgYourScore.position.x + m_imgYourScore.width + 15 + m_YTens.width);
		m_YTensLeft = (int)(m_imgYourScore.position.x + m_imgYourScore.width + 15);
		
		m_YOnes.pixelsFromTopLeft( (int)( topoffset + m_imgHigh.height + 25), m_YOnesLeft );
		m_YOnes.hidden = m_Hidden;
		
		m_YTens.pixelsFromTopLeft( (int)(topoffset + m_imgHigh.height + 25), m_YTensLeft );
		m_YTens.hidden = m_Hidden;
	}
}
