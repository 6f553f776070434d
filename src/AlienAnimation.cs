/*
 * Drives three scene characters in unison. The constructor finds the main figure and two backups
 * by name, and each play method then sends the same clip to all three. The one exception is the
 * random idle, which gives each backup its own pick. Every method takes a queued flag: true uses
 * CrossFadeQueued, which waits for the current clip to finish, and false uses CrossFade, which
 * blends in at once. The objects must exist in the scene at construction, since GameObject.Find
 * returns null otherwise and the later calls would throw.
 */
using UnityEngine;

public class AlienAnimation 
{
	private GameObject Alien_Main;
	private GameObject Alien_Backup_1;
	private GameObject Alien_Backup_2;	
	
	/// <summary>
	/// One generator serves both backups, and each backup draws its own number from it.
	/// </summary>
	private System.Random m_Random = new System.Random( );
	
	public AlienAnimation()
	{
		Alien_Main = GameObject.Find( "Alien_Main" );
		Alien_Backup_1 = GameObject.Find( "Alien_Backup_1" );
		Alien_Backup_2 = GameObject.Find( "Alien_Backup_2" );
		
	}
	
	/// <summary>
	/// The main figure always gets idle1. Each backup draws separately: Next(5) yields 0 to 4, so
	/// adding one gives idle1 to idle5, and a draw of 3 plays idle4.
	/// </summary>
	public void playRandomIdle( bool queued )
	{
		if( queued == true )
		{
			Alien_Main.animation.CrossFadeQueued( "idle1" );
			
			Alien_Backup_1.animation.CrossFadeQueued( "idle" + ( m_Random.Next( 5 ) + 1 ) );
			Alien_Backup_2.animation.CrossFadeQueued( "idle" + ( m_Random.Next( 5 ) + 1 ) );
		}
		else
		{
			Alien_Main.animation.CrossFade( "idle1" );
			
			Alien_Backup_1.animation.CrossFade( "idle" + ( m_Random.Next( 5 ) + 1 ) );
			Alien_Backup_2.animation.CrossFade( "idle" + ( m_Random.Next( 5 ) + 1 ) );
		}
	}
	
	public void playMainIdle( bool queued )
	{
		if( queued == true )
		{
			Alien_Main.animation.CrossFadeQueued( "idle1" );
			
			Alien_Backup_1.animation.CrossFadeQueued( "idle1" );
			Alien_Backup_2.animation.CrossFadeQueued( "idle1" );
		}
		else
		{
			Alien_Main.animation.CrossFade( "idle1" );
			
			Alien_Backup_1.animation.CrossFade( "idle1" );
			Alien_Backup_2.animation.CrossFade( "idle1" );
		}
	}
	
	public void playGetup( bool queued )
	{
		if( queued == true )
		{
			Alien_Main.animation.CrossFadeQueued( "getup" );
			
			Alien_Backup_1.animation.CrossFadeQueued( "getup" );
			Alien_Backup_2.animation.CrossFadeQueued( "getup" );
		}
		else
		{
			Alien_Main.animation.CrossFade( "getup" );
			
			Alien_Backup_1.animation.CrossFade( "getup" );
			Alien_Backup_2.animation.CrossFade( "getup" );	
		}
	}
						
	/// <summary>
	/// Cheer is the looping variant of dance1, so it plays dance1a on all three figures.
	/// </summary>
	public void playCheer( bool queued )
	{
			playDance( "dance1", true, queued );
	}
	
	public void playFail( bool queued )
	{
		if( queued == true )
		{
			Alien_Main.animation.CrossFadeQueued( "fail" );
			
			Alien_Backup_1.animation.CrossFadeQueued( "fail" );
			Alien_Backup_2.animation.CrossFadeQueued( "fail" );
		}
		else
		{
			Alien_Main.animation.CrossFade( "fail" );
			
			Alien_Backup_1.animation.CrossFade( "fail" );
			Alien_Backup_2.animation.CrossFade( "fail" );	
		}	
	}
	
	/// <summary>
	/// Clip names are built by suffix: loop true appends "a" and false appends "b". For example,
	/// playDance("dance2", false, q) plays dance2b on all three, with the base name used as given.
	/// </summary>
	public void playDance( string dance, bool loop, bool queued )
	{
		
		if( loop == true )
		{
			if( queued == true )
			{
				Alien_Main.animation.CrossFadeQueued( dance + "a" );
				
				Alien_Backup_1.animation.CrossFadeQueued( dance + "a" );
				Alien_Backup_2.animation.CrossFadeQueued( dance + "a" );
			}
			else
			{
				Alien_Main.animation.CrossFade( dance + "a" );
				
				Alien_Backup_1.animation.CrossFade( dance + "a" );
				Alien_Backup_2.animation.CrossFade( dance + "a" );	
			}
		}
		else
		{
			if( queued == true )
			{
				Alien_Main.animation.CrossFadeQueued( dance + "b" );
				
				Alien_Backup_1.animation.CrossFadeQueued( dance + "b" );
				Alien_Backup_2.animation.CrossFadeQueued( dance + "b" );
			}
			else
			{
				Alien_Main.animation.CrossFade( dance + "b" );
				
				Alien_Backup_1.animation.CrossFade( dance + "b" );
				Alien_Backup_2.animation.CrossFade( dance + "b" );	
			}
		}
	}
}
