/*
 * Drives the legion offering panel: three burners for offering to the god, a warlord-summon
 * button, their use counters, cooldown timers and frame animations, plus the player's currency
 * labels. SetOfferingGodInfo fills everything from a full COfferingGod snapshot, while
 * SetofferingGod and SetWuEffect apply later partial updates. Countdowns and animations are
 * coroutines that restart themselves once per tick. Each animation keeps going only while
 * callBackTime or callBackTimeWu, written by the matching countdown, is above zero. The frame-name
 * arrays GodEffect and WuEfect are built just before their animation starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class OfferingGod : MonoBehaviour {

    [SerializeField]
    private UILabel Maxgod;
    [SerializeField]
    private UILabel Curgod;
    [SerializeField]
    private UILabel Maxwu;
    [SerializeField]
    private UILabel Curwu;

    [SerializeField]
    private Transform _burner0;
    [SerializeField]
    private Transform _burner1;
    [SerializeField]
    private Transform _burner2;
    [SerializeField]
    private UILabel time;
    [SerializeField]
    private UILabel timedes;
    /// <summary>
    /// Not serialized. SetGodLastUsedType finds it under the parent of the burner used last, so it
    /// stays null until a cooldown with type 1 to 3 has been shown.
    /// </summary>
    private UISprite godeffect;
    [SerializeField]
    private UISprite GOD;

    [SerializeField]
    private UISprite wueffect;
    [SerializeField]
    private UILabel wutitle;
    [SerializeField]
    private UILabel wudes;
    [SerializeField]
    private UILabel wutime;

    [SerializeField]
    private UILabel reputation_1;/*声望0*/
    [SerializeField]
    private UILabel reputation_2;/*声望1*/
    [SerializeField]
    private UILabel reputation_3;/*声望2*/

    public Transform time_ui;
    public UISlicedSprite call_bg;
    public Transform call_ui;
    public UILabel assets;
    public UILabel gold;
    public UILabel jianghun;
    public UILabel reputation;

    Transform onself;

    /// <summary>
    /// Holds callWarlordRewardReputation from the snapshot; OfferingGodClick reads it to build the
    /// summon confirmation text.
    /// </summary>
    public int callWarlordRewardAssets;
    /// <summary>
    /// Seconds left on the burner cooldown, written by TimeCallBack on each tick. SetGodEffect
    /// keeps looping only while this is positive.
    /// </summary>
    int callBackTime;
    /// <summary>
    /// Seconds left on the warlord effect, written by TimeCallBackWu. The warlord animation loops
    /// only while this is positive.
    /// </summary>
    int callBackTimeWu;
    string[] GodEffect;
    string[] WuEfect;

    void Start()
    {
        onself = transform;
        // Currency labels are filled on start and again by resetmoney calls from each update path.
        resetmoney();
    }
    public void resetmoney()
    {
        _System.gamedate.SetMoney(jianghun, _System.gamedate.GetMainDate().jianghun);
        _System.gamedate.SetMoney(reputation, _System.gamedate.GetMainDate().reputation);
        _System.gamedate.SetMoney(assets, _System.gamedate.GetMainDate().assets);
        _System.gamedate.SetMoney(gold, _System.gamedate.GetMainDate().gold);
    }
    public void SetOfferingGodInfo(COfferingGod _god)
    {
        callWarlordRewardAssets = _god.callWarlordRewardReputation;
        SetMaxGod(_god.offeringGodUseMaxCount);

        SetCurGod(_god.offeringGodUsedCount);
        SetMaxwu(_god.callWarlordUseMaxCount);

        // The last-used type only matters during a cooldown, where it picks which glow animates
        // and where the timer labels sit.
        if (_god.offeringGodCooldownLeaveTime > 0)
        {
            SetGodLastUsedType(_god.offeringGodLastUsedType);
        }
        // Runs after the type so the 0.3 s wait in SetGodEffect ends after callBackTime is set.
        // StartCoroutine runs TimeCallBack up to its first yield at once, so the value is already
        // there.
        SetGodCooldownLeaveTime(_god.offeringGodCooldownLeaveTime);

        SetWuEffect(_god.callWarlordIsEffect, _god.callWarlordUsedCount,
                    _god.callWarlordEffectLeaveTime, _god.callWarlordTipsTitle,
                    _god.callWarlordTipsContent);
        // set_ui reads god[0] to god[2], so the snapshot must carry at least three entries, one
        // per burner.
        set_ui(_god);
    }

    void set_ui(COfferingGod _god)
    {
        bool istrue = _god.callWarlordIsEffect;
        reputation_1.text = _god.god[0].reputation.ToString();
        reputation_2.text = _god.god[1].reputation.ToString();
        reputation_3.text = _god.god[2].reputation.ToString();
    }
    public void SetofferingGod(int offeringGodUsedCount, int offeringGodCooldownLeaveTime, int offeringGodLastUsedType)
    {
        resetmoney();
        SetCurGod(offeringGodUsedCount);
        SetGodLastUsedType(offeringGodLastUsedType);
        SetGodCooldownLeaveTime(offeringGodCooldownLeaveTime);
    }
    /// <summary>
    /// A positive time locks all three burners, hides their cost texts and shows the countdown.
    /// Zero or less unlocks them and hides the timer labels; TimeCallBack calls this with 0 when it
    /// runs out.
    /// </summary>
    void SetGodCooldownLeaveTime(int _time)
    {
        if (_time > 0)
        {
            time.enabled = true;
            timedes.enabled = true;
            UISystemManager.uiManager.set_enable(_burner0, false, true);
            UISystemManager.uiManager.set_enable(_burner1, false, true);
            UISystemManager.uiManager.set_enable(_burner2, false, true);
            
            set_burner_enable(_burner0, false);
            set_burner_enable(_burner1, false);
            set_burner_enable(_burner2, false);

            StartCoroutine(TimeCallBack(_time));
        }
        else
        {
            time.enabled = false;
            timedes.enabled = false;
            UISystemManager.uiManager.set_enable(_burner0, true, true);
            UISystemManager.uiManager.set_enable(_burner1, true, true);
            UISystemManager.uiManager.set_enable(_burner2, true, true);

            set_burner_enable(_burner0, true);
            set_burner_enable(_burner1, true);
            set_burner_enable(_burner2, true);
        }
    }
    void set_burner_enable(Transform tran, bool type)
    {
        // The cost, cost icon and label are siblings of the burner, so they are looked up from its
        // parent.
        tran = tran.parent;
        (tran.FindChild("cost").GetComponent<UILabel>()).enabled = type;
        (tran.FindChild("cost_icon").GetComponent<UISprite>()).enabled = type;
        (tran.FindChild("Label").GetComponent<UILabel>()).enabled = type;
    }
    /// <summary>
    /// Only toggles the warlord timer block. TimeCallBackWu calls it with 0 at the end, which hides
    /// the block.
    /// </summary>
    void SetWuCooldownLeaveTime(int _time)
    {
        if (_time > 0)
        {
            set_timeui(true);
            
        }
        else
        {
            set_timeui(false);

        }
    }
    void set_timeui(bool type)
    {
        UISystemManager.uiManager.set_enable(time_ui,type, false);
    }
    void SetGodLastUsedType(int _type)
    {
        // Types 1 to 3 map to burner0 to burner2. Each type sets a frame prefix, the glow sprite
        // under that burner's parent, and the timer label positions beside it. Any other type
        // returns before the frame list is built or the animation starts.
        string name = string.Empty;
        switch (_type)
        {
            case 1:
                name = "effect_2_";
                godeffect = _burner0.parent.FindChild("godeffect").GetComponent<UISprite>();
                timedes.transform.localPosition = new Vector3(-351, -263, -1);
                time.transform.localPosition = new Vector3(-240, -278.5f, -1);
                break;
            case 2:
                name = "effect_3_";
                godeffect = _burner1.parent.FindChild("godeffect").GetComponent<UISprite>();
                timedes.transform.localPosition = new Vector3(-33, -263, -1);
                time.transform.localPosition = new Vector3(75, -278.5f, -1);
                break;
            case 3:
                name = "effect_4_";
                godeffect = _burner2.parent.FindChild("godeffect").GetComponent<UISprite>();
                timedes.transform.localPosition = new Vector3(290, -263, -1);
                time.transform.localPosition = new Vector3(396, -278.5f, -1);
                break;
            default: return;
        }
        // Builds four frame names from the prefix; for example, type 2 gives effect_3_0 through
        // effect_3_3.
        int coun = 0;
        GodEffect = new string[4];
        for (int i = 0; i < 4; i++)
        {
            GodEffect[coun] = name + i.ToString();
            coun++;
        }
        StartCoroutine(SetGodEffect(0));
    }

    
    void SetMaxGod(int offeringGodUseMaxCount)
    {
        // The null checks log and return, so a missing label reference does not stop the other
        // setters.
        if (Maxgod == null) { Debug.LogError("MaxGod is null"); return; }
        // The max label carries its own slash so it reads as a fraction after the current count,
        // for example 2 and /5.
        Maxgod.text = "/" + offeringGodUseMaxCount.ToString();
    }

    void SetCurGod(int offeringGodUsedCount)
    {
        if (Curgod == null) { Debug.LogError("Curgod is null"); return; }
        Curgod.text = offeringGodUsedCount.ToString();
    }
    void SetMaxwu(int callWarlordUseMaxCount)
    {
        if (Maxwu == null) { Debug.LogError("Maxwu is null"); return; }
        Maxwu.text = "/" + callWarlordUseMaxCount.ToString();
    }
    void SetCurwu(int callWarlordUsedCount)
    {
        if (Curwu == null) { Debug.LogError("Curwu is null"); return; }
        Curwu.text = callWarlordUsedCount.ToString();
    }
    /// <summary>
    /// 武神祭祀
    /// </summary>
    public void SetWuEffect(bool isTrue, int curCount, int _time, string _wutitle, string _wudes)
    {
        resetmoney();
        // An active summon turns off the God button's collider so it can't be clicked again. It
        // shows the effect and title, raises the background from 142 to 200 high, hides the name,
        // and starts both the frame animation and the countdown.
        if(isTrue)
        {
            GOD.transform.GetComponent<BoxCollider>().enabled = false;
            GOD.spriteName = "god0";
            wueffect.enabled = true;
            wutitle.enabled = true;
            set_timeui(true);
            int coun = 0;
            // Seven frames, effect_1_0 through effect_1_6.
            WuEfect = new string[7];
            call_bg.transform.localScale = new Vector3(240, 200, 1);


            call_ui.FindChild("call_name").GetComponent<UILabel>().enabled = false;
            call_ui.FindChild("name_bg").GetComponent<UISprite>().enabled = false;
            for(int i =0; i < 7; i++)
            {
                WuEfect[coun] = "effect_1_" + i.ToString();
                coun++;
            }
            // The frame coroutine waits 0.2 s before checking callBackTimeWu. TimeCallBackWu,
            // started next, runs to its first yield at once and sets it first.
            StartCoroutine(SetWuEffect(0));
            StartCoroutine(TimeCallBackWu(_time));

        }else
        {
            GOD.transform.GetComponent<BoxCollider>().enabled = true;
            GOD.spriteName = "god1";
            wueffect.enabled = false;
            wutitle.enabled = false;
            call_bg.transform.localScale = new Vector3(240, 142, 1);

            call_ui.FindChild("call_name").GetComponent<UILabel>().enabled = true;
            call_ui.FindChild("name_bg").GetComponent<UISprite>().enabled = true;
            set_timeui(false);
        }
        wutitle.text = _wutitle;
        // A description containing this phrase is shown as is; any other text gets the NGUI green
        // color prefix.
        if (_wudes.Contains("召唤武神"))
        {
            wudes.text = _wudes;
        }
        else
        {
            wudes.text = "[00CC00]" + _wudes;
        }
        SetCurwu(curCount);
    }
    /// <summary>
    /// Overload taking a frame index. Each step shows one frame, wraps from the last back to 0, and
    /// schedules the next 0.2 s later. It stops once callBackTimeWu is 0 or WuEfect is unset.
    /// </summary>
    IEnumerator SetWuEffect(int _count)
    {
        yield return new WaitForSeconds(0.2f);
        if (WuEfect != null&&callBackTimeWu >0)
        {
            wueffect.spriteName = WuEfect[_count];
            if (_count >= WuEfect.Length - 1)
            {
                _count = 0;
            }
            else { _count++; }

            StartCoroutine(SetWuEffect(_count));
        }
    }

    /// <summary>
    /// Same loop for the burner glow at 0.3 s per frame; it also turns the glow sprite on if it is
    /// hidden.
    /// </summary>
    IEnumerator SetGodEffect(int _count)
    {
        yield return new WaitForSeconds(0.3f);
        if (callBackTime > 0 && GodEffect != null)
        {
            godeffect.spriteName = GodEffect[_count];
            if(godeffect.enabled == false)
            {
                godeffect.enabled = true;
            }
            if (_count >= GodEffect.Length - 1)
            {
                _count = 0;
            }
            else { _count++; }

            StartCoroutine(SetGodEffect(_count));
        }
    }
    /// <summary>
    /// Counts down whole seconds by starting a fresh copy of itself each second. It shows
    /// minutes:seconds of the value before the decrement, so 125 shows 2:5 and the next tick shows
    /// 124. At zero it clears callBackTime, which stops SetGodEffect, and unlocks the burners.
    /// </summary>
    IEnumerator TimeCallBack(float _time)
    {
        callBackTime = (int)_time;
        yield return new WaitForSeconds(1);
        time.text = ((int)_time / 60).ToString() + ":" + (_time % 60).ToString();
        _time--;
        if (_time > 0)
        {
            StartCoroutine(TimeCallBack(_time));
        }
        else
        {
            callBackTime = 0;
            SetGodCooldownLeaveTime((int)_time);
        }

    }

    /// <summary>
    /// Works like TimeCallBack but formats callBackTimeWu as hours:minutes:seconds; for example,
    /// 3725 shows 1:2:5. At the end it zeroes callBackTimeWu, which stops the warlord animation,
    /// and hides time_ui.
    /// </summary>
    IEnumerator TimeCallBackWu(float _time)
    {
        callBackTimeWu = (int)_time;
        yield return new WaitForSeconds(1);

        wutime.text = "[00CC00]" + (callBackTimeWu / 60 / 60).ToString() + ":" + (callBackTimeWu % 3600 / 60).ToString() + ":" + (callBackTimeWu % 60).ToString();
        
        _time--;
        if (_time > 0)
        {
            StartCoroutine(TimeCallBackWu(_time));
        }
        else
        {
            callBackTimeWu = 0;
            SetWuCooldownLeaveTime((int)_time);
        }

    }
}
