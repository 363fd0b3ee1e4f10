/*
 * Shows the legion money-tree panel: participants' heads and names in fixed slots, the join count
 * against its maximum, a cooldown countdown and a short sprite animation. SetWaveMoney fills it
 * from a CWaveMoney snapshot and notes whether the current player is among the participants. When
 * the cooldown ends, through the countdown or an outside SetTime call, the slots are hidden and
 * that flag is cleared. GetCoolLeaveTime and GetParticipateWaveMoney expose the remaining seconds
 * and the flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WaveMoney : MonoBehaviour {

    [SerializeField]
    private List<Transform> list;
    [SerializeField]
    private UISprite effect;
    [SerializeField]
    private UILabel cur;
    [SerializeField]
    private UILabel max;
    [SerializeField]
    private UILabel time;
    [SerializeField]
    private Transform coolTime;

    Transform onself;
    int number;
    /// <summary>
    /// Remaining cooldown seconds; SetTimeIE decrements it every second and SetTime sets it to
    /// zero.
    /// </summary>
    int _time;
    /// <summary>
    /// Set true in SetListInfo when the player's role id appears there; it is cleared only when the
    /// cooldown ends or through SetTime.
    /// </summary>
    bool isParticipateWaveMoney;

	void Start () 
    {
        onself = transform;
	}
    public void SetWaveMoney(CWaveMoney wave,bool _iseffect)
    {
        SetListInfo(wave.info);
        SetCurCount(wave.joinMoneyTreeCount);
        SetMaxCount(wave.joinMoneyTreeMaxCount);

        _time = wave.cooldownLeaveTime;
        if (_time > 0)
        {
            SetCoolTimeButton(true);
            StartCoroutine(SetTimeIE(_time));
        }
        else
        {
            SetCoolTimeButton(false);
        }
        if (_iseffect)
        {
            number = 0;
            StartCoroutine(SetEffect(0));
        }
    }

    public int GetCoolLeaveTime()
    {
        return _time;
    }

    public bool GetParticipateWaveMoney()
    {
        return isParticipateWaveMoney;
    }

    void SetCurCount(int _cur)
    {
        cur.text = _cur.ToString();
    }
    void SetMaxCount(int _max)
    {
        max.text = "/"+_max.ToString();
    }

    public void SetTime()
    {
        _time = 0;
        reset_list();
        isParticipateWaveMoney = false;
    }
    void SetListInfo(List<WaveMoneyHeroInfo> _list)
    {
        int curuserroleid = _System.gamedate.GetMainDate().userRoleId;
        int count = _list.Count;
        for(int i = 0; i < count;i++)
        {
            // Participants beyond the slot count are dropped, and the player's id is not checked
            // among them.
            if (i >= list.Count) { return; }
            Transform trans = list[i];
            UILabel mname = trans.FindChild("name").GetComponent<UILabel>();
            UISprite head = trans.FindChild("head").GetComponent<UISprite>();
                mname.enabled = true;
                head.enabled = true;
            mname.text = "[C4730A]" + _list[i].userRoleName;
            head.spriteName = _System.pubElemt.GetHeadName(System.Convert.ToInt32(_list[i].avataId));
            if(curuserroleid == _list[i].userRoleId)
                isParticipateWaveMoney = true;
        }
        
    }
    void reset_list()
    {
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            Transform trans = list[i];
            UILabel mname = trans.FindChild("name").GetComponent<UILabel>();
            UISprite head = trans.FindChild("head").GetComponent<UISprite>();
            mname.enabled = false;
            head.enabled = false;
        }
    }

    /// <summary>
    /// Ignores its argument and works on the _time field, so zeroing by SetTime ends the loop at
    /// the next tick. For example, 3725 shows 1:2:5. When the count reaches zero it hides the
    /// button and slots and clears the flag.
    /// </summary>
    IEnumerator SetTimeIE(int _coolTime)
    {
        yield return new WaitForSeconds(1f);
        time.text = (_time / 3600).ToString() + ":" + (_time % 3600 / 60).ToString() + ":" + (_time % 60).ToString();
        _time--;
        if (_time > 0)
        {
            StartCoroutine(SetTimeIE(_time));
        }
        else
        {
            time.text = string.Empty;
            SetCoolTimeButton(false);
            reset_list();
            isParticipateWaveMoney = false;
            yield break;
        }
    }

    void SetCoolTimeButton(bool isShow)
    {
        UISystemManager.uiManager.set_enable(coolTime, isShow, false);
    }
    /// <summary>
    /// Shows frames effect0 to effect5, 0.1 s each. number counts wraps back to effect0, and the
    /// animation stops on the tick after the second wrap; SetWaveMoney resets number before
    /// starting.
    /// </summary>
    IEnumerator SetEffect(int _count)
    {
        yield return new WaitForSeconds(0.1f);
        if (number < 2)
        {
            if (_count <= 5)
                effect.spriteName = "effect" + _count.ToString();
            else
            {
                _count = 0;
                number++;
                effect.spriteName = "effect" + 0.ToString();
            }
            _count++;
            StartCoroutine(SetEffect(_count));
        }

    }
}
