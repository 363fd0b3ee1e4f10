/*
 * Fills a login reward panel from the server's "keepLogin" object. Each day's status picks its
 * icon suffix, background and collider, its rewards go into up to three slots, and a pointer is
 * moved over the current day. Days already claimed are counted in get_days. After a claim request,
 * Set_geted marks the item in click_transfrom as claimed. Once the claimed count reaches the
 * current day, it destroys the panel and restores screen clicks. Awake blocks screen clicks while
 * the panel exists.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
public class Continuous_log_in : MonoBehaviour
{
    //  子节点名称
    private string _bg = "bg";
    private string _day = "day";
    private string _get = "get";
    private string _icon = "icon";

    private string _reward0 = "reward0";
    private string _reward1 = "reward1";
    private string _reward2 = "reward2";

    private string _reward_icon1 = "reward_icon0";
    private string _reward_icon2 = "reward_icon1";

    public Transform[] log_items;
    public Transform log_list;
    public Transform _point;
    /// <summary>
    /// get_days counts claimed days. today is the server's 1-based current day; it places the
    /// pointer and is the claim count that closes the panel.
    /// </summary>
    private int get_days=0,today=1;

    /// <summary>
    /// Set by Continuous_Click before it sends the claim request; Set_geted reads it, so it must be
    /// set first.
    /// </summary>
    public Transform click_transfrom;
    private static Dictionary<string, int> ro = new Dictionary<string, int>()
    {
        {"icon_gold",1 }, {"icon_assets",2 }, {"icon_reputation",3 }, {"icon_jianghun",4 }
    };
    void Awake()
    {
        UIManager.isClickScreen = false;
    }
    /// <summary>
    /// 设置登陆奖励的值信息
    /// </summary>
    /// <param name="_result">传入的数据</param>
    public void set_value(ISFSObject _result)
    {
        ISFSObject _re = _result.GetSFSObject("keepLogin");
        today = _re.GetInt("currentDay");
        ISFSArray _days = _re.GetSFSArray("days");
        int _dayCount = _days.Count;
        // Day i is drawn on log_items[i], so the server must not send more days than there are
        // items.
        for (int i = 0; i < _dayCount; ++i)
        {
            ISFSObject _day = _days.GetSFSObject(i);
#region 设置选中的相关组件显示与否
            int _status = _day.GetInt("status");
            Transform _t = log_items[i];
            UISlicedSprite _bgComp = _t.FindChild(_bg).GetComponent<UISlicedSprite>();
            UISprite _icoComp = _t.FindChild(_icon).GetComponent<UISprite>();
            UISprite _getComp = _t.FindChild(_get).GetComponent<UISprite>();
            BoxCollider _box = _t.GetComponent<BoxCollider>();
            string _end = string.Empty;
            // Status 1 enables the item's collider so it can be clicked; status 2 counts the day
            // as claimed and shows the "get" mark. Any other status leaves the suffix empty.
            // Example: i = 2 with status 1 gives icon "icon_day3_2".
            switch (_status)
            {
                case 0:
                    _end = "_1";
                    break;
                case 1:
                    _end = "_2";
                    _box.enabled = true;
                    _bgComp.spriteName = "btn_choose1";
                    break;
                case 2:
                    _end = "_0";
                    get_days += 1;
                    _getComp.enabled = true;
                    _bgComp.spriteName = "btn_choose0";
                    break;
            }
            _icoComp.spriteName = "icon_day" + (i + 1).ToString() + _end;
#endregion
#region 获取该天的奖励信息
            ISFSObject _reward = _day.GetSFSObject("reward");
            set_reward(_t,_reward);
#endregion
        }
        Vector3 _Position = _point.localPosition;
        // The pointer sits 10 units left of the current day's x within the list; an item at 160 in
        // a list at 0 puts it at 150. today must lie in 1..log_items.Length.
        _Position.x = -10 + log_items[today - 1].localPosition.x + log_list.localPosition.x;
        _point.localPosition = _Position;
        TweenPosition _tweenPosition = _point.GetComponent<TweenPosition>();
        // From and to share the same x, so the tween cannot shift the pointer sideways and only
        // its other axes can animate.
        _tweenPosition.from.x = _Position.x;
        _tweenPosition.to.x = _Position.x;
    }

    /// <summary>
    /// 设置奖励的图片
    /// </summary>
    /// <param name="tran">传入该天奖励的父亲节点</param>
    /// <param name="reward">传入的奖励对象</param>
    private void set_reward(Transform tran,ISFSObject reward)
    {
        string[] _index = reward.GetUtfStringArray("goodsindex");
        int[] _counts = reward.GetIntArray("goodscount");
        UISprite _re1 = tran.FindChild(_reward_icon1).GetComponent<UISprite>();
        UISprite _re2 = tran.FindChild(_reward_icon2).GetComponent<UISprite>();
        UILabel _lab1 = tran.FindChild(_reward0).GetComponent<UILabel>();
        UILabel _lab2 = tran.FindChild(_reward1).GetComponent<UILabel>();
        UILabel _lab3 = tran.FindChild(_reward2).GetComponent<UILabel>();
        int _count = _index.Length;
        for (int k = 0; k < _count; ++k)
        {
            string _index_k = _index[k];
            int _number = _counts[k];
            bool _islocal = false;
            switch (_index_k)
            {
                case "gold":
                    _index_k = "icon_gold"; _islocal = true;
                    break;
                case "assets":
                    _index_k = "icon_assets"; _islocal = true;
                    break;
                case "reputation":
                    _index_k = "icon_reputation"; _islocal = true;
                    break;
                case "jianghun":
                    _index_k = "icon_jianghun"; _islocal = true;
                    break;
                default:
                    Tools _item = _System.dateBase.toolinfo[_index_k];
                    _index_k = _item.name;
                    break;
            }
            // A slot's enabled flag marks it as used, so the reward sprites and labels must start
            // disabled for this to fill them in order.
            if (!_re1.enabled)
            {
                // A non-local entry that reaches an empty icon slot ends the method, so later
                // entries for that day are not shown.
                if (!_islocal)
                {
                    Debug.Log("设置奖励1时获得错误结构跳出");
                    return;
                }
                _re1.spriteName = _index_k;
                _re1.enabled = true;
                _lab1.text = _number.ToString();
                _lab1.enabled = true;
            }
            else if (!_re2.enabled)
            {
                if (!_islocal)
                {
                    Debug.Log("设置奖励2时获得错误结构跳出");
                    return;
                }
                _re2.spriteName = _index_k;
                _re2.enabled = true;
                _lab2.text = _number.ToString();
                _lab2.enabled = true;
            }
            else if (!_lab3.enabled)
            {
                // Example: a tool named "A" with count 2 shows "Ax2".
                _lab3.text = _index_k + "x" + _number.ToString();
                _lab3.enabled = true;
            }
            else
            {
                Debug.Log("设置奖励时超出最大奖励数");
            }
        }
    }
    /// <summary>
    /// 领取成功后调用的设置
    /// </summary>
    public void Set_geted()
    {
        Transform _t = click_transfrom;
        _t.GetComponent<BoxCollider>().enabled = false;
        UISlicedSprite _bgComp = _t.FindChild(_bg).GetComponent<UISlicedSprite>();
        UISprite _icoComp = _t.FindChild(_icon).GetComponent<UISprite>();
        UISprite _getComp = _t.FindChild(_get).GetComponent<UISprite>();
        _bgComp.spriteName = "btn_choose0";
        _icoComp.spriteName = "icon_day" + _t.name + "_0";
        _getComp.enabled = true;
        get_days += 1;
        if(get_days == today)
        {
            UIManager.isClickScreen = true;
            Destroy(transform.gameObject);
        }
    }
}
