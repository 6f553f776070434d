// Stands in for the game engine's player loop: scene loads through builders that the host registers,
// Awake, Start and Update found by name, and coroutines, one fixed frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameStep = 1f / 30f;
		
		private static Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>( );
		internal static List<GameObject> s_Objects = new List<GameObject>( );
		private static List<Coroutine> s_Coroutines = new List<Coroutine>( );
		private static Dictionary<string, MethodInfo> s_Messages = new Dictionary<string, MethodInfo>( );
		private static string s_PendingLevel;
		private static bool s_Building;
		
		/// <summary>
		/// The last exception that a message or coroutine threw; the frame went on after it.
		/// </summary>
		public static Exception lastException;
		
		/// <summary>
		/// The builder creates the scene's objects; Application.LoadLevel(name) runs it.
		/// </summary>
		public static void AddScene( string name, Action build )
		{
			s_Scenes[name] = build;
		}
		
		/// <summary>
		/// Drops every object, kept ones too, and starts the clock again.
		/// </summary>
		public static void Reset( )
		{
			foreach( GameObject obj in s_Objects )
				obj.m_Destroyed = true;
			s_Objects.Clear( );
			s_Coroutines.Clear( );
			s_PendingLevel = null;
			lastException = null;
			Time.frameCount = 0;
			Input.ResetInputAxes( );
			Application.hasQuit = false;
		}
		
		public static void RunFrame( )
		{
			Time.frameCount++;
			foreach( MonoBehaviour behaviour in behaviours( ) )
				if( !behaviour.m_Started )
				{
					behaviour.m_Started = true;
					send( behaviour, "Start" );
				}
			foreach( MonoBehaviour behaviour in behaviours( ) )
				if( behaviour.m_Started )
					send( behaviour, "Update" );
			foreach( Coroutine coroutine in s_Coroutines.ToArray( ) )
				coroutine.step( );
			s_Coroutines.RemoveAll( c => c.m_Done );
			if( s_PendingLevel != null )
				load( );
		}
		
		private static List<MonoBehaviour> behaviours( )
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>( );
			foreach( GameObject obj in s_Objects )
				if( obj.active )
					foreach( Component component in obj.m_Components )
						if( component is MonoBehaviour && ((MonoBehaviour)component).enabled )
							list.Add( (MonoBehaviour)component );
			return list;
		}
		
		private static void load( )
		{
			string name = s_PendingLevel;
			s_PendingLevel = null;
			foreach( GameObject obj in s_Objects )
				obj.m_Destroyed = !obj.m_Kept;
			s_Objects.RemoveAll( obj => obj.m_Destroyed );
			int first = s_Objects.Count;
			s_Building = true;
			try
			{
				s_Scenes[name]( );
			}
			finally
			{
				s_Building = false;
			}
			Console.WriteLine( "scene " + name );
			foreach( GameObject obj in s_Objects.GetRange( first, s_Objects.Count - first ) )
				foreach( Component component in obj.m_Components.ToArray( ) )
					if( component is MonoBehaviour && obj.active )
						send( (MonoBehaviour)component, "Awake" );
		}
		
		internal static void register( GameObject obj )
		{
			s_Objects.Add( obj );
		}
		
		internal static bool awakeNow( GameObject obj )
		{
			return !s_Building && obj.active;
		}
		
		internal static void loadLevel( string name )
		{
			if( !s_Scenes.ContainsKey( name ) )
				throw new ArgumentException( "no scene is registered under the name " + name );
			s_PendingLevel = name;
		}
		
		internal static void addCoroutine( Coroutine coroutine )
		{
			s_Coroutines.Add( coroutine );
		}
		
		/// <summary>
		/// Calls the most derived class's method of that name, private ones too; what it throws is
		/// printed and kept, and the frame goes on.
		/// </summary>
		internal static void send( MonoBehaviour behaviour, string message )
		{
			string key = behaviour.GetType( ).FullName + "." + message;
			MethodInfo method;
			if( !s_Messages.TryGetValue( key, out method ) )
			{
				for( Type type = behaviour.GetType( ); method == null && type != typeof( MonoBehaviour ); type = type.BaseType )
					method = type.GetMethod( message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null );
				s_Messages[key] = method;
			}
			if( method == null )
				return;
			try
			{
				method.Invoke( behaviour, null );
			}
			catch( TargetInvocationException e )
			{
				report( e.InnerException );
			}
		}
		
		internal static void report( Exception e )
		{
			lastException = e;
			Console.WriteLine( "exception " + e );
		}
	}
	
	/// <summary>
	/// A running coroutine; yielded by another, it makes that one wait for its end.
	/// </summary>
	public class Coroutine
	{
		private MonoBehaviour m_Owner;
		private IEnumerator m_Routine;
		private Coroutine m_Nested;
		private float m_WaitUntil;
		private int m_LastFrame = -1;
		internal bool m_Done;
		
		internal Coroutine( MonoBehaviour owner, IEnumerator routine )
		{
			m_Owner = owner;
			m_Routine = routine;
		}
		
		/// <summary>
		/// Resumes the routine at most once a frame: after yield null or any other value at once,
		/// after WaitForSeconds once the time has passed, after a nested routine once it has ended.
		/// </summary>
		internal void step( )
		{
			if( m_Owner.gameObject.m_Destroyed )
				m_Done = true;
			if( m_Done || m_LastFrame == Time.frameCount || Time.time < m_WaitUntil || (m_Nested != null && !m_Nested.m_Done) )
				return;
			m_LastFrame = Time.frameCount;
			m_Nested = null;
			try
			{
				m_Done = !m_Routine.MoveNext( );
			}
			catch( Exception e )
			{
				m_Done = true;
				Engine.report( e );
			}
			if( m_Done )
				return;
			object current = m_Routine.Current;
			if( current is WaitForSeconds )
				m_WaitUntil = Time.time + ((WaitForSeconds)current).m_Seconds - Engine.frameStep / 2;
			else if( current is IEnumerator )
				m_Nested = m_Owner.StartCoroutine( (IEnumerator)current );
			else if( current is Coroutine )
				m_Nested = (Coroutine)current;
		}
	}
}
