/*
 * Plays the opening story as a timed slideshow. Start maps story image names to the background and
 * world objects and to an entry effect, then calls NextSkip. NextSkip advances a step counter;
 * each step loads images, toggles panels and starts a named Jump timer that calls NextSkip again.
 * Images come from the Texture resources folder and are cached by name, so each is loaded and
 * sized only once; they may slide up or type out through CShowUI. The last step shows the loading
 * indicator, waits for the role-choice resources and destroys this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//剧情
public class PlotManager : MonoBehaviour
{
    [SerializeField]
    private GameObject skip;
    [SerializeField]
    private GameObject through;
    [SerializeField]
    private GameObject world;
    [SerializeField]
    private GameObject bg;

     public enum eSteps
    {
        steps0,
        steps1,
        steps2,
        steps3,
    }
     private enum effectType
     {
         _none,
         _effectY,
         _world,   
     }

    public string strTrrough = null;
    private eSteps steps = eSteps.steps0;

    private Dictionary<string, GameObject> TextureList = new Dictionary<string, GameObject>();
    private Dictionary<string, effectType> TextureListShow = new Dictionary<string,effectType>();
    private Dictionary<string, GameObject> assetbundleList = new Dictionary<string, GameObject>();
    

    /// <summary>
    /// Holds the two image names of the current step; steps2 reuses strList[0] left over from
    /// steps1.
    /// </summary>
    private string[] strList = new string[2];

    
    /// <summary>
    /// Start point of the upward slide, 300 units below its end at MoveToPos.
    /// </summary>
    private Vector3 MoveFromPos = new Vector3(0, -300,1);
    private Vector3 MoveToPos = Vector3.zero;

    void Start()
    {
        TextureList.Add("story1-1",bg);
        TextureList.Add("story1-2",world);
        TextureList.Add("story2-1",bg);
        TextureList.Add("story2-2",world);

        TextureListShow.Add("story1-1",effectType._none);
        TextureListShow.Add("story1-2",effectType._effectY);
        TextureListShow.Add("story2-1",effectType._none);
        TextureListShow.Add("story2-2",effectType._effectY);

        NextSkip();

        UISwitchLoading.StopLoading();
    }
    /// <summary>
    /// 下一转场剧情
    /// </summary>
    private void NextSkip()
    {
        // Cancels any pending timer so that only one Jump can advance the steps. This works
        // because every Jump here is started by name. The new Jump below is started after this
        // call, so it is not cancelled.
        StopCoroutine("Jump");

        switch (steps)
        { 
            case eSteps.steps0:
                {
                    //预读
                    strList[0] = "story2-1";
                    strList[1] = "story2-2";
                    for (int i = 0; i < strList.Length; ++i)
                    {
                        StartCoroutine(LoadTexture(TextureList[strList[i]], strList[i], TextureListShow[strList[i]]));
                    }

                    SetActive(bg, true, skip, true, through, false, world, true);
                    StartCoroutine("Jump", 5f);
                } break;

            case eSteps.steps1:
                {
                    // Puts the world image back below view and drops its old tween, so the slide
                    // of story1-2 starts again from MoveFromPos.
                    SetWorldPos(MoveFromPos);

                    strList[0] = "story1-1";
                    strList[1] = "story1-2";
                    for (int i = 0; i < strList.Length; ++i)
                    {
                       StartCoroutine(LoadTexture(TextureList[strList[i]], strList[i],TextureListShow[strList[i]]));
                    }

                    SetActive(bg, true, skip, true, through, false, world, true);
                    StartCoroutine("Jump",5f);
                } break;

            case eSteps.steps2:
                {
                    // strList[0] still holds story1-1, which steps1 already cached. LoadTexture
                    // therefore skips loading and only types the Label text out at 20 characters
                    // per second.
                    StartCoroutine(LoadTexture(through.transform.FindChild("Label").gameObject,strList[0], effectType._world));

                    SetActive(bg, true, skip, false, through, true, world, false,through.transform.FindChild("Trough").gameObject,false);
                    StartCoroutine("Jump",13f);
                }break;
            case eSteps.steps3:
                {
                    StartCoroutine(Through());
                } break;


            default: break;
        }

        // After steps3 the counter moves past the last named value, and later calls fall to
        // default and do nothing.
        steps++;
    }

    private IEnumerator Jump(float _time)
    {

        // Example: Jump(13) shows the through panel after 5 seconds and calls NextSkip 8 seconds
        // later, while Jump(5) calls it right after the panel shows. Showing the panel recursively
        // also reactivates the Trough child hidden in steps2.
        yield return new WaitForSeconds(5);

        through.SetActiveRecursively(true);

        yield return new WaitForSeconds(_time-5 >= 0 ? _time-5 : 0);
        NextSkip();
    }

    private IEnumerator Through()
    {
        // The loading indicator stays up only while the role-choice resources load; the object is
        // destroyed after the indicator is hidden.
        _System.netWorld.SetLoading(true);
        yield return StartCoroutine(_System.loadRes.LoadChooseRole());
        _System.netWorld.SetLoading(false);

        Destroy(this.transform.gameObject);
    }

    /// <summary>
    /// 底图、开始跳转窗口UI，跳过介绍ui，剧情介绍界面
    /// </summary>
    /// <param name="_bg"></param>
    /// <param name="_isbg"></param>
    /// <param name="_skip"></param>
    /// <param name="_isskip"></param>
    /// <param name="_through"></param>
    /// <param name="_isthrough"></param>
    /// <param name="_world"></param>
    /// <param name="_isworld"></param>
    private void SetActive(GameObject _bg,bool _isbg, GameObject _skip,bool _isskip,GameObject _through,bool _isthrough ,GameObject _world,bool _isworld)
    {
        _bg.SetActiveRecursively(_isbg);
        _skip.SetActiveRecursively(_isskip);
        _through.SetActiveRecursively(_isthrough);
        _world.SetActiveRecursively(_isworld);
    }

    private void SetActive(GameObject _bg, bool _isbg, GameObject _skip, bool _isskip, GameObject _through, bool _isthrough, GameObject _world, bool _isworld,GameObject _btnThrough,bool _isbtn)
    {
        _bg.SetActiveRecursively(_isbg);
        _skip.SetActiveRecursively(_isskip);
        _through.SetActiveRecursively(_isthrough);
        _world.SetActiveRecursively(_isworld);
        _btnThrough.SetActiveRecursively(_isbtn);
    }

    private IEnumerator LoadTexture(GameObject _receive, string _name,effectType _type)
    {
        // Only the first request for a name loads and sizes the image; later requests go straight
        // to the effect.
        if (!assetbundleList.ContainsKey(_name))
        {
            string url = "Texture/" + _name;

            assetbundleList.Add(_name, Resources.Load(url) as GameObject);
            UITexture _t = _receive.GetComponent<UITexture>();
            // A receiver without UITexture ends the coroutine here, so no effect runs either.
            if (_t == null)
            {
                Debug.LogError("_receive gameobject  component<UITexture>() is null");
                yield break;
            }
            Texture t_ = Resources.Load(url) as Texture;
            _t.material.mainTexture = t_;
            // Scales the receiver to the texture's pixel size, e.g. a 1024 by 512 image gives
            // localScale (1024, 512, 1).
            SetWorldScale(_receive, new Vector3(t_.width, t_.height, 1));
        }

        switch (_type)
        {
            case effectType._effectY:
            {
                CShowUI effect_ = new CShowUI();
                // Slides the receiver from (0, -300, 1) to the origin over 2 seconds.
                effect_.showEffectPositionY(_receive, 2, MoveFromPos, MoveToPos);
            } break;
            case effectType._world:
                {
                    CShowUI world_ = new CShowUI();
                    world_.showTypeWriteEffect(_receive, 20);
                } break;
            default: break;
        }
    }

    private void SetWorldScale(GameObject _receive,Vector3 _scale)
    {
        _receive.transform.localScale = _scale;
    }

    /// <summary>
    /// 移除sprite，在初始化世界坐标
    /// </summary>
    private void SetWorldPos(Vector3 _pos)
    {
        world.transform.localPosition = _pos;
        TweenPosition t_ = world.GetComponent<TweenPosition>();
        if (t_ != null)
        {
            // CShowUI reuses an existing TweenPosition, so removing it makes the next slide add a
            // fresh one.
            DestroyImmediate(t_,true);
        }
    }


    /// <summary>
    /// 移除当前讯息纹理
    /// </summary>
    /// <param name="_key"></param>
    private void RemoveAssetBundle(string _key)
    {
        // Unknown keys are ignored. Removing a name makes the next LoadTexture for it load and
        // scale the image again.
        if (!assetbundleList.ContainsKey(_key)) return;
        assetbundleList.Remove(_key);
    }
}
