// Stands in for the engine's bridge to the phone's activity (ads, rating page, shop, score board):
// it prints the method called and does nothing more, so the shop never buys anything.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		// No native reference is held here, so there is nothing to release.
		public void Dispose( )
		{
		}
		
		public void Call( string methodName, params object[] args )
		{
			Console.WriteLine( "activity " + methodName );
		}
	}
	
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass( string className )
		{
		}
		
		public T GetStatic<T>( string fieldName ) where T : AndroidJavaObject, new( )
		{
			return new T( );
		}
	}
}
