using UnityEngine;

/// <summary>
/// Plays the game's action tracks on its object's AudioSource; each PlayActionMusic moves on to the
/// next track, back to the first after the last.
/// </summary>
public class LevelMusicManager : MonoBehaviour {
	
	// Set in the scene.
	public AudioClip[] ActionTracks;
	
	private int m_Track = -1;
	
	public bool mute
	{
		get{ return audio.mute; }
		set{ audio.mute = value; }
	}
	
	public float volume
	{
		get{ return audio.volume; }
		set{ audio.volume = value; }
	}
	
	public void PlayActionMusic()
	{
		m_Track = (m_Track + 1) % ActionTracks.Length;
		audio.clip = ActionTracks[m_Track];
		audio.Play();
	}
}
