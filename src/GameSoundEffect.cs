/*
 * Plays named clips through this object's AudioSource, loading each one once from Resources under
 * "audioclip/" and caching it in LIST; the name "null" plays nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSoundEffect : MonoBehaviour {

    public Dictionary<string, AudioClip> LIST = new Dictionary<string, AudioClip>();
    public static GameSoundEffect I;
    public AudioSource audio2;
    void Awake()
    {
        I = this;
        this.audio2 = this.GetComponent<AudioSource>();
    }
    void Start()
    {
    }
    void Update()
    {
    }

    public void PlayEffect(string effect)
    {
        if (effect != "null")
            this.GetComponent<AudioSource>().PlayOneShot(@get(effect));
    }


    private float last_time;
    public void PlayEffect(string effect, float t)
    {
        // last_time is shared by every clip, so throttling one name also holds back the others;
        // for example, t = 0.5 with the last play at 10.0 skips calls made before 10.5.
        if (Time.time - last_time < t)
            return;

        last_time = Time.time;

        if (effect != "null")
            this.GetComponent<AudioSource>().PlayOneShot(@get(effect));
    }

    public void PlayEffect_Inside(string effect, Vector3 pos)
    {

        // Plays only within 2 units of the camera's localPosition, measured in x and y; pos
        // (1.5,1.5) against a camera at (0,0) is about 2.12 away, so it is skipped.
        if (Mathf.Sqrt((Camera.main.transform.localPosition.x - pos.x) * (Camera.main.transform.localPosition.x - pos.x) + 
            (Camera.main.transform.localPosition.y - pos.y) * (Camera.main.transform.localPosition.y - pos.y)) > 2)
            return;

        if (effect != "null")
            this.GetComponent<AudioSource>().PlayOneShot(@get(effect));
    }

    public AudioClip @get(string effect)
    {
        if (effect == null) return null;
        if (!LIST.ContainsKey(effect))
        {
            AudioClip clip = Resources.Load("audioclip/" + effect) as AudioClip;
            LIST.Add(effect, clip);
        }
        return LIST[effect];
    }

}
