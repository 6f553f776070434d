// Stands in for the game engine: its value types and enumerations, only the members that the game calls.
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		
		public Vector3( float x, float y, float z )
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public override string ToString( )
		{
			return string.Format( CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z );
		}
	}
	
	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion( );
	}
	
	/// <summary>
	/// Yielded by a coroutine, it resumes the coroutine once that many seconds have passed.
	/// </summary>
	public class WaitForSeconds
	{
		internal float m_Seconds;
		
		public WaitForSeconds( float seconds )
		{
			m_Seconds = seconds;
		}
	}
	
	public enum KeyCode
	{
		None,
		Escape,
		Menu
	}
	
	public enum RuntimePlatform
	{
		LinuxPlayer,
		WindowsPlayer,
		OSXPlayer,
		Android,
		IPhonePlayer
	}
}
