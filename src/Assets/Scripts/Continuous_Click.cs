/*
 * Routes a click on a login-reward UI element by the clicked object's name. "close" destroys the
 * parent panel and turns screen clicks back on. "btn_get" and any other name store a transform in
 * the owning panel's click_transfrom and send "User.getKeepLoginReward" with a day number, so the
 * panel's Set_geted can later update that transform.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using System;
public class Continuous_Click : MonoBehaviour
{

    private static Dictionary<string, int> rn = new Dictionary<string, int>()
    {
      { "day1" ,-8}, {"day2",160 }, {"day3",326 }, {"day4",492 }, {"day5",658 }, {"day6",824 }, {"day7",990 }            
    };

    public Continuous_Click(){}
    void OnClick()
    {
      string _name = transform.name;
        switch (_name)
        {
            case "close":
                Destroy(transform.parent.gameObject);
                UIManager.isClickScreen = true;
                return;
            case "btn_get":
                Continuous_log_sp _box = transform.parent.parent.parent.GetComponent<Continuous_log_sp>();
                _box.click_transfrom = transform.parent;
                // The day number comes from the parent's name (for example "3"), so a non-numeric
                // name makes Convert.ToInt32 throw before any request is sent.
                string _number = transform.parent.name;
                int _days = Convert.ToInt32(_number);
                SFSObject _sndPackage = new SFSObject();
                _sndPackage.PutInt("day", _days);
                _System.netWorld.Sendqestion("User.getKeepLoginReward", _sndPackage, false);
                break;
            default:
                // Here the clicked object itself is the day item, and its own name is the day
                // number.
                Continuous_log_in _log = transform.parent.parent.GetComponent<Continuous_log_in>();
                _log.click_transfrom = transform;
                int _dayNums = Convert.ToInt32(_name);
                SFSObject _snPackage = new SFSObject();
                _snPackage.PutInt("day", _dayNums);
                _System.netWorld.Sendqestion("User.getKeepLoginReward", _snPackage, false);
                break;
        }

    }
}
