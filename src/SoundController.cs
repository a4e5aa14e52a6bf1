/*
 * Manages game audio as a singleton found on first access and kept across scene loads. Awake adds
 * one looping BGM source and 13 SE sources to this object. Each frame, Update copies the mute flag
 * and the BGM and SE levels from volume onto every source. PlayBGM and PlaySE select clips by name
 * from the BGM and SE arrays.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    protected static SoundController instance;
    
    public static SoundController Instance
    {
        get
        {
            // Looked up lazily in the scene; if none exists, a warning is logged and null is
            // returned.
            if (instance == null)
            {
                instance = (SoundController)FindObjectOfType(typeof(SoundController));
                if (instance == null)
                {
                    Debug.LogWarning(typeof(SoundController) + "is nothing");
                }
            }
            return instance;
        }
    }

    private AudioSource BGMsource;
	public AudioClip[] BGM;

	public AudioClip[] SE;
	/// <summary>
	/// Caps simultaneous sound effects at 13, one per source.
	/// </summary>
	private AudioSource[] SEsource = new AudioSource[13];

    public SoundVolume volume = new SoundVolume();


    void Awake()
    {
        DontDestroyOnLoad(gameObject);

        BGMsource = gameObject.AddComponent<AudioSource>();

        BGMsource.loop = true;//ループ有効

        for (int i = 0; i < SEsource.Length; i++)
        {
            SEsource[i] = gameObject.AddComponent<AudioSource>();           
        }
	}

    /// <summary>
    /// Runs every frame, so edits to the volume fields apply on the next frame and any volume set
    /// directly on these sources is overwritten.
    /// </summary>
    void Update()
    {
        BGMsource.mute = volume.Mute;
        foreach (AudioSource source in SEsource)
        {
            source.mute = volume.Mute;
        }

        BGMsource.volume = volume.BGM;
        foreach (AudioSource source in SEsource)
        {
            source.volume = volume.SE;
        }
    }



    /// <summary>
    /// BGM再生
    /// </summary>
    /// <param name="_name">BGMの名前</param>
    public void PlayBGM(string _name)
    {
        for (int i = 0; i < BGM.Length; i++)
        {
            // If the named clip is already the current one, nothing restarts; an unknown name
            // leaves the BGM untouched.
            if (BGM[i] != null && BGM[i].name == _name && BGMsource.clip != BGM[i])
            {
                BGMsource.Stop();
                BGMsource.clip = BGM[i];
                BGMsource.Play();
                return;
            }
        }
    }

    /// <summary>
    /// BGM停止
    /// </summary>
    public void StopBGM()
    {
        BGMsource.Stop();
        BGMsource.clip = null;
    }
    /// <summary>
    /// BGM一時停止
    /// </summary>
    public void PauseBGM()
    {
        BGMsource.Pause();
    }


    /// <summary>
    /// SE再生
    /// </summary>
    /// <param name="_name">SEの名前</param>
    public void PlaySE(string _name)
    {
        for (int i = 0; i < SE.Length; i++)
        {
            if (SE[i] != null && SE[i].name == _name)
            {
                // Takes the first idle source; if all 13 are busy, the sound is dropped without
                // notice.
                foreach (AudioSource source in SEsource)
                {
                    if (!source.isPlaying)
                    {
                        source.clip = SE[i];
                        source.Play();
                        return;
                    }
                }
            }
        }
        return;
    }

    /// <summary>
    /// SE停止
    /// </summary>
    public void StopSE()
    {
        // Stops every SE source and clears its clip.
        foreach (AudioSource source in SEsource)
        {
            source.Stop();
            source.clip = null;
        }   
    }
}
