/*
 * Plays one sound effect on a single AudioSource and fades it in or out, driven through static
 * methods. The methods reach the instance through the static obj set in Awake. FadeOutSE and
 * FadeInSE look up the clip by name in SoundController.Instance.SE, start playback at once and set
 * a fade flag. Update then waits out delayTime and lerps the volume over the fade length. A
 * finished fade-out stops the sound and clears the clip through SEend. LoopSE starts looping only
 * when no clip is assigned.
 */
using UnityEngine;

public class SEController : MonoBehaviour {
    /// <summary>
    /// Set in Awake; the static methods need an awakened SEController, and a later one replaces the
    /// earlier one.
    /// </summary>
    private static GameObject obj;

	private AudioSource		SEsource;
	private float 			endTime;
	private float 			currentTime;
	private float 			delayTime;


	private float 			fadeTime;
	private bool 			FadeOutStart;
	private bool			FadeInStart;

    void Awake()
    {
        obj = gameObject;
        // Caches this object's AudioSource for the static methods.
        obj.GetComponent<SEController>().SEsource = gameObject.GetComponent<AudioSource>();
    }

	
/// <summary>
/// フェードアウト
/// </summary>
/// <param name="_name">音源の名前</param>
/// <param name="_endTime">フェードアウトする時間</param>
/// <param name="_delayTime">フェードアウトするまでの時間</param>
	public static void FadeOutSE(string _name, float _endTime, float _delayTime)
    {
        // The last entry with a matching name wins; if none matches, the previous clip stays
        // assigned.
        for(int i = 0 ; i < SoundController.Instance.SE.Length; i++)
        {
            if (SoundController.Instance.SE[i] != null && SoundController.Instance.SE[i].name == _name)
            {
                obj.GetComponent<SEController>().SEsource.clip = SoundController.Instance.SE[i];
            }                
        }

        obj.GetComponent<SEController>().endTime = _endTime;

        // Playback begins now, so during the delay the clip plays at volume 1 and only the ramp
        // waits.
        obj.GetComponent<SEController>().SEsource.Play();
        obj.GetComponent<SEController>().currentTime = 0;
        obj.GetComponent<SEController>().delayTime = _delayTime;
        obj.GetComponent<SEController>().FadeOutStart = true;
        obj.GetComponent<SEController>().FadeInStart = false;
        obj.GetComponent<SEController>().SEsource.loop = false;
        obj.GetComponent<SEController>().SEsource.volume = 1;
    }

	public static void FadeOutSE(string _name, float _endTime)
	{
        FadeOutSE(_name, _endTime, 0);
	}

	public static void FadeInSE(string _name, float _fadeTime)
	{
		FadeInSE(_name, _fadeTime, 0);
	}

	public static void FadeInSE(string _name, float _fadeTime, float _delayTime)
	{
		for(int i = 0 ; i < SoundController.Instance.SE.Length; i++)
		{
			if (SoundController.Instance.SE[i] != null && SoundController.Instance.SE[i].name == _name)
			{
				obj.GetComponent<SEController>().SEsource.clip = SoundController.Instance.SE[i];
			}                
		}

		obj.GetComponent<SEController>().fadeTime = _fadeTime;

		// Playback begins at volume 0, so a fade-in with a delay stays silent until the ramp
		// starts.
		obj.GetComponent<SEController>().SEsource.Play();
		obj.GetComponent<SEController>().currentTime = 0;
		obj.GetComponent<SEController>().delayTime = _delayTime;
		obj.GetComponent<SEController>().FadeInStart = true;
		obj.GetComponent<SEController>().FadeOutStart = false;
		obj.GetComponent<SEController>().SEsource.loop = false;
		obj.GetComponent<SEController>().SEsource.volume = 0;
	}

    public static void LoopSE(string _name,float _volume)
    {
        // A null clip marks that nothing is looping. Otherwise only the volume changes and
        // playback isn't restarted; SEend clears the clip so a new loop can start.
        if (obj.GetComponent<SEController>().SEsource.clip == null)
        {
            for (int i = 0; i < SoundController.Instance.SE.Length; i++)
            {
                if (SoundController.Instance.SE[i] != null && SoundController.Instance.SE[i].name == _name)
                {
                    obj.GetComponent<SEController>().SEsource.clip = SoundController.Instance.SE[i];
                }
            }
            obj.GetComponent<SEController>().SEsource.volume = _volume;
            obj.GetComponent<SEController>().SEsource.loop = true;
            obj.GetComponent<SEController>().SEsource.Play();
        }
        else
        {
            obj.GetComponent<SEController>().SEsource.volume = _volume;
        }
    }
    public static void SEend()
    {
        obj.GetComponent<SEController>().SEsource.Stop();
        obj.GetComponent<SEController>().SEsource.clip = null;
    }
    // Update is called once per frame
    void Update () 
    {
		if (FadeOutStart) 
        {
            if (delayTime > 0)
            {
                delayTime -= Time.deltaTime;
            }
            else
            {
                currentTime += Time.deltaTime;

                // Clamping lets the ratio reach exactly 1 and the equality check below fire.
                // Example: endTime 2 and an accumulated 2.01 are clamped to 2, the volume becomes
                // 0 and SEend runs.
                if (currentTime > endTime)
                {
                    currentTime = endTime;
                }

                SEsource.volume = Mathf.Lerp(1, 0, currentTime / endTime);

                if (currentTime == endTime)
                {
                    FadeOutStart = false;
                    SEend();
                }
            }
        }

		if (FadeInStart) 
		{
			if (delayTime > 0)
			{
				delayTime -= Time.deltaTime;
			}
			else
			{
				currentTime += Time.deltaTime;
				if (currentTime > fadeTime)
				{
					currentTime = fadeTime;
				}
				// Same clamp pattern as the fade-out; when it completes, the clip keeps playing at
				// volume 1.
				SEsource.volume = Mathf.Lerp(0, 1, currentTime / fadeTime);
				
				if (currentTime == fadeTime)
				{
					FadeInStart = false;
				}
			}
		}
	}
				
}
