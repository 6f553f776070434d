using UnityEngine;
using System.Collections;

/// <summary>
/// Loads scenes, with or without a fade, and lives across scene loads. FadingScene stays true from
/// the start of the fade out to the end of the fade in.
/// </summary>
public class TransitionManager : MonoBehaviour {
	
	public static TransitionManager Instance;
	
	private float m_FadeTime = 0.5f;
	
	public bool FadingScene { get; private set; }
	
	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad( gameObject );
	}
	
	public void LoadScene( string scene, bool fade )
	{
		if( fade )
			StartCoroutine( fadeToScene( scene ) );
		else
			Application.LoadLevel( scene );
	}
	
	IEnumerator fadeToScene( string scene )
	{
		FadingScene = true;
		yield return new WaitForSeconds( m_FadeTime );
		
		Application.LoadLevel( scene );
		yield return new WaitForSeconds( m_FadeTime );
		
		FadingScene = false;
	}
}
