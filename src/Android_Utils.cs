/*
 * Static bridge from Unity to Java methods on the Android activity: each call takes UnityPlayer's
 * currentActivity and invokes a named method on it, and on other platforms it does nothing.
 * rateCheck and rateMe share two PlayerPrefs keys to decide when to offer a rating prompt and to
 * stop offering it after the player has rated.
 */
using UnityEngine;
using System;

public class Android_Utils
{
	public Android_Utils ()
	{
	}
	
	
	// ---------------- Utility Static Functions ---------------
	
	public static void showAds( )
    {
		if( UnityEngine.Application.platform == RuntimePlatform.Android )
		{
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showAds");
        }
	}
	
	public static void hideAds( )
    {
		if( UnityEngine.Application.platform == RuntimePlatform.Android )
		{
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("hideAds");
        }
	}
	
	  public static void rateMe()
    {
		if( UnityEngine.Application.platform == RuntimePlatform.Android )
		{
            // This flag is set and saved before the Java call, so rateCheck returns false from
            // then on, even if the call throws.
            PlayerPrefs.SetInt("dontshowagain", 1);
            PlayerPrefs.Save();
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("rateMe");
        }
    }

    public static void showScoreLoop()
    {
		if( UnityEngine.Application.platform == RuntimePlatform.Android )
		{
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showScoreLoop");
        }
    }

    public static void openShop()
    {
		if( UnityEngine.Application.platform == RuntimePlatform.Android )
		{
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("openShop");
        }
    }
	
	/// <summary>
	/// Returns true at most once per two days. The first call stores the current time and returns
	/// false. Later calls compare against it: with Monday 10:00 stored, a call on Wednesday at
	/// 10:00 or later returns true and restarts the two-day window from now. It always returns
	/// false off Android.
	/// </summary>
	public static bool rateCheck( )
	{
		bool retValue = false;
		
        if( UnityEngine.Application.platform == RuntimePlatform.Android )
		{
				if( Convert.ToBoolean( PlayerPrefs.GetInt("dontshowagain", 0) ) )
				{
					return false;
				}
				
				// "0" is the default for a missing key, so this branch runs on the first check
				// only.
				if( String.Compare( PlayerPrefs.GetString("date_firstlaunch", "0"), "0" ) == 0 )
				{
					PlayerPrefs.SetString("date_firstlaunch", DateTime.Now.ToString() );
					PlayerPrefs.Save();
					
					return false;
				}
				
				// The time is written with DateTime.ToString and read back with
				// Convert.ToDateTime, both in the current culture.
				DateTime date_firstlaunch = Convert.ToDateTime( PlayerPrefs.GetString("date_firstlaunch", "0") );
				
				if( date_firstlaunch.AddDays( 2 ) <= DateTime.Now )
				{
					retValue = true;
					PlayerPrefs.SetString("date_firstlaunch", DateTime.Now.ToString() );
					PlayerPrefs.Save();
				}
			
		}
		
		return retValue;
	}
	
}
