/*
 * Plays the game's sounds. At Awake, each clip assigned in the inspector gets its own AudioSource
 * on this GameObject. Other scripts then ask for a sound by an integer code through playMusic,
 * which checks the shared StaticVariables.soundsEnabled flag first. A separate method plays the
 * button click, and another stops the tiger attack and run sounds.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{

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
		 
		private AudioSource HowlingSource;
		private AudioSource DeerDeathSource;
	    private AudioSource HorseDeathSource;
	    private AudioSource ZebraDeathSource;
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
	 
    // Use this for initialization
    void Start () {
		// Resets the global time scale to normal speed when the scene starts, so a pause left at
		// zero is undone. WaitForSeconds delays in other scripts scale with this value.
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// Each call adds a new AudioSource to this same GameObject, so every clip has its own source
	/// and several clips can sound at the same time.
	/// </summary>
	AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol)
	{
		AudioSource temp = (AudioSource)gameObject.AddComponent("AudioSource");
		temp.clip = clip;
		temp.loop = loop;
		temp.playOnAwake = playAwake;
		temp.volume = vol;
		return temp;
	}
	
	/// <summary>
	/// Awake runs before Start on scene objects, so the sources exist before Start methods call
	/// playMusic. Background music loops at half volume and the run sound plays at 0.1.
	/// </summary>
	void Awake () 
	{
		bgMusicAudioSource = getAudioSource(bgMusic,true,true,0.5f);
		tigerAttackSource = getAudioSource(tigerAttackClip,false,false,1f);
				CrocodileAttackSource = getAudioSource(CrocodileAttackClip,false,false,3f);
						
		LevelCompleteSource = getAudioSource(LevelCompleteClip,false,false,1f);
		LevelFailSource = getAudioSource(LevelFailClip,false,false, 1f);
		eatingSource = getAudioSource(eatingClip,false,false,0.5f);
		
		tigerDeathSource = getAudioSource(tigerDeathClip,false,false,1f);
		
		smallAttackSource = getAudioSource(smallAttackClip,false,false,1f);
		runSource = getAudioSource(runClip,false,false,0.1f);
		
		waterSplashSource = getAudioSource(waterSplashClip,false,false,1f);
		HowlingSource =  getAudioSource(HowlingClip,false,false,1f);
				ElephantSource =  getAudioSource(ElephantClip,false,false,1f);
				DeerDeathSource =  getAudioSource(DeerDeathClip,false,false,1f);
				HorseDeathSource =  getAudioSource(HorseDeathClip,false,false,1f);
				ZebraDeathSource =  getAudioSource(ZebraDeathClip,false,false,1f);

		buttonClickSource = getAudioSource(buttonClick,false,false,1f);
	}
	
	/// <summary>
	/// Maps code to a sound: 0 tiger attack, 1 crocodile attack, 2 eating, 3 level complete, 4
	/// level fail, 5 tiger death, 6 small attack, 7 run, 8 water splash, 11 howling, 12 deer death,
	/// 13 elephant, 14 horse death, 15 zebra death, and -1 background music. A code with no branch,
	/// such as 10, does nothing.
	/// </summary>
	public void playMusic(int code)
	{
					if(StaticVariables.soundsEnabled)
					{
					   if(code == 0)
							{
								// Most codes skip the call while their clip is already playing, so
								// repeated calls do not restart it. Eating (2) and background
								// music (-1) have no such check and restart from the beginning
								// each time.
								if(!tigerAttackSource.isPlaying)
									tigerAttackSource.Play();
							}
					else if(code == 1)
							{
								if(!CrocodileAttackSource.isPlaying)
									CrocodileAttackSource.Play();
							}
					else if(code == 3)
							{
								if(!LevelCompleteSource.isPlaying)
									LevelCompleteSource.Play();
							}
					else if(code == 4)
							{
								if(!LevelFailSource.isPlaying)
									LevelFailSource.Play();
							}
					else if(code == 2)
						{
							eatingSource.Play();
						}
					else if(code == -1)
						{
							bgMusicAudioSource.Play();
						}
					else if(code == 5)
						{
							if(!tigerDeathSource.isPlaying)
								tigerDeathSource.Play();
						}
					else if(code == 6)
						{
							if(!smallAttackSource.isPlaying)
								smallAttackSource.Play();
						}	
					else if(code == 7)
						{
							if(!runSource.isPlaying)
								runSource.Play();
						}
						else if(code == 8)
						{	
							if(!waterSplashSource.isPlaying)
								waterSplashSource.Play();
						}
						else if(code == 9)
						{
							if(!crashSource.isPlaying)
								crashSource.Play();
						}
						else if(code == 11)
						{
							if(!HowlingSource.isPlaying)
								HowlingSource.Play();
						}
						else if(code == 12)
						{
							if(!DeerDeathSource.isPlaying)
								DeerDeathSource.Play();
						}
						else if(code == 14)
						{
							if(!HorseDeathSource.isPlaying)
								HorseDeathSource.Play();
						}
						else if(code == 15)
						{
							if(!ZebraDeathSource.isPlaying)
								ZebraDeathSource.Play();
						}
						else if(code == 13)
						{
							if(!ElephantSource.isPlaying)
								ElephantSource.Play();
						}
						
		}
		else
		{
					// With sounds disabled, only -2 has any effect, and it stops the background
					// music. With sounds enabled, -2 matches no branch and does nothing.
					if(code == -2)
						{
							bgMusicAudioSource.Stop();
						}
		}
			
					
			
	}
	
	/// <summary>
	/// Uses the same soundsEnabled check as playMusic.
	/// </summary>
	public void playButtonClickSound()
	{
		if(StaticVariables.soundsEnabled)
			buttonClickSource.Play();
	}
	
	/// <summary>
	/// Stops these two sources whether or not sounds are enabled.
	/// </summary>
	public void stopWalkingSound()
	{
		tigerAttackSource.Stop();
		runSource.Stop();
		
	}



	
	
}
