/*
 * Controls four coloured scene lights, found by name, through a small state machine advanced by
 * UpdateDelta. A colour method lights just that lamp and starts a timer, after which UpdateDelta
 * switches all lamps off. flashLights instead makes UpdateDelta step the lit lamp through the
 * colours every tenth of a second until a colour method or lightsOff is called.
 */
using UnityEngine;

public class Light_Cntrl 
{
	private GameObject Light_Blue;
	private GameObject Light_Green;
	private GameObject Light_Red;
	private GameObject Light_Yellow;
	
	private float m_LightTimer;
	private float m_RunFlashDuration;
	private float m_RunFlashTimer;
	
	private enum LightState
	{
		On,
		Flashing,
		Off
	}
	
	private LightState m_LightState = LightState.Off;
	
	/// <summary>
	/// Seconds a single light stays on. With the default 1.0 and 0.4-second frames, the light goes
	/// out on the third update, since 1.2 &gt; 1.0.
	/// </summary>
	private float m_LightsOutTime = 1.0f;
	
	public Light_Cntrl ( ref UIStaticImage heart, ref UIStaticImage star, ref UIStaticImage note, ref UIStaticImage triangle )
	{
		Light_Blue = GameObject.Find( "light_blue" );
		Light_Green = GameObject.Find( "light_green" );
		Light_Red = GameObject.Find( "light_red" );
		Light_Yellow = GameObject.Find( "light_yellow" );
	}
	
	public float lightsOutTime 
	{ 
		get{ return m_LightsOutTime; } 
		set{ m_LightsOutTime = value; }
	}
	
	public void UpdateDelta( float delta )
	{
		m_LightTimer += delta;
		m_RunFlashTimer += delta;
		m_RunFlashDuration += delta;
		
		
		switch( m_LightState )
		{
			case LightState.On:
				if( m_LightTimer > m_LightsOutTime )
				{
					m_LightState = LightState.Off;
					lightsOff( );
				}
				break;
			case LightState.Off:
				break;
			case LightState.Flashing:
				if( m_RunFlashTimer > .1 )
				{
					m_RunFlashTimer = 0;
					
					// Steps red to green to yellow to blue and back to red. If no lamp is lit, no
					// branch matches and nothing changes.
					if( Light_Red.light.enabled )
						green( );
					else if( Light_Green.light.enabled )
						yellow( );
					else if( Light_Yellow.light.enabled )
						blue( );
					else if( Light_Blue.light.enabled )
						red( );
					
					// Each colour method sets the state to On, so it is set back here to keep the
					// cycle running.
					m_LightState = LightState.Flashing;
				}
				break;
		}
	}
	
	public void red( )
	{		
		lightsOff();
		
		Light_Red.light.enabled = true;
		
		m_LightState = LightState.On;
		m_LightTimer = 0;
	}
	
	public void blue()
	{
		lightsOff();
		
		Light_Blue.light.enabled = true;
		
		m_LightState = LightState.On;
		m_LightTimer = 0;
	}
	
	public void yellow()
	{
		lightsOff();
		
		Light_Yellow.light.enabled = true;
		
		m_LightState = LightState.On;
		m_LightTimer = 0;
	}
	
	public void green()
	{		
		lightsOff();
		
		Light_Green.light.enabled = true;
		
		m_LightState = LightState.On;
		m_LightTimer = 0;
	}
	
	public void lightsOff( )
	{
		Light_Red.light.enabled = false;
		Light_Yellow.light.enabled = false;
		Light_Blue.light.enabled = false;
		Light_Green.light.enabled = false;
		
		m_LightState = LightState.Off;
	}
	
	public void flashLights()
	{
		m_RunFlashTimer = 0;
		m_RunFlashDuration = 0;
		
		m_LightState = LightState.Flashing;		
	}
}
