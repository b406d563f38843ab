/*
 * Gives this GameObject one AudioSource per clip field and plays them by integer code. Awake
 * builds all of the sources through getAudioSource, so they exist before another script's Start
 * can call playMusic. playMusic and playButtonClickSound start nothing while
 * StaticVariables.soundsEnabled is false. Most codes skip a clip that is still sounding instead of
 * restarting it. stopWalkingSound silences the attack and run sources whatever the sound setting.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
	
	/// <summary>
	/// Serialized clips; Awake wraps each one in its own AudioSource so several sounds can play at
	/// once.
	/// </summary>
	public AudioClip HowlingClip;
	public AudioClip DeerDeathClip;	
	public AudioClip bgMusic;
	public AudioClip tigerAttackClip;
	public AudioClip CrocodileAttackClip;
	public AudioClip LevelCompleteClip;
	public AudioClip LevelFailClip;
	public AudioClip eatingClip;
	public AudioClip buttonClick;
	public AudioClip tigerDeathClip;
	public AudioClip smallAttackClip;
	public AudioClip runClip;
	public AudioClip waterSplashClip;
	public AudioClip HorseDeathClip;
	public AudioClip ZebraDeathClip;
	public AudioClip ElephantClip;
	
	/// <summary>
	/// One source per sound, so isPlaying on one source never blocks a different sound.
	/// </summary>
	private AudioSource HowlingSource;
	private AudioSource DeerDeathSource;
	private AudioSource HorseDeathSource;
	private AudioSource ZebraDeathSource;
	//get configured with Clip-objects upon call of function getAudioSource()
	private AudioSource bgMusicAudioSource;
	private AudioSource tigerAttackSource;
	private AudioSource CrocodileAttackSource;
	private AudioSource LevelCompleteSource;
	private AudioSource LevelFailSource;
	private AudioSource eatingSource;
	private AudioSource buttonClickSource;
	private AudioSource tigerDeathSource;
	private AudioSource smallAttackSource;
	private AudioSource runSource;
	private AudioSource crashSource;
	private AudioSource waterSplashSource;
	private AudioSource ElephantSource;
	
	
	void Start ()
	{		
		// timeScale is a global that carries over between scene loads, so this restores normal
		// speed if an earlier scene changed it.
		Time.timeScale = 1.0f;
	}
	
	/// <summary>
	/// Adds a new AudioSource component on every call, so a second call for the same sound would
	/// stack a duplicate source on the GameObject.
	/// </summary>
	AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol)
	{	
		AudioSource newAudio;
		newAudio = (AudioSource) gameObject.AddComponent("AudioSource");
		newAudio.clip = clip;
		newAudio.loop=loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
	}
	
	void Awake()
	{
		// Only the background music loops and is set to play on awake; every other source waits
		// for an explicit Play call.
		bgMusicAudioSource = getAudioSource(bgMusic, true, true, 0.5f);
		tigerAttackSource = getAudioSource(tigerAttackClip, false, false, 1.0f);
		CrocodileAttackSource = getAudioSource (CrocodileAttackClip, false, false, 3.0f);
		LevelCompleteSource = getAudioSource (LevelCompleteClip, false, false, 1.0f);
		LevelFailSource = getAudioSource(LevelFailClip, false, false, 1.0f);
		eatingSource = getAudioSource(eatingClip, false, false, 0.5f);
		tigerDeathSource = getAudioSource (tigerDeathClip, false, false, 1.0f);
		smallAttackSource = getAudioSource (smallAttackClip, false, false, 1.0f);
		runSource = getAudioSource (runClip, false, false, 0.1f);
		waterSplashSource = getAudioSource(waterSplashClip, false, false, 1.0f);
		HowlingSource = getAudioSource(HowlingClip, false, false, 1.0f);
		ElephantSource = getAudioSource (ElephantClip, false, false, 1.0f);
		DeerDeathSource = getAudioSource (DeerDeathClip, false, false, 1.0f);
		HorseDeathSource = getAudioSource (HorseDeathClip, false, false, 1.0f);
		ZebraDeathSource = getAudioSource (ZebraDeathClip, false, false, 1.0f);
		buttonClickSource = getAudioSource(buttonClick, false, false, 1.0f);
	}
		
	
	public void playMusic(int sound)
	{
		if (StaticVariables.soundsEnabled == true)
		{
		
			// Guarded codes ignore calls while their clip is still sounding. For example, calling
			// playMusic(0) every frame during an attack plays the tiger clip once rather than
			// restarting it each frame.
			if (sound == 0)
			{
				if (!tigerAttackSource.isPlaying)
				{
					tigerAttackSource.Play();
				}
			}
			else if(sound == 1)
			{
				if (!CrocodileAttackSource.isPlaying)
				{
					CrocodileAttackSource.Play ();
				}
			}	
			else if (sound == 3)
			{
				if (!LevelCompleteSource.isPlaying)
				{		
					LevelCompleteSource.Play();	
				}
			}
			else if(sound == 4)
			{
				if (!LevelFailSource.isPlaying)
				{	
					LevelFailSource.Play();
				}
			}
			else if (sound == 2)
			{
				// There is no isPlaying guard here, so each call restarts the eating clip from its
				// beginning.
				eatingSource.Play();
			}
			else if (sound == -1)
			{
				bgMusicAudioSource.Play();
			}
			else if (sound == 5)
			{
				if (!tigerDeathSource.isPlaying)
				{
					tigerDeathSource.Play();
				}
			}
			else if (sound == 6)
			{
				if (!smallAttackSource.isPlaying)
				{
					smallAttackSource.Play();
				}
			}
			else if (sound == 7)
			{
				if (!runSource.isPlaying)
				{
					runSource.Play();
				}
			}
			else if (sound == 8)
			{
				if (!waterSplashSource.isPlaying)
				{
					waterSplashSource.Play();
				}	
			}
			else if (sound == 9)
			{
				if (!crashSource.isPlaying)
				{
					crashSource.Play();
				}	
			}
			else if (sound == 11)
			{
				if (!HowlingSource.isPlaying)
				{
					HowlingSource.Play();
				}	
			}
			else if (sound == 12)
			{
				if (!DeerDeathSource.isPlaying)
				{
					DeerDeathSource.Play();
				}
			}	
			else if (sound == 14)
			{
				if (!HorseDeathSource.isPlaying)
				{
					HorseDeathSource.Play();
				}
			}	
			else if (sound == 15)
			{
				if (!ZebraDeathSource.isPlaying)
				{
					ZebraDeathSource.Play();
				}
			}
			else if (sound == 13)
			{
				if (!ElephantSource.isPlaying)
				{
					ElephantSource.Play();
				}
			}
		}
		
			else if (sound == -2)
		{
			// This branch pairs with the outer soundsEnabled check, so code -2 stops the music
			// only while sounds are disabled. With sounds on, -2 matches no inner branch and does
			// nothing.
			bgMusicAudioSource.Stop();
		}
		
	}

	
	public void playButtonClickSound()
	{
		// Each click restarts the clip, so rapid clicks cut each other off.
		if (StaticVariables.soundsEnabled == true)
		{
			buttonClickSource.Play();	
		}
	}
	/// <summary>
	/// Ignores soundsEnabled and stops both the tiger attack and run clips; stopping an idle source
	/// has no effect.
	/// </summary>
	public void stopWalkingSound()
	{
		//stops clipl
		tigerAttackSource.Stop();
			runSource.Stop();
	}
}
