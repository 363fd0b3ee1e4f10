/*
 * Builds the daily task panel from the server result. It shows the player's activity points, fills
 * an activity-milestone track and caches each milestone's reward text, id and claimable flag, then
 * lists the tasks. The first task fills the "task0" template and each further task is a clone of
 * it. Set_windows shows milestone hyd_id's reward text for two seconds and sends
 * "Task.getDailyTaskActiveReward" if that milestone is claimable. Get_hydReward then marks it
 * claimed and shows the reward tips after a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class DayTaskManager : MonoBehaviour 
{
    private Transform task;
    [SerializeField]
    private UILabel huoyuedu;
    [SerializeField]
    private Transform hyd;
    private UIGrid uig;
    /// <summary>
    /// The player's activity points from the last Set_task.
    /// </summary>
    private int _huoyuedu;
    /// <summary>
    /// Per-milestone arrays, each sized by Set_task to the milestone count and indexed by hyd_id.
    /// </summary>
    private int[] need_hyd;
    public int[] hyd_ids;
    [SerializeField]
    private Transform windows;
    [SerializeField]
    private UILabel reward_tx;
    private string[] hyd_rewards;
    private bool[] can_get;
    /// <summary>
    /// Stays -1 until set; Set_windows and Get_hydReward index the arrays with it, so it must be a
    /// valid milestone index before either runs.
    /// </summary>
    public int hyd_id = -1;
    /// <summary>
    /// One indicator per milestone, enabled when its reward can be claimed; it needs at least as
    /// many entries as there are milestones.
    /// </summary>
    public UITexture[] warmmings;
	void Awake () 
    {
        // "task0" under "list" is the template that Set_task fills and clones; the list's UIGrid
        // lays the rows out.
        Transform _t = transform.FindChild("list");
        task = _t.FindChild("task0");
        uig = _t.GetComponent<UIGrid>();
	}

    public void Set_task(ISFSObject result)
    {
        _huoyuedu = result.GetInt("myDailyTaskActiveNum");
        huoyuedu.text = _huoyuedu.ToString();
        ISFSArray _hyd = result.GetSFSArray("dailyActiveList");
        int _hyd_count = _hyd.Count;
        need_hyd = new int[_hyd_count];
        hyd_rewards = new string[_hyd_count];
        need_hyd = new int[_hyd_count];
        hyd_ids = new int[_hyd_count];
        can_get = new bool[_hyd_count];
       
        for (int i = 0; i < _hyd_count; ++i)
        {
            ISFSObject _object = _hyd.GetSFSObject(i);
            int _next = i + 1;
            int _need = _object.GetInt("requireActiveNum");
            hyd_ids[i] = _object.GetInt("id");
            need_hyd[i] = _need;
            // Milestone children are numbered from 1: index 0 uses "num1", "reward1", "get1" and
            // "line1".
            hyd.FindChild("num" + _next).GetComponent<UILabel>().text = "[00CC00]" + _need;
            UISprite _icon = hyd.FindChild("reward" + _next).GetComponent<UISprite>();
            UISprite _get = hyd.FindChild("get" + _next).GetComponent<UISprite>();
            UISprite _speed = hyd.FindChild("line"+ _next).GetComponent<UISprite>();
            int _last_active = 0;
            if (i > 0)
            {
                _last_active = need_hyd[i - 1];
            }
            else
            {
                _last_active = 0;
            }
            // Each line segment shows progress from the previous threshold to this one. Example:
            // previous 20, this 50, points 35: _Poor is 15 and the x scale is multiplied by 15/30
            // = 0.5. Points at or below the previous threshold hide the segment, and points above
            // this threshold keep the full scale.
            if(_last_active>_huoyuedu)
            {
                _speed.enabled = false;
            }
            else
            {
             // _Poor is a float, so the ratio below is not cut to zero by integer division.
             float _Poor =  _huoyuedu - _last_active;        
             if(_Poor>0)
             {
                 if(_huoyuedu>need_hyd[i])
                 {              
                     _speed.enabled = true;
                     Vector3 _form = _speed.transform.localScale;
                     _speed.transform.localScale = new Vector3(_form.x, _form.y, _form.z);
                 }
                 else
                 {
                     float _f = _Poor / (need_hyd[i] - _last_active);
                     Debug.Log(_Poor+"___"+(need_hyd[i] - _last_active));
                     _speed.enabled = true;
                     Vector3 _form = _speed.transform.localScale;
                     _speed.transform.localScale = new Vector3(_form.x*_f, _form.y, _form.z);
                 }
             }
             else
             {
                 _speed.enabled = false;
             }
            }

            int _status = _object.GetInt("state");
            // State 0 hides the icon and the mark. State 1 shows the icon and the warning and
            // allows claiming. State 2 shows the claimed mark.
            switch (_status)
            {
                case 0:
                    _get.enabled = false;
                    _icon.enabled = false;
                    can_get[i] = false;
                    break;
                case 1:
                    _get.enabled = false;
                    _icon.enabled = true;
                    can_get[i] = true;
                    warmmings[i].enabled = true;
                    break;
                case 2:
                    _get.enabled = true;
                    _icon.enabled = true;
                    can_get[i] = false;
                    break;
            }
            ISFSArray _reward = _object.GetSFSArray("reward");
            int _sp_count = _reward.Count;
            string _re = string.Empty;
            // Rewards become "name x count" lines joined by newlines with none after the last; two
            // rewards give "Ax1\nBx2".
            for(int j = 0 ;j<_sp_count;++j)
            {
                ISFSObject _sp_re = _reward.GetSFSObject(j);
                _re += _sp_re.GetUtfString("toolName") + "x" + _sp_re.GetInt("toolCount");
                if(_sp_count-1>j)
                {
                     _re+= "\n";
                }
            }
            hyd_rewards[i] = _re;
        }

       
        // Task 0 reuses the template row. Tasks from index 1 are clones under the same parent,
        // named "task1", "task2" and so on, and given the template's position and scale before the
        // grid repositions them.
        ISFSArray _list = result.GetSFSArray("list");
        int _task_count = _list.Count;
        if(_task_count>0)
        {
            ISFSObject _object = _list.GetSFSObject(0);
            set_info(task, _object);
        }
        if(_task_count>1)
        {
           for(int i = 1;i<_task_count;++i)
           {
               ISFSObject _object = _list.GetSFSObject(i);
               GameObject _new_task = Instantiate(task.gameObject) as GameObject;
               _new_task.transform.parent = task.parent;
               _new_task.transform.name = "task" + i;
               _new_task.transform.localPosition = task.localPosition;
               _new_task.transform.localScale = task.localScale;
               set_info(_new_task.transform, _object);
           }
        }

    }

    /// <summary>
    /// Only the first finish condition is read. A completed task shows its count in green and the
    /// "done" sprite. Rewards are appended as key followed by value, separated by two spaces.
    /// </summary>
    private void set_info(Transform _tran,ISFSObject _task)
    {
        // Runs for every row after the clone is parented, so the grid includes the new row.
        uig.Reposition();
        string _name = _task.GetUtfString("taskName");
        _tran.FindChild("task").GetComponent<UILabel>().text = _name;
        UISprite _get = _tran.FindChild("done").GetComponent<UISprite>();
        ISFSObject _sp_object = _task.GetSFSArray("finishCondition").GetSFSObject(0);
        int _now = _sp_object.GetInt("finishedCount");
        int _wait = _sp_object.GetInt("requireCount");
        UILabel _c1 = _tran.FindChild("target").GetComponent<UILabel>();
        UILabel _c2 = _tran.FindChild("reward").GetComponent<UILabel>();
        UILabel _c3 = _tran.FindChild("hyd").GetComponent<UILabel>();
        int _hyd = _task.GetInt("rewardActiveNum");
        _c3.text = "活跃度" + _hyd;
        _c2.text = string.Empty;
        if(_now<_wait)
        {
            _c1.text = _now + "/" + _wait;
             _get.enabled = false;
        }
        else
        {
            _get.enabled = true;
            _c1.text = "[00CC00]" + _now + "/" + _wait;           
        }
        ISFSArray _reward = _task.GetSFSArray("finishReward");
        int _count = _reward.Count;
        if(_count<1)
        {
            return;
        }
        for(int i = 0;i<_count;++i)
        {
            ISFSObject _re = _reward.GetSFSObject(i);
            if(i>0)
            {
                _c2.text += "  ";
            }
            string _key = _re.GetUtfString("key");
            int _va = _re.GetInt("value");
            _c2.text += _key+_va;
        }

    }

    private void Click_task()
    {
        _System.netWorld.SendQuestionScenceInfo("Task.getTaskList", true);
    }
    /// <summary>
    /// 输出下面的提示框
    /// </summary>
    private void Set_windows()
    {
        reward_tx.text = hyd_rewards[hyd_id];
        UISystemManager.uiManager.set_enable(windows, true, false);
        base.StopCoroutine("windows_go");
        base.StartCoroutine("windows_go");
        if(can_get[hyd_id])
        {
            SFSObject _sen = new SFSObject();
            _sen.PutInt("rewardId",hyd_ids[hyd_id]);
            _System.netWorld.Sendqestion("Task.getDailyTaskActiveReward",_sen, false);
        }
    }

    /// <summary>
    /// 下面等框去掉的倒计时
    /// </summary>
    /// <returns></returns>
    IEnumerator windows_go()
    {
        yield return new WaitForSeconds(2);
        UISystemManager.uiManager.set_enable(windows, false, false);
    }
    /// <summary>
    /// 服务器返回领取奖励数据后操作
    /// </summary>
    /// <param name="result"></param>
    public void Get_hydReward(ISFSObject result)
    {
        // Reuses hyd_id from the request, so it must still name the claimed milestone when the
        // reply arrives.
        UISprite _state = hyd.FindChild("get" + (hyd_id+1)).GetComponent<UISprite>();
        _state.enabled = true;
        can_get[hyd_id] = false;
        ISFSArray _rewards = result.GetSFSArray("rewardToolTips");
        StartCoroutine(warm_reward(_rewards));
    }
    /// <summary>
    /// After one second, shows each reward tip as a warning unless cont matches it.
    /// </summary>
    IEnumerator warm_reward(ISFSArray rewards)
    {
        yield return new WaitForSeconds(1);
        int count = rewards.Count;
        for(int i = 0;i<count;++i)
        {
            string _tx =  rewards.GetUtfString(i);
            if(!cont(_tx))
            {
              UISystemManager.uiManager.Load_Tx_Warming(_tx,1);
            }
        }
    }

    /// <summary>
    /// Returns true when the text contains any of the four listed words, so those tips are skipped.
    /// </summary>
    bool cont(string s)
    {
        if(s.Contains("银两"))
        {
            return true;
        }
        if(s.Contains("元宝"))
        {
            return true;
        }
        if(s.Contains("将魂"))
        {
            return true;
        }
        if(s.Contains("声望"))
        {
            return true;
        }
        return false;
    }
}
