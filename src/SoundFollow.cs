using UnityEngine;

/// <summary>
/// Dùng để check nhạc và âm thanh trong game
/// </summary>
public class SoundFollow : MonoBehaviour
{
	
	public static bool isMusic;
	
	public static bool isSound;

	bool checkMusic;
	
	bool checkMusic2;

	// musicNotSound để check đây là âm nhạc hay âm thanh
	public bool musicNotSound;
	
	// đây có phải bài nhạc mở game
	public bool playOnAwake;
	
	public bool randomMusic;
	
	public AudioClip[] clips;

	// Use this for initialization
	void Start ()
	{
		
		// A stored value of 0, which is also the default when unset, means enabled.
		if ( PlayerPrefs.GetInt("Music", 0 ) == 0 )
			isMusic = true;
		else
			isMusic = false;
		
		if ( PlayerPrefs.GetInt("Sound", 0 ) == 0 )
			isSound = true;
		else
			isSound = false;
		
		if ( randomMusic )
			GetComponent<AudioSource>( ).clip = clips[ Random.Range( 0, clips.Length ) ];

		if ( playOnAwake )
			PlaySound( );
	}

	// Update is called once per frame
	void Update ()
	{
		// Only music sources follow the setting every frame; sound sources play through PlaySound.
		if ( !musicNotSound )
			return;
		
		if ( PlayerPrefs.GetInt("Music", 0 ) == 0 )
			PlayMusic( );
		else
			PauseMusic( );
	}

	void PlayMusic()
	{
		// Update runs every frame, so these flags make Play and Pause fire only when the setting
		// changes, not restart each frame.
		if ( !checkMusic )
		{
			GetComponent<AudioSource> ().Play ();
		}
		
		checkMusic = true;
		
		checkMusic2 = false;
	}

	void PauseMusic()
	{
		if ( !checkMusic2 )
		{
			GetComponent<AudioSource> ().Pause ();
		}
		
		checkMusic2 = true;
		
		checkMusic = false;
	}

	public void PlaySound()
	{
		if ( PlayerPrefs.GetInt("Sound", 0 ) == 0 )
		GetComponent<AudioSource> ().Play ();
	}
}
