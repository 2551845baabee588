/*
 * Holds a persistent audio singleton with one AudioSource for overlapping sound effects and one
 * for looping music, plus static helpers that play named clips through it. The first read of
 * Instance instantiates the Common/SoundManager prefab from Resources, takes its SoundManager
 * component and keeps it across scene loads. Every helper checks Instance for null, so if the
 * prefab cannot be loaded all of them do nothing. Both sources are muted or unmuted together from
 * PlayerInfo2.IS_SOUND at start, playMusic replaces and restarts the looping clip, and playOneShot
 * layers effects on the sound source.
 */
using UnityEngine;


public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// Guards the lazy creation in Instance so two threads cannot both instantiate the prefab.
	/// </summary>
	private static object _lock = new object();
	
	/// <summary>
	/// Stays null until Instance succeeds; each later access retries the load after a failure.
	/// </summary>
	private static SoundManager _instance;

	public static SoundManager Instance 
	{ 
		get 
		{ 
			lock(_lock)
			{
				if(_instance == null) 
				{
					var obj = Resources.Load("Common/SoundManager");
					if(obj != null)
					{
						// Instantiate returns an Object; the as-cast yields null if the resource
						// is not a GameObject, leaving the instance unset.
						GameObject container = Instantiate(obj) as GameObject;
						if(container != null)
						{
							_instance = container.GetComponent<SoundManager>();
							// Keeps the manager alive across scene changes, so music continues and
							// the singleton is not rebuilt per scene.
							DontDestroyOnLoad(_instance.gameObject);
						}
					}
				}
				return _instance;
			}
		}
	}

	// Logic Sound...................

	public bool isPlayIntro;

	/// <summary>
	/// Effect source, used through PlayOneShot so effects overlap without touching the music clip.
	/// </summary>
	public AudioSource sourceSound;
	/// <summary>
	/// Music source, holding one looping clip at a time as set by playMusic.
	/// </summary>
	public AudioSource sourceMusic;

	/// <summary>
	/// Tracks for playBgRandom; only indices 0 to 4 are ever picked.
	/// </summary>
	public AudioClip[] bgSounds;

	public AudioClip airplane;
	public AudioClip attacked;
	public AudioClip bang;
	public AudioClip bgm;
	public AudioClip boom;
	public AudioClip boss;
	public AudioClip breakup;
	public AudioClip buttonsound1;
	public AudioClip buttonsound2;
	public AudioClip buttonsound3;
	public AudioClip ding;
	public AudioClip dropprop;
	public AudioClip getprop;
	public AudioClip hide;
	public AudioClip jellytouch;
	public AudioClip lost;
	public AudioClip lucky;
	public AudioClip lucky1;
	public AudioClip lucky2;
	public AudioClip needle;
	public AudioClip newnewding;
	public AudioClip openbox;
	public AudioClip putbubble;
	public AudioClip putprop;
	public AudioClip slide;
	public AudioClip start;
	public AudioClip timeup;
	public AudioClip timeupring;
	public AudioClip timing;
	public AudioClip win;

	// Use this for initialization
	void Start ()
	{
		reloadFromSettings();
	}

	/// <summary>
	/// A stored 0 mutes both sources; any other value unmutes both, so music and effects cannot be
	/// set apart here.
	/// </summary>
	public static void reloadFromSettings()
	{
		if(PlayerInfo2.IS_SOUND.Get() == 0)
		{
			Instance.sourceSound.mute = true;
			Instance.sourceMusic.mute = true;
		}else
		{
			Instance.sourceSound.mute = false;
			Instance.sourceMusic.mute = false;
		}
	}
	
	public void onClickBtnSystem()
	{
		playOneShotClick();
	}
	
	/// <summary>
	/// Reports true when no instance can be created, so callers treat a missing manager as muted;
	/// setting it then does nothing.
	/// </summary>
	public static bool mutedMusic
	{
		get { 
			if(Instance != null)
			{
				return Instance.sourceMusic.mute;
			}
			return true;
		}
		set {
			if(Instance != null)
			{
				Instance.sourceMusic.mute = value;
			}
		}
	}
	
	/// <summary>
	/// Same pattern as mutedMusic, applied to the effect source.
	/// </summary>
	public static bool mutedSound
	{
		get { 
			if(Instance != null)
			{
				return Instance.sourceSound.mute;
			}
			return true;
		}
		set {
			if(Instance != null)
			{
				Instance.sourceSound.mute = value;
			}
		}
	}
	
	

	/// <summary>
	/// Nothing plays when the manager cannot be created; otherwise the clip overlaps any effect
	/// already playing.
	/// </summary>
	public static void playOneShot( AudioClip sound  )	// sound effect
	{
		if(Instance != null)
		{
			Instance.sourceSound.PlayOneShot(sound);
		}
	}


	public static void playOneShotClick()
	{
		if(Instance != null)
		{
			// Uses the second button clip, the same one playOneShotLink plays.
			playOneShot(Instance.buttonsound2);
		}
	}

	public static void playBgRandom()	// bg music
	{
		if(Instance != null)
		{
			// Integer Random.Range excludes its upper bound, so number is 0 to 4; with three
			// tracks, 3 or 4 fall through to bgm. Only the in-range branch clears isPlayIntro.
			int number = Random.Range(0, 5);
			if(number < Instance.bgSounds.Length)
			{
				Instance.isPlayIntro = false;
				playMusic(Instance.bgSounds[number]);
			}else
			{
				playMusic(Instance.bgm);
			}
		}
	}





	public static void playIntro()	// main menu
	{
		// isPlayIntro stops a second call from restarting the menu track; it is cleared only when
		// playBgRandom picks a listed track.
		if(Instance != null && Instance.isPlayIntro == false)
		{
			Instance.isPlayIntro = true;
			playMusic(Instance.bgm);
		}
	}

	public static void playBGStart()	// sound game play
	{
		if(Instance != null)
		{
			playMusic(Instance.bgm); 
		}
	}

	public static void playMusic( AudioClip sound ) // background music
	{
		if(Instance != null)
		{
			// Setting the clip and calling Play restarts from the beginning even if the same clip
			// was already playing; every track set here loops.
			Instance.sourceMusic.loop = true;
			Instance.sourceMusic.clip = sound;
			Instance.sourceMusic.Play();
		}
	}
	

	public static void stopMusic( )
	{
		if(Instance != null)
		{
			// Stop leaves isPlayIntro as it was, so while it is true playIntro will not start the
			// track again.
			Instance.sourceMusic.Stop();
		}
	}

	// sound effect system
	public static void playOneShotLink()
	{
		if(Instance != null)
		{
			playOneShot(Instance.buttonsound2);
		}
	}

	public static void playOneShotButtonSound3()
	{
		if(Instance != null)
		{
			playOneShot(Instance.buttonsound3);
		}
	}


	///////////////////////////////////////////////////
	public static void playOneShotAirplane()
	{
		if(Instance != null)
		{
			playOneShot(Instance.airplane);
		}
	}
	public static void playOneShotAttacked()
	{
		if(Instance != null)
		{
			playOneShot(Instance.attacked);
		}
	}
	public static void playOneShotBang()
	{
		if(Instance != null)
		{
			playOneShot(Instance.bang);
		}
	}

	public static void playOneShotBoom()
	{
		if(Instance != null)
		{
			playOneShot(Instance.boom);
		}
	}

	public static void playOneShotBoss()
	{
		if(Instance != null)
		{
			playOneShot(Instance.boss);
		}
	}

	public static void playOneShotBreakup()
	{
		if(Instance != null)
		{
			playOneShot(Instance.breakup);
		}
	}

	public static void playOneShotDing()
	{
		if(Instance != null)
		{
			playOneShot(Instance.ding);
		}
	}

	/// <summary>
	/// Plays the dropprop clip.
	/// </summary>
	public static void playOneShotScrollViewItem()
	{
		if(Instance != null)
		{
			playOneShot(Instance.dropprop);
		}
	}

	public static void playOneShotGetProp()
	{
		if(Instance != null)
		{
			playOneShot(Instance.getprop);
		}
	}

	public static void playOneShotHide()
	{
		if(Instance != null)
		{
			playOneShot(Instance.hide);
		}
	}





	/// <summary>
	/// The lost clip goes through playMusic, so it loops on the music source instead of playing
	/// once.
	/// </summary>
	public static void playBGLost()
	{
		if(Instance != null)
		{
			playMusic(Instance.lost);
		}
	}



	public static void playOnShotLucky()
	{
		if(Instance != null)
		{
			playOneShot(Instance.lucky);
		}
	}

	public static void playOnShotLucky1()
	{
		if(Instance != null)
		{
			playOneShot(Instance.lucky1);
		}
	}

	public static void playOnShotLucky2()
	{
		if(Instance != null)
		{
			playOneShot(Instance.lucky2);
		}
	}







	public static void playOnShotNewnewding()
	{
		if(Instance != null)
		{
			playOneShot(Instance.newnewding);
		}
	}

	public static void playOnShotOpenbox()
	{
		if(Instance != null)
		{
			playOneShot(Instance.openbox);
		}
	}

	public static void playOnShotPutbubble()
	{
		if(Instance != null)
		{
			playOneShot(Instance.putbubble);
		}
	}

	public static void playOnShotPutprop()
	{
		if(Instance != null)
		{
			playOneShot(Instance.putprop);
		}
	}

	public static void playOnShotNeedle()
	{
		if(Instance != null)
		{
			playOneShot(Instance.needle);
		}
	}

	public static void playOnShotSlide()
	{
		if(Instance != null)
		{
			playOneShot(Instance.slide);
		}
	}

	public static void playOnShotPutStart()
	{
		if(Instance != null)
		{
			playOneShot(Instance.start);
		}
	}

	public static void playOnShotTimeup()
	{
		if(Instance != null)
		{
			playOneShot(Instance.timeup);
		}
	}

	public static void playOnShotTimeUpRing()
	{
		if(Instance != null)
		{
			playOneShot(Instance.timeupring);
		}
	}

	public static void playOnShotTiming()
	{
		if(Instance != null)
		{
			playOneShot(Instance.timing);
		}
	}

	public static void playBGWin()	// win
	{
		if(Instance != null)
		{
			// Replaces the music clip with none before the win effect plays on the sound source.
			playMusic(null);
			playOneShot(Instance.win);
		}
	}


}
