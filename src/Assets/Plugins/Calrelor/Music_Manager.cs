/*
 * Loads a fixed list of audio clips from the "Music/" resource path at startup and plays them
 * either as looping background music or as one-shot effects. The integer value of a music_name is
 * used directly as an index into music_clip and music_source, both built in musicname order, so
 * the enum and the name list must line up. Background tracks reuse a single AudioSource on the
 * listener's object, while each effect gets its own child GameObject that a coroutine destroys
 * after the clip finishes. Both play paths read the saved "music_volue" preference and find or
 * create an AudioListener on first use.
 */
using UnityEngine;
using System.Collections;

public class Music_Manager : MonoBehaviour
{
    /// <summary>
    /// Order matters: each name's position is the clip index used by Play, Play_effect and the
    /// main_play check, where 1 is "main" and 3 is "story".
    /// </summary>
    private string[] musicname = new string[]{"battle","main","choose","story","battle_boss","battle_pvp","levelup","hurt_s","hurt_f","recover","skillplay","miss"};
    public bool music_lock; 

	public AudioClip[] music_clip;  //可以指定背景音乐的数组列表 battle有关，主界面无关
	public AudioSource[] music_source;//音频的数组播放
	public AudioListener mListener; //声音播放组建
    public bool main_play;
    public bool effect_play;

    private int save_audio;
    private int save_effect;
    public AudioListener eflistener;

    public static float spund_volume = 1.0f;
    public static float music_volume = 1.0f;
	void Awake () 
    {
        // Sized here, before any clip exists, so Play and Stop can index it by track; entries stay
        // null until that track or effect is first played.
        music_source = new AudioSource[musicname.Length];
        StartCoroutine(LoadMusic());
	}

    IEnumerator Start2()
    {
        yield return new WaitForSeconds(3);
        Play_effect(music_name.levelup, 1);
    }

    IEnumerator LoadMusic()
    {

        music_clip = new AudioClip[musicname.Length];
        for (int i = 0; i < musicname.Length; i++) 
        {
            string loadName = "Music/" + musicname[i];
            // Clips load one at a time, each finishing before the next starts; a load that yields
            // no AudioClip leaves a null entry, which Play and Play_effect skip without playing
            // anything.
            yield return StartCoroutine(UpdateSystem.Load(loadName, false));
            music_clip[i] = UpdateSystem.GetLoadResult(loadName) as AudioClip;
        }

        // Runs only after every clip has been requested, so the story track starts once loading
        // completes.
        _System.music_manager.Play(music_name.story, 1);
    }

	void Start () 
    {
        // The "Sound" preference is reset to 1 on every start, while the music level is kept
        // between sessions and defaults to 1 the first time.
        PlayerPrefs.SetFloat("Sound", 1);
        //设置音量
        if (PlayerPrefs.HasKey("music_volue"))
        {
            music_volume = PlayerPrefs.GetFloat("music_volue");
        }
        else
        {
            PlayerPrefs.SetFloat("music_volue", 1);
        }
	}


    //播放背景音乐
	public void Play(music_name m_n, float volume = 1.0f) 
    {    	
        // A repeated request is skipped only while main_play is set, and main_play is set only for
        // tracks 1 and 3, so any other background track restarts from the beginning when requested
        // again.
        if (main_play && save_audio == (int)m_n)
            return;
        if (music_clip[(int)m_n] == null)
            return;
        save_audio = (int)m_n;
        Stop();
        AudioClip mSound = music_clip[save_audio];      
		if (mListener == null) 
        {
            // Listener lookup order: an AudioListener on the "2DMainCamera" child two levels above
            // the UI manager, then a new listener added to Camera.main, then to the first Camera
            // found; if none exists nothing plays.
            mListener = UISystemManager.uiManager.transform.parent.parent.FindChild("2DMainCamera").GetComponent<AudioListener>();
            if (mListener == null)
            {
                Camera smallUICamera = Camera.main;
                if (smallUICamera == null)
                {
                    smallUICamera= GameObject.FindObjectOfType(typeof(Camera)) as Camera; 
                }
                if (smallUICamera != null)
                {
                    mListener = smallUICamera.gameObject.AddComponent<AudioListener>();
                }
            }	
		}
		
        if (mListener != null)
        {

            // All background tracks share this one AudioSource on the listener's object, so
            // starting a track replaces the clip of whatever was playing.
            AudioSource tempAudio = mListener.audio;
            if (tempAudio == null)
            {
                tempAudio = mListener.gameObject.AddComponent<AudioSource>();
            }

            tempAudio.pitch = 1f;
            tempAudio.loop = true;
            // The saved level acts only as a mute switch: 0 keeps the source silent, and any other
            // value is replaced by the volume argument, so a saved 0.4 with volume 1 plays at 1.
            tempAudio.volume = PlayerPrefs.GetFloat("music_volue");
            if (tempAudio.volume != 0)
            {
                tempAudio.volume = volume;
            }

            tempAudio.clip = mSound;
            music_source[save_audio] = tempAudio;

            music_source[save_audio].Play();
            if (save_audio == 1 || save_audio == 3 )
            {
                main_play = true;
            }
        }
    }


  public void Play_effect(music_name m_n, float volume = 1.0f) 
    {      
        if (effect_play && save_effect == (int)m_n)
            return;
        if (music_clip[(int)m_n] == null)
            return;
        save_effect = (int)m_n;
        AudioClip mSound = music_clip[save_effect];      
        if (mListener == null) 
        {
            mListener = UISystemManager.uiManager.transform.parent.parent.FindChild("2DMainCamera").GetComponent<AudioListener>();
            if (mListener == null)
            {
                Camera smallUICamera = Camera.main;
                if (smallUICamera == null)
                    smallUICamera= GameObject.FindObjectOfType(typeof(Camera)) as Camera; 

                if (smallUICamera != null)
                    mListener = smallUICamera.gameObject.AddComponent<AudioListener>();
            }   
        }
        if (mListener != null)
        {
            // Each effect gets its own GameObject under the listener, so several effects can sound
            // at once alongside the background track.
            GameObject gameobj = new GameObject();

            gameobj.transform.parent = mListener.transform;
            gameobj.transform.localPosition = Vector3.zero;

            AudioSource tempAudio = gameobj.AddComponent<AudioSource>();
            tempAudio.pitch = 1f;
            tempAudio.loop = false;
            tempAudio.volume = PlayerPrefs.GetFloat("music_volue");
            if (tempAudio.volume != 0)
            {
                tempAudio.volume = volume;
            }

            tempAudio.clip = mSound;
            // Stored in the same music_source array as background tracks, in the slot for the
            // effect's clip index.
            music_source[save_effect] = tempAudio;
            StartCoroutine(play_over(music_source[save_effect]));
        }
    }

    IEnumerator play_over(AudioSource source)
    {
        source.Play();
        // The extra half second keeps the object alive briefly after the clip ends; a 2 s clip has
        // its object destroyed at 2.5 s.
        yield return new WaitForSeconds(source.clip.length + 0.5f);
        Destroy(source.transform.gameObject);
    }
    //停止播放
    public void Stop() 
    {
        // Looks up the source by save_audio, which Play updates before it calls Stop.
        if (music_source[save_audio] != null) 
        {
            music_source[save_audio].Stop();
            main_play = false;
        }
    }
}
