using UnityEngine;

public class SoundTheme : MonoBehaviour
{

    public static SoundTheme I;

    void Awake()
    {
        if (I != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            I = this;
            DontDestroyOnLoad(this.transform.gameObject);
        }
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public static void SetPause()
    {
        if (I != null)
        {
            I.GetComponent<AudioSource>().Pause();
        }
    }

    public static void SetStop()
    {
        if (I != null)
        {
            I.GetComponent<AudioSource>().Stop();
        }
    }





    public static void SetPlay()
    {
        if (I != null)
        {
            AudioSource audioSource = I.GetComponent<AudioSource>();

            // Skips Play while the source is already playing, so repeated calls do not restart the
            // track.
            if (!audioSource.isPlaying)
            {
                audioSource.Play();
            }
        }
    }




}
