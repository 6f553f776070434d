// Stands in for the game engine: its objects and components, only the members that the game calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string m_Name;
		
		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}
		
		/// <summary>
		/// An active copy of the original's object, in the current scene, at that position.
		/// </summary>
		public static Object Instantiate( Object original, Vector3 position, Quaternion rotation )
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = new GameObject( source.name + "(Clone)" );
			copy.transform.position = position;
			Console.WriteLine( "instantiate " + copy.name + " at " + position );
			return original is Component ? (Object)copy.transform : copy;
		}
		
		public static void DontDestroyOnLoad( Object target )
		{
			GameObject obj = target is Component ? ((Component)target).gameObject : (GameObject)target;
			obj.m_Kept = true;
		}
	}
	
	public class Component : Object
	{
		internal GameObject m_GameObject;
		
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public AudioSource audio { get { return m_GameObject.GetComponent<AudioSource>( ); } }
		
		public override string name
		{
			get { return m_GameObject.name; }
			set { m_GameObject.name = value; }
		}
	}
	
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
	
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Started;
		
		/// <summary>
		/// Runs the routine at once up to its first yield; the player loop steps it after each
		/// frame's Updates.
		/// </summary>
		public Coroutine StartCoroutine( IEnumerator routine )
		{
			Coroutine coroutine = new Coroutine( this, routine );
			Engine.addCoroutine( coroutine );
			coroutine.step( );
			return coroutine;
		}
	}
	
	public class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>( );
		internal bool m_Kept;
		internal bool m_Destroyed;
		private Transform m_Transform;
		
		/// <summary>
		/// Inactive objects are not found by Find and get no Update.
		/// </summary>
		public bool active = true;
		
		public GameObject( string name )
		{
			this.name = name;
			m_Transform = AddComponent<Transform>( );
			Engine.register( this );
		}
		
		public Transform transform { get { return m_Transform; } }
		public Animation animation { get { return GetComponent<Animation>( ); } }
		public Light light { get { return GetComponent<Light>( ); } }
		
		public T AddComponent<T>( ) where T : Component, new( )
		{
			T component = new T( );
			component.m_GameObject = this;
			m_Components.Add( component );
			// While a scene is built, Awake waits until the whole scene stands.
			if( component is MonoBehaviour && Engine.awakeNow( this ) )
				Engine.send( (MonoBehaviour)(object)component, "Awake" );
			return component;
		}
		
		public T GetComponent<T>( ) where T : Component
		{
			foreach( Component component in m_Components )
				if( component is T )
					return (T)component;
			return null;
		}
		
		public static GameObject Find( string name )
		{
			foreach( GameObject obj in Engine.s_Objects )
				if( obj.active && obj.name == name )
					return obj;
			return null;
		}
	}
	
	public class Transform : Component
	{
		public Vector3 position;
	}
	
	public class Animation : Behaviour
	{
		public void CrossFade( string clip )
		{
			Console.WriteLine( "animation " + name + ": " + clip );
		}
		
		public void CrossFadeQueued( string clip )
		{
			Console.WriteLine( "animation " + name + ": then " + clip );
		}
	}
	
	public class Light : Behaviour
	{
	}
	
	public class AudioClip : Object
	{
	}
	
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float volume = 1;
		
		public void Play( )
		{
			Console.WriteLine( "music " + clip.name );
		}
	}
}
