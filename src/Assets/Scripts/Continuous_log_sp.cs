/*
 * Fills a login reward panel whose days each have a "btn_get" button, from the server's
 * "keepLogin" object. Status sets each button's collider, background and label, rewards fill up to
 * three icon slots, and a pointer is placed over the current day. Continuous_Click stores the
 * clicked button's day item in click_transfrom before sending the claim. Set_geted then greys that
 * button, and once claimed days reach the current day it destroys the panel and restores screen
 * clicks. Awake blocks screen clicks while it is open.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
public class Continuous_log_sp : MonoBehaviour 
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
    private string _reward_icon3 = "reward_icon2";

    public Transform[] log_items;
    public Transform log_list;
    public Transform _point;
    /// <summary>
    /// get_days counts claimed days; today is the server's 1-based current day.
    /// </summary>
    private int get_days = 0, today = 1;

    /// <summary>
    /// Holds the day item, the parent of the clicked "btn_get", because Set_geted looks up
    /// "btn_get" beneath it.
    /// </summary>
    public Transform click_transfrom;

	void Awake () 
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
        for (int i = 0; i < _dayCount; ++i)
        {
            ISFSObject _day = _days.GetSFSObject(i);
            #region 设置选中的相关组件显示与否
            int _status = _day.GetInt("status");
            // Day i is drawn on log_items[i], so the server must not send more days than there are
            // items.
            Transform _t = log_items[i];
            Transform _ress = _t.FindChild("btn_get");
            UISlicedSprite _bgComp = _ress.FindChild("Background").GetComponent<UISlicedSprite>();
            UILabel _label = _ress.FindChild("Label").GetComponent<UILabel>();
            UISprite _getComp = _t.FindChild(_get).GetComponent<UISprite>();
            BoxCollider _box = _ress.GetComponent<BoxCollider>();
            // Status 0 leaves the prefab's button as it is. 1 makes it clickable with a yellow
            // background. 2 counts the day as claimed, disables the button, greys it and shows the
            // claimed label.
            switch (_status)
            {
                case 0:
                    break;
                case 1:
                    _box.enabled = true;
                    _bgComp.spriteName = "btn_yellow0";
                    break;
                case 2:
                    get_days += 1;
                    _box.enabled = false;
                    _getComp.enabled = true;
                    _label.text = "已 领";
                    _bgComp.spriteName = "btn_grey";
                    break;
            }
#endregion
            #region 获取该天的奖励信息
            ISFSObject _reward = _day.GetSFSObject("reward");
            set_reward(_t, _reward);
            #endregion
        }
        Vector3 _Position = _point.localPosition;
        // The pointer x is the current day's x plus the list's offset, with no extra shift and no
        // tween update.
        _Position.x = log_items[today-1].localPosition.x + log_list.localPosition.x;
        _point.localPosition = _Position;
    }
    /// <summary>
    /// 设置奖励的图片
    /// </summary>
    /// <param name="tran">传入该天奖励的父亲节点</param>
    /// <param name="reward">传入的奖励对象</param>
    private void set_reward(Transform tran, ISFSObject reward)
    {
        string[] _index = reward.GetUtfStringArray("goodsindex");
        int[] _counts = reward.GetIntArray("goodscount");
        UISprite _re1 = tran.FindChild(_reward_icon1).GetComponent<UISprite>();
        UISprite _re2 = tran.FindChild(_reward_icon2).GetComponent<UISprite>();
        UISprite _re3 = tran.FindChild(_reward_icon3).GetComponent<UISprite>();
        UILabel _lab1 = tran.FindChild(_reward0).GetComponent<UILabel>();
        UILabel _lab2 = tran.FindChild(_reward1).GetComponent<UILabel>();
        UILabel _lab3 = tran.FindChild(_reward2).GetComponent<UILabel>();
        int _count = _index.Length;
        Debug.Log(_count);
        for (int k = 0; k < _count; ++k)
        {
            string _index_k = _index[k];
            Debug.Log(_index_k);
            int _number = _counts[k];
            if (!_re1.enabled)
            {
                _re1.spriteName = _index_k;
                _re1.enabled = true;
                _lab1.text = _number.ToString();
                _lab1.enabled = true;
            }
            else if (!_re2.enabled)
            {
                _re2.spriteName = _index_k;
                _re2.enabled = true;
                _lab2.text = _number.ToString();
                _lab2.enabled = true;
                
            }
            else if (!_re3.enabled)
            {
                _re3.spriteName = _index_k;
                _re3.enabled = true;
                _lab3.text = _number.ToString();
                _lab3.enabled = true;
            }
            else
            {
                Debug.Log("设置奖励时超出最大奖励数");
            }
        }
    }
    /// <summary>
    /// 规定领取成功后调用的设置
    /// </summary>
    public void Set_geted()
    {
        Transform _t = click_transfrom;
        Transform _ress = _t.FindChild("btn_get");
        UISlicedSprite _bgComp = _ress.FindChild("Background").GetComponent<UISlicedSprite>();
        UILabel _label = _ress.FindChild("Label").GetComponent<UILabel>();
        UISprite _getComp = _t.FindChild(_get).GetComponent<UISprite>();
        _label.text = "已 领";
        _bgComp.spriteName = "btn_grey";
        _getComp.enabled = true;
        get_days += 1;
        if (get_days == today)
        {
            UIManager.isClickScreen = true;
            Destroy(transform.gameObject);
        }
    }
    /// <summary>
    /// 恢复原来的点击属性
    /// </summary>
    public void set_close()
    {
        UISystemManager.uiManager.set_enable(transform.FindChild("close"), true, true);
    }
}
