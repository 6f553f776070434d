/*
 * Same Java bridge as Android_Utils: each static call invokes a named method on the Android
 * activity and does nothing on other platforms. rateCheck and rateMe use PlayerPrefs to time a
 * rating prompt. Here showAds and hideAds dispose their Java class and object through using blocks
 * once the call returns.
 */
using UnityEngine;
using System;

public class Mobile_Utils
{
	public Mobile_Utils ()
	{
	}
	
	
	// ---------------- Utility Static Functions ---------------
	
	public static void showAds( )
    {
		if( UnityEngine.Application.platform == RuntimePlatform.Android )
		{
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("showAds");
            }
        }
	}
	
	public static void hideAds( )
    {
		if( UnityEngine.Application.platform == RuntimePlatform.Android )
		{
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("hideAds");
            }
        }
	}
	
	  public static void rateMe()
    {
		if( UnityEngine.Application.platform == RuntimePlatform.Android )
		{
            // Saved before the Java call, so rateCheck returns false from this point on.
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
	/// The first Android call records the current time under date_firstlaunch and returns false.
	/// Once two days have passed since that time, a call returns true and resets the time. For
	/// example, with day 0 noon stored, a call at day 2 noon returns true, and the next true comes
	/// no sooner than day 4 noon. It returns false when dontshowagain is set or off Android.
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
				
				if( String.Compare( PlayerPrefs.GetString("date_firstlaunch", "0"), "0" ) == 0 )
				{
					PlayerPrefs.SetString("date_firstlaunch", DateTime.Now.ToString() );
					PlayerPrefs.Save();
					
					return false;
				}
				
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
