/*
 * Keeps one persistent sound player. The first instance to run Start claims the static instance,
 * survives scene loads and starts its music after 2 seconds, while later copies destroy
 * themselves. Each static Play method does nothing without an instance and otherwise fires a
 * one-shot clip on the AudioSource found on that object; some also pass gameSound as the volume
 * scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundsManager : MonoBehaviour {
    public static  SoundsManager instance;
    /// <summary>
    /// Volume scale passed to most one-shot calls; SoundSet sets it to 0 or 1.
    /// </summary>
    public float gameSound = 1f;
    public AudioClip Pick, LoadPanel, Put, KeySound, InvokeTool, OpenTool, Back, puzzleSolve, RealOpenDoor, Congratulations, Bubble, magic;
 
    /// <summary>
    /// Music starts on this reference, while every other method uses
    /// GetComponent&lt;AudioSource&gt;(), which returns the first AudioSource on the object.
    /// </summary>
    public AudioSource audiosource;
    public AudioClip speaking;

    // Use this for initialization
    void Start () {
        // Registration happens in Start, not Awake, so static calls before the first Start returns
        // do nothing, and a copy in a newly loaded scene is removed in its own Start.
        if (instance == null)
        {
            instance = this;
        }

        if (instance != this)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
        audiosource.PlayDelayed(2f);
	}

    /// <summary>
    /// Stop rather than Pause, so a later PlayMusic restarts the clip from the beginning.
    /// </summary>
    public void PauseMusic()
    {
        if(instance == null)
        {
            return;
        }
        
        GetComponent<AudioSource>().Stop();
    }

    public void PlayMusic()
    {
        if (instance == null)
        {
            return;
        }
        
        GetComponent<AudioSource>().Play();
    }

    //播放魔法声音（胶卷出来时的声音）
    public static void Play_magic()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.magic);
    }

    /// <summary>
    /// Plays at full one-shot scale regardless of gameSound, though SoundSet's zeroed source volume
    /// still silences it.
    /// </summary>
    public static void Play_RealOpenDoor()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.RealOpenDoor);
    }

    public static void Play_PuzlleSolve()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.puzzleSolve);
    }

    public static void PlaySound_Pick()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.Pick);
    }

    public static void PlaySound_LoadPanel()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.LoadPanel, instance.gameSound);
        
    }
	
	public static void PlaySound_PutOrDoor()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.Put, instance.gameSound);
        
    }

    public static void PlaySound_Key()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.KeySound, instance.gameSound);
        
    }

    public static void PlaySound_UseTool()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.InvokeTool, instance.gameSound);
        
    }

    public static void PlaySound_OpenTool()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.OpenTool, instance.gameSound);
        
    }

    public static void PlaySound_Back()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.Back, instance.gameSound);
        
    }

    /// <summary>
    /// Plays the puzzleSolve clip, like Play_PuzlleSolve, but scaled by gameSound.
    /// </summary>
    public static void PlaySound_OpenDoor()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.puzzleSolve, instance.gameSound);
        
    }

    public static void PlaySound_Congratulation()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.Congratulations, instance.gameSound);
        Debug.Log("con");
    }

    public static void PLaySound_Bubble()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.Bubble, instance.gameSound);
        
    }

    /// <summary>
    /// Plays any given clip with a caller-chosen scale, defaulting to 1; gameSound is not applied.
    /// </summary>
    public static void PlayAClicp(AudioClip au,float strength = 1f)
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(au,strength);
    }
}
