/*
 * Plays a frame animation on a UITexture by swapping textures loaded from Resources under
 * "UI_Effect/<Effect_Name>/", one frame every speed seconds, and caches each loaded frame in texs.
 * Start destroys the object if the first frame is missing, places "FM" effects by level, and
 * starts playing when play_in_Awake is set. Play reschedules itself once per frame. After the last
 * frame it replays up to Loop_Times passes, or forever when Loop_Times is 0, and then destroys the
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Effect_Player : MonoBehaviour 
{
    public string Effect_Name;
    public UITexture effect;
    public int Effect_Count;
    private int count ;
    public int wait_time;
    public int Loop_Times = 1;
    public float speed = 0.1f;
    public bool play_in_Awake;
    public bool isplaying;
    public Texture2D[] texs;
    private int fengmo_level = 1;
    /// <summary>
    /// Number of the current pass, starting at 1.
    /// </summary>
    private int times = 1;
	void Start () 
    {
        if (Resources.Load("UI_Effect/" + Effect_Name + "/" + Effect_Name + "00") == null)
        {
            Debug.Log("UI_Effect/" + Effect_Name + "00");
            Destroy(transform.gameObject);
            Debug.Log("找不到相关特效文件夹");
            return;
        }
        texs = new Texture2D[Effect_Count];
        if(Effect_Name == "FM")
        {
            FM_pos();
        }
        if (!play_in_Awake)
        {
            return;
        }
        Play_Effect();
	}
    public void Play_Effect()
    {
        isplaying = true;
        // Stopping by name first keeps only one Play chain running.
        StopCoroutine("Play");
        StartCoroutine("Play");
    }
    public void Stop_Effect()
    {
        isplaying = false;
        // count is not reset, so a later Play_Effect resumes from the current frame.
        StopAllCoroutines();
        Debug.Log("in");
    }
    private void FM_pos()
    {
        Vector3 _pos = new Vector3(0,0,0);
        // Levels 1 to 6 pick a fixed position; any other level leaves the effect at the origin.
        fengmo_level = UISystemManager.uiManager.sbfUI.transform.FindChild("FM_UI").GetComponent<FMManager>().now_level;
        switch(fengmo_level)
        {
            case 1:
                _pos = new Vector3(0, 0, 0);
                break;
            case 2:
                _pos = new Vector3(60, -108.75f, 0);
                break;
            case 3:
                _pos = new Vector3(0, -225.77f, 0);
                break;
            case 4:
                _pos = new Vector3(-138.67f, -225.77f, 0);
                break;
            case 5:
                _pos = new Vector3(-202.41f, -108.75f, 0);
                break;
            case 6:
                _pos = new Vector3(-138.67f, 0, 0);
                break;
        }
        effect.transform.localPosition = _pos;
        effect.enabled = true;
    }

    IEnumerator Play()
    {
        if (count < Effect_Count)
        {
            // Frame names are zero-padded to two digits: with Effect_Name "X", frame 3 loads "X03"
            // and frame 12 loads "X12".
            if(count<10)
            {
              if(texs[count]!=null)
              {
                  effect.material.mainTexture = texs[count];
              }
              else
              {
                  texs[count] = Resources.Load("UI_Effect/" + Effect_Name + "/" + Effect_Name + "0" + count) as Texture2D;
                  effect.material.mainTexture = texs[count];
              }
            }
            else
            {
                if (texs[count] != null)
                {
                    effect.material.mainTexture = texs[count];
                }
                else
                {
                    texs[count] = Resources.Load("UI_Effect/" + Effect_Name + "/" + Effect_Name + count) as Texture2D;
                    effect.material.mainTexture = texs[count];
                }
            }
           
        }
        else if(times<Loop_Times||Loop_Times==0)
        {
            // A positive wait_time hides the texture during the pause between passes.
            if(wait_time>0)
            {
               effect.enabled = false;
               yield return new WaitForSeconds(wait_time);
            }
            times += 1;
            count = 0;
            if (texs[count] != null)
            {
                effect.material.mainTexture = texs[count];
            }
            else
            {
                texs[count] = Resources.Load("UI_Effect/" + Effect_Name + "/" + Effect_Name + "0" + count) as Texture2D;
                effect.material.mainTexture = texs[count];
            }
            effect.enabled = true;
        }
        else
        {
            isplaying = false;
            Destroy(transform.gameObject);
            yield break;
        }
        yield return new WaitForSeconds(speed);
        count++;
        // Each call shows one frame, waits, then starts a new Play for the next frame.
        StartCoroutine("Play");

    }
    
}
