/*
 * Serves a fixed set of sound clips by name and plays them as one-shots through a single
 * persistent AudioSource. The Instance getter creates the host GameObject on first use, giving it
 * an AudioSource and this component, and keeps it across scene loads. Each clip has a property
 * that loads it from Resources on first access and then returns the cached clip. Each clip also
 * has a Play_ method that can rate-limit it with its own timestamp field. Every Play_ method ends
 * in PlayOneShot, which does nothing while PlayerInfo2.IS_SOUND reads 0.
 */
using UnityEngine;

public class STSound : MonoBehaviour {
	/// <summary>
	/// Assigned in the Instance getter; this class has no Awake that sets it, so a copy placed in a
	/// scene by hand is not what Instance returns.
	/// </summary>
	private static STSound _instance;
	/// <summary>
	/// Filled lazily by PlayOneShot from this object's AudioSource on the first call that gets past
	/// the sound setting.
	/// </summary>
	AudioSource audio;

	/// <summary>
	/// Clip caches behind the properties below; null means either not yet loaded or a load that
	/// found nothing, and in both cases the load is tried again on the next access.
	/// </summary>
	private AudioClip airplane_;
	private AudioClip attacked_;
	private AudioClip bang_;
	private AudioClip bg1_;
	private AudioClip bg2_;
	private AudioClip bg3_;
	private AudioClip bg4_;
	private AudioClip bg5_;
	private AudioClip bgm_;
	private AudioClip boom_;
	private AudioClip boss_;
	private AudioClip breakup_;
	private AudioClip buttonsound1_;
	private AudioClip buttonsound2_;
	private AudioClip buttonsound3_;
	private AudioClip ding_;
	private AudioClip dropprop_;
	private AudioClip getprop_;
	private AudioClip hide_;
	private AudioClip jellytouch_;
	private AudioClip lost_;
	private AudioClip lucky_;
	private AudioClip lucky1_;
	private AudioClip lucky2_;
	private AudioClip needle_;
	private AudioClip newnewding_;
	private AudioClip openbox_;
	private AudioClip putbubble_;
	private AudioClip putprop_;
	private AudioClip slide_;
	private AudioClip start_;
	private AudioClip timeup_;
	private AudioClip timeupring_;
	private AudioClip timing_;
	private AudioClip win_;

	/// <summary>
	/// Time.time of the last accepted Play_ call for each clip, starting at 0, so a throttled call
	/// early in play can be skipped; for example, time 2 requested at Time.time 1.0 gives 1.0 - 0
	/// &lt; 2.
	/// </summary>
	private float airplane_time;
	private float attacked_time;
	private float bang_time;
	private float bg1_time;
	private float bg2_time;
	private float bg3_time;
	private float bg4_time;
	private float bg5_time;
	private float bgm_time;
	private float boom_time;
	private float boss_time;
	private float breakup_time;
	private float buttonsound1_time;
	private float buttonsound2_time;
	private float buttonsound3_time;
	private float ding_time;
	private float dropprop_time;
	private float getprop_time;
	private float hide_time;
	private float jellytouch_time;
	private float lost_time;
	private float lucky_time;
	private float lucky1_time;
	private float lucky2_time;
	private float needle_time;
	private float newnewding_time;
	private float openbox_time;
	private float putbubble_time;
	private float putprop_time;
	private float slide_time;
	private float start_time;
	private float timeup_time;
	private float timeupring_time;
	private float timing_time;
	private float win_time;
	

    /// <summary>
    /// Folder prefix joined to each clip name with a slash to form the Resources path.
    /// </summary>
    string path_inclass = string.Empty;

	public static STSound Instance {
		get
		{
			// Creates the host on first use: a new GameObject gets an AudioSource and this
			// component, and the component is read back and stored.
			if( _instance == null )
			{
				// The new GameObject keeps the default name because none is passed, so reach it
				// through Instance rather than by name.
				GameObject g = new GameObject();
				g.AddComponent<AudioSource>();
				g.AddComponent<STSound>();
				_instance = g.GetComponent<STSound>();
				// Keeps the host alive across scene loads, so clips already loaded and the
				// per-clip timestamps survive a scene change.
				DontDestroyOnLoad( g.gameObject );
			}
			return _instance;
		}
	}

	public AudioClip airplane{
		get{
			// Loads on first access and keeps the result; the same pattern repeats for every clip
			// property below, each with its own field and file name.
			if (airplane_ == null) {
				airplane_ = Resources.Load<AudioClip>(path_inclass +"/airplane");
			}
			return airplane_;
		}
	}
	public AudioClip attacked{
		get{
			if (attacked_ == null) {
				attacked_ = Resources.Load<AudioClip>(path_inclass +"/attacked");
			}
			return attacked_;
		}
	}
	public AudioClip bang{
		get{
			if (bang_ == null) {
				bang_ = Resources.Load<AudioClip>(path_inclass +"/bang");
			}
            // Unlike the other properties, this one writes the resource path to the log on every
            // access, whether the clip is cached or not.
            Debug.Log(path_inclass + "/bang");
			return bang_;
		}
	}
	public AudioClip bg1{
		get{
			if (bg1_ == null) {
				bg1_ = Resources.Load<AudioClip>(path_inclass +"/bg1");
			}
			return bg1_;
		}
	}
	public AudioClip bg2{
		get{
			if (bg2_ == null) {
				bg2_ = Resources.Load<AudioClip>(path_inclass +"/bg2");
			}
			return bg2_;
		}
	}
	public AudioClip bg3{
		get{
			if (bg3_ == null) {
				bg3_ = Resources.Load<AudioClip>(path_inclass +"/bg3");
			}
			return bg3_;
		}
	}
	public AudioClip bg4{
		get{
			if (bg4_ == null) {
				bg4_ = Resources.Load<AudioClip>(path_inclass +"/bg4");
			}
			return bg4_;
		}
	}
	public AudioClip bg5{
		get{
			if (bg5_ == null) {
				bg5_ = Resources.Load<AudioClip>(path_inclass +"/bg5");
			}
			return bg5_;
		}
	}
	public AudioClip bgm{
		get{
			// The file name in the path matches the property name, so renaming a clip in Resources
			// means changing this string too.
			if (bgm_ == null) {
				bgm_ = Resources.Load<AudioClip>(path_inclass +"/bgm");
			}
			return bgm_;
		}
	}
	public AudioClip boom{
		get{
			if (boom_ == null) {
				boom_ = Resources.Load<AudioClip>(path_inclass +"/boom");
			}
			return boom_;
		}
	}
	public AudioClip boss{
		get{
			if (boss_ == null) {
				boss_ = Resources.Load<AudioClip>(path_inclass +"/boss");
			}
			return boss_;
		}
	}
	public AudioClip breakup{
		get{
			if (breakup_ == null) {
				breakup_ = Resources.Load<AudioClip>(path_inclass +"/breakup");
			}
			return breakup_;
		}
	}
	public AudioClip buttonsound1{
		get{
			if (buttonsound1_ == null) {
				buttonsound1_ = Resources.Load<AudioClip>(path_inclass +"/buttonsound1");
			}
			return buttonsound1_;
		}
	}
	public AudioClip buttonsound2{
		get{
			if (buttonsound2_ == null) {
				buttonsound2_ = Resources.Load<AudioClip>(path_inclass +"/buttonsound2");
			}
			return buttonsound2_;
		}
	}
	public AudioClip buttonsound3{
		get{
			if (buttonsound3_ == null) {
				buttonsound3_ = Resources.Load<AudioClip>(path_inclass +"/buttonsound3");
			}
			return buttonsound3_;
		}
	}
	public AudioClip ding{
		get{
			if (ding_ == null) {
				ding_ = Resources.Load<AudioClip>(path_inclass +"/ding");
			}
			return ding_;
		}
	}
	public AudioClip dropprop{
		get{
			if (dropprop_ == null) {
				dropprop_ = Resources.Load<AudioClip>(path_inclass +"/dropprop");
			}
			return dropprop_;
		}
	}
	public AudioClip getprop{
		get{
			if (getprop_ == null) {
				getprop_ = Resources.Load<AudioClip>(path_inclass +"/getprop");
			}
			return getprop_;
		}
	}
	public AudioClip hide{
		get{
			if (hide_ == null) {
				hide_ = Resources.Load<AudioClip>(path_inclass +"/hide");
			}
			return hide_;
		}
	}
	public AudioClip jellytouch{
		get{
			if (jellytouch_ == null) {
				jellytouch_ = Resources.Load<AudioClip>(path_inclass +"/jellytouch");
			}
			return jellytouch_;
		}
	}
	public AudioClip lost{
		get{
			if (lost_ == null) {
				lost_ = Resources.Load<AudioClip>(path_inclass +"/lost");
			}
			return lost_;
		}
	}
	public AudioClip lucky{
		get{
			if (lucky_ == null) {
				lucky_ = Resources.Load<AudioClip>(path_inclass +"/lucky");
			}
			return lucky_;
		}
	}
	public AudioClip lucky1{
		get{
			if (lucky1_ == null) {
				lucky1_ = Resources.Load<AudioClip>(path_inclass +"/lucky1");
			}
			return lucky1_;
		}
	}
	public AudioClip lucky2{
		get{
			if (lucky2_ == null) {
				lucky2_ = Resources.Load<AudioClip>(path_inclass +"/lucky2");
			}
			return lucky2_;
		}
	}
	public AudioClip needle{
		get{
			if (needle_ == null) {
				needle_ = Resources.Load<AudioClip>(path_inclass +"/needle");
			}
			return needle_;
		}
	}
	public AudioClip newnewding{
		get{
			if (newnewding_ == null) {
				newnewding_ = Resources.Load<AudioClip>(path_inclass +"/newnewding");
			}
			return newnewding_;
		}
	}
	public AudioClip openbox{
		get{
			if (openbox_ == null) {
				openbox_ = Resources.Load<AudioClip>(path_inclass +"/openbox");
			}
			return openbox_;
		}
	}
	public AudioClip putbubble{
		get{
			if (putbubble_ == null) {
				putbubble_ = Resources.Load<AudioClip>(path_inclass +"/putbubble");
			}
			return putbubble_;
		}
	}
	public AudioClip putprop{
		get{
			if (putprop_ == null) {
				putprop_ = Resources.Load<AudioClip>(path_inclass +"/putprop");
			}
			return putprop_;
		}
	}
	public AudioClip slide{
		get{
			if (slide_ == null) {
				slide_ = Resources.Load<AudioClip>(path_inclass +"/slide");
			}
			return slide_;
		}
	}
	public AudioClip start{
		get{
			if (start_ == null) {
				start_ = Resources.Load<AudioClip>(path_inclass +"/start");
			}
			return start_;
		}
	}
	public AudioClip timeup{
		get{
			if (timeup_ == null) {
				timeup_ = Resources.Load<AudioClip>(path_inclass +"/timeup");
			}
			return timeup_;
		}
	}
	public AudioClip timeupring{
		get{
			if (timeupring_ == null) {
				timeupring_ = Resources.Load<AudioClip>(path_inclass +"/timeupring");
			}
			return timeupring_;
		}
	}
	public AudioClip timing{
		get{
			if (timing_ == null) {
				timing_ = Resources.Load<AudioClip>(path_inclass +"/timing");
			}
			return timing_;
		}
	}
	public AudioClip win{
		get{
			if (win_ == null) {
				win_ = Resources.Load<AudioClip>(path_inclass +"/win");
			}
			return win_;
		}
	}
	
	/// <summary>
	/// time is the minimum gap in seconds since this clip last played; the default -1, or any value
	/// of 0 or less, skips the check.
	/// </summary>
	public void Play_airplane (float time = -1) {
		if(time > 0){
			// Example: time 0.5 with the last play at 10.0 skips a call at 10.3 and accepts one at
			// 10.5, since 0.5 is not less than 0.5.
			if(Time.time - airplane_time < time){
				return;
			}
		}
        // The timestamp is set before PlayOneShot checks the sound setting. A call made while
        // sound is off still restarts the throttle window, and so does an unthrottled call.
        airplane_time = Time.time;
		// Reading the property here is what triggers the first load of the clip.
		PlayOneShot(airplane,-1);
	}
	
	public void Play_attacked (float time = -1) {
		if(time > 0){
			if(Time.time - attacked_time < time){
				return;
			}
		}
        attacked_time = Time.time;
		PlayOneShot(attacked,-1);
	}
	
	public void Play_bang (float time = -1) {
		if(time > 0){
			if(Time.time - bang_time < time){
				return;
			}
		}
        // Each Play_ method reads and writes only its own timestamp, so rate-limiting bang does
        // not hold back attacked or any other clip.
        bang_time = Time.time;
		PlayOneShot(bang,-1);
	}
	
	public void Play_bg1 (float time = -1) {
		if(time > 0){
			if(Time.time - bg1_time < time){
				return;
			}
		}
        bg1_time = Time.time;
		// The bg and bgm clips also go through PlayOneShot, so they play once; this class has no
		// call that loops or stops them.
		PlayOneShot(bg1,-1);
	}
	
	public void Play_bg2 (float time = -1) {
		if(time > 0){
			if(Time.time - bg2_time < time){
				return;
			}
		}
        bg2_time = Time.time;
		PlayOneShot(bg2,-1);
	}
	
	public void Play_bg3 (float time = -1) {
		if(time > 0){
			if(Time.time - bg3_time < time){
				return;
			}
		}
        bg3_time = Time.time;
		PlayOneShot(bg3,-1);
	}
	
	public void Play_bg4 (float time = -1) {
		if(time > 0){
			if(Time.time - bg4_time < time){
				return;
			}
		}
        bg4_time = Time.time;
		PlayOneShot(bg4,-1);
	}
	
	public void Play_bg5 (float time = -1) {
		if(time > 0){
			if(Time.time - bg5_time < time){
				return;
			}
		}
        bg5_time = Time.time;
		PlayOneShot(bg5,-1);
	}
	
	public void Play_bgm (float time = -1) {
		if(time > 0){
			if(Time.time - bgm_time < time){
				return;
			}
		}
        bgm_time = Time.time;
		PlayOneShot(bgm,-1);
	}
	
	public void Play_boom (float time = -1) {
		if(time > 0){
			if(Time.time - boom_time < time){
				return;
			}
		}
        boom_time = Time.time;
		PlayOneShot(boom,-1);
	}
	
	public void Play_boss (float time = -1) {
		if(time > 0){
			if(Time.time - boss_time < time){
				return;
			}
		}
        boss_time = Time.time;
		PlayOneShot(boss,-1);
	}
	
	public void Play_breakup (float time = -1) {
		if(time > 0){
			if(Time.time - breakup_time < time){
				return;
			}
		}
        breakup_time = Time.time;
		PlayOneShot(breakup,-1);
	}
	
	public void Play_buttonsound1 (float time = -1) {
		if(time > 0){
			if(Time.time - buttonsound1_time < time){
				return;
			}
		}
        buttonsound1_time = Time.time;
		PlayOneShot(buttonsound1,-1);
	}
	
	public void Play_buttonsound2 (float time = -1) {
		if(time > 0){
			if(Time.time - buttonsound2_time < time){
				return;
			}
		}
        buttonsound2_time = Time.time;
		PlayOneShot(buttonsound2,-1);
	}
	
	public void Play_buttonsound3 (float time = -1) {
		if(time > 0){
			if(Time.time - buttonsound3_time < time){
				return;
			}
		}
        buttonsound3_time = Time.time;
		PlayOneShot(buttonsound3,-1);
	}
	
	public void Play_ding (float time = -1) {
		if(time > 0){
			if(Time.time - ding_time < time){
				return;
			}
		}
        // Two calls in the same frame share one Time.time, so with any positive time the second
        // sees a gap of 0 and is dropped; without a time, both play.
        ding_time = Time.time;
		PlayOneShot(ding,-1);
	}
	
	public void Play_dropprop (float time = -1) {
		if(time > 0){
			if(Time.time - dropprop_time < time){
				return;
			}
		}
        dropprop_time = Time.time;
		PlayOneShot(dropprop,-1);
	}
	
	public void Play_getprop (float time = -1) {
		if(time > 0){
			if(Time.time - getprop_time < time){
				return;
			}
		}
        getprop_time = Time.time;
		PlayOneShot(getprop,-1);
	}
	
	public void Play_hide (float time = -1) {
		if(time > 0){
			if(Time.time - hide_time < time){
				return;
			}
		}
        hide_time = Time.time;
		PlayOneShot(hide,-1);
	}
	
	public void Play_jellytouch (float time = -1) {
		if(time > 0){
			if(Time.time - jellytouch_time < time){
				return;
			}
		}
        jellytouch_time = Time.time;
		PlayOneShot(jellytouch,-1);
	}
	
	public void Play_lost (float time = -1) {
		if(time > 0){
			if(Time.time - lost_time < time){
				return;
			}
		}
        lost_time = Time.time;
		PlayOneShot(lost,-1);
	}
	
	public void Play_lucky (float time = -1) {
		if(time > 0){
			if(Time.time - lucky_time < time){
				return;
			}
		}
        lucky_time = Time.time;
		PlayOneShot(lucky,-1);
	}
	
	public void Play_lucky1 (float time = -1) {
		if(time > 0){
			if(Time.time - lucky1_time < time){
				return;
			}
		}
        lucky1_time = Time.time;
		PlayOneShot(lucky1,-1);
	}
	
	public void Play_lucky2 (float time = -1) {
		if(time > 0){
			if(Time.time - lucky2_time < time){
				return;
			}
		}
        lucky2_time = Time.time;
		PlayOneShot(lucky2,-1);
	}
	
	public void Play_needle (float time = -1) {
		if(time > 0){
			if(Time.time - needle_time < time){
				return;
			}
		}
        needle_time = Time.time;
		PlayOneShot(needle,-1);
	}
	
	public void Play_newnewding (float time = -1) {
		if(time > 0){
			if(Time.time - newnewding_time < time){
				return;
			}
		}
        newnewding_time = Time.time;
		PlayOneShot(newnewding,-1);
	}
	
	public void Play_openbox (float time = -1) {
		if(time > 0){
			if(Time.time - openbox_time < time){
				return;
			}
		}
        openbox_time = Time.time;
		PlayOneShot(openbox,-1);
	}
	
	public void Play_putbubble (float time = -1) {
		if(time > 0){
			if(Time.time - putbubble_time < time){
				return;
			}
		}
        putbubble_time = Time.time;
		PlayOneShot(putbubble,-1);
	}
	
	public void Play_putprop (float time = -1) {
		if(time > 0){
			if(Time.time - putprop_time < time){
				return;
			}
		}
        putprop_time = Time.time;
		PlayOneShot(putprop,-1);
	}
	
	public void Play_slide (float time = -1) {
		if(time > 0){
			if(Time.time - slide_time < time){
				return;
			}
		}
        slide_time = Time.time;
		PlayOneShot(slide,-1);
	}
	
	public void Play_start (float time = -1) {
		if(time > 0){
			if(Time.time - start_time < time){
				return;
			}
		}
        // start here is the clip property, not a Unity message; this class defines no Start
        // method, so nothing plays this clip automatically.
        start_time = Time.time;
		PlayOneShot(start,-1);
	}
	
	public void Play_timeup (float time = -1) {
		if(time > 0){
			if(Time.time - timeup_time < time){
				return;
			}
		}
        timeup_time = Time.time;
		PlayOneShot(timeup,-1);
	}
	
	public void Play_timeupring (float time = -1) {
		if(time > 0){
			if(Time.time - timeupring_time < time){
				return;
			}
		}
        timeupring_time = Time.time;
		// A rejected call leaves timeupring_time untouched, so the window is measured from the
		// last accepted play; calls every 0.3 s from 10.0 with time 0.5 play at 10.0, 10.6 and
		// 11.2.
		PlayOneShot(timeupring,-1);
	}
	
	public void Play_timing (float time = -1) {
		if(time > 0){
			if(Time.time - timing_time < time){
				return;
			}
		}
        timing_time = Time.time;
		PlayOneShot(timing,-1);
	}
	
	public void Play_win (float time = -1) {
		if(time > 0){
			if(Time.time - win_time < time){
				return;
			}
		}
        win_time = Time.time;
		PlayOneShot(win,-1);
	}
	

	/// <summary>
	/// Plays c once on this object's AudioSource, overlapping anything already playing on it; it
	/// returns at once when PlayerInfo2.IS_SOUND reads 0, but by then the caller's property read
	/// has already loaded the clip.
	/// </summary>
	public void PlayOneShot(AudioClip c, float delta_time = -1){

		// The sound setting is read on every call, so a change to IS_SOUND takes effect on the
		// next play with no reset needed here.
		if (PlayerInfo2.IS_SOUND.Get () == 0)
			return;


            Debug.Log(123);
        // Looked up once and then reused; the Instance getter adds the AudioSource before this
        // component, so it is already present on the first call.
        if( audio == null ){
            audio = this.GetComponent<AudioSource> ();
        }

		if( audio == null){
			Debug.LogError("Can phai add AudioSource vao gameobject nay");
		}
        audio.PlayOneShot(c);
    }

}
