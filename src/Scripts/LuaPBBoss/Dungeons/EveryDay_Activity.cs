/*
 * Builds the daily activity list. Set_Date parses "activitiesList" into CActivity records keyed by
 * position, stores them on uiManager.activity.everyday_list, and then calls Set_Info. Set_Info
 * reads the records back and fills one row per activity. The first row is the `copy` template
 * itself and later rows are clones placed under the same parent. The UIGrid then repositions the
 * rows, and each one is renamed to its activity id, the name Activity_Click switches on.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class EveryDay_Activity : MonoBehaviour {
    
    public Transform activity_list;
    public Transform copy;
    /// <summary>
    /// These are the names of the child objects looked up inside each row.
    /// </summary>
    private string _condition = "condition";
    private string _name = "name";
    private string _time = "time";
    private string _rward = "rward";
    private string _action = "action";

    void Start()
    {
    }

    void Update()
    {
    }

    public void Set_Date(ISFSObject result)
    {
        ISFSArray array = result.GetSFSArray("activitiesList");
        int _Length = array.Count;
        // Keys run from 0 to n-1 in array order, which Set_Info relies on when it indexes
        // activity[i].
        Dictionary<int, CActivity> activ_list = new Dictionary<int, CActivity>();
        for (int i = 0; i < _Length; i++)
        {
            ISFSObject box = array.GetSFSObject(i);
            CActivity activity = new CActivity();
            activity.start_Time = box.GetUtfString("startTime");
            activity.id = box.GetInt("id");
            activity.name = box.GetUtfString("name");
            activity.start = box.GetBool("start");
            activity.require = box.GetUtfString("require");
            activity.rewards = box.GetUtfStringArray("rewards");
            activity.dailyAlert = box.GetBool("dailyAlert");
            activ_list.Add(i, activity);
        }
        UISystemManager.uiManager.activity.everyday_list = activ_list;
        Set_Info();
    }

    public void Set_Info()
    {
        // Set_Info can also be called on its own; it draws on the stored list rather than on a
        // server result.
        Dictionary<int, CActivity> activity = UISystemManager.uiManager.activity.everyday_list;
        int pc = activity.Count;
        int[] act_id = new int[pc];
        for (int i = 0 ; i < pc ; i++)
        {
            CActivity A = activity[i];
            // Row 0 fills the template in place; for example, three activities give the template
            // plus two clones.
            Transform tra = copy;
            if (i > 0)
            {
                GameObject go = Instantiate(copy.gameObject) as GameObject;
                Transform new_activity = go.transform;
                new_activity.parent = copy.parent;
                // Clones take the template's local position and scale, and the grid lays them out
                // afterwards.
                new_activity.localPosition = copy.localPosition;
                new_activity.localScale = copy.localScale;
                tra = new_activity;
            }

            UILabel con = tra.FindChild(_condition).GetComponent<UILabel>();
            UILabel name = tra.FindChild(_name).GetComponent<UILabel>();
            UILabel time = tra.FindChild(_time).GetComponent<UILabel>();
            UILabel action = tra.FindChild(_action).GetComponent<UILabel>();
            UISprite logo = tra.FindChild("icon").GetComponent<UISprite>();
            UITexture sc = tra.FindChild("warmming").GetComponent<UITexture>();
            
            if (A.dailyAlert)
            {
                sc.enabled = true;
            }
            else
            {
                sc.enabled = false;
            }

            con.text = A.require;
            name.text = A.name;
            time.text = A.start_Time;
            act_id[i] = A.id;
            logo.spriteName = activity_icon(A.id);
            // These are the two strings case_type maps: a not-yet-started activity gives 2 (show a
            // tip) and a started one gives 1 (send a request).
            if (!A.start)
                action.text = "点击查看";
            else
                action.text = "马上开始";

            {
                Transform rwards = tra.FindChild(_rward);
                // The reward strip starts at x=190 and moves 20 to the left for each icon shown;
                // three rewards give 130, and four or more give 110.
                Vector3 start_pos = new Vector3(190f, 0, 0);
                int j = 0;
                for (; j < activity[i].rewards.Length; j++)
                {
                    // At most four reward icons are shown, so j ends at 4 or lower.
                    if (j < 4)
                    {
                        UISprite items = rwards.GetChild(j).GetComponent<UISprite>();
                        items.spriteName = icon_name(activity[i].rewards[j]);
                        items.enabled = true;
                        start_pos.x -= 20f;
                    }
                    else
                    {
                        break;
                    }
                }
                rwards.transform.localPosition = start_pos;
                // Hides the unused slots among the four, which needs the reward container to have
                // at least four children.
                for (; j < 4; j++)
                {
                    UISprite items = rwards.GetChild(j).GetComponent<UISprite>();
                    items.enabled = false;
                }
            }
        }
        activity_list.GetComponent<UIGrid>().Reposition();
        // Child i gets row i's id, which assumes activity_list's children are exactly these rows
        // in the order they were created.
        for (int i = 0 ; i < pc ; i++)
        {
            activity_list.GetChild(i).name = act_id[i].ToString();
        }
    }

    /// <summary>
    /// A reward name not listed here gives an empty sprite name.
    /// </summary>
    private string icon_name(string reward)
    {
        string icon = string.Empty;
        switch (reward)
        {
            case "gold" :
                icon = "icon_gold";
                break;
            case "jianghun" :
                icon = "icon_jianghun";
                break;
            case "reputation" :
                icon = "icon_reputation";
                break;
            case "assets" :
                icon = "icon_assets";
                break;
            case "chests" :
                icon = "icon_chests";
                break;
            case "experience":
                icon = "icon_exp";
                break;
            case "ration" :
                icon = "icon_ration";
                break;
        }
        return icon;
    }

    /// <summary>
    /// The ids are grouped the same way as the cases in Activity_Click; any other id gives an empty
    /// sprite name.
    /// </summary>
    private string activity_icon(int id)
    {
        string icon = string.Empty;
        switch (id)
        {
            case 1:
			case 4:
			case 6:
                icon = "FeastArmy_on";
                break;
            case 2:
			case 8:
                icon = "world_boss_on";
                break;
            case 3:
                icon = "earm_money_on";
                break;
            case 5:
                icon = "pvp_item_on";
                break;
            case 7:
                icon = "legion_war_on";
                break;
            case 9:
                icon = "legion_boss_on";
                break;
            case 16:
                icon = "qxzl_on";
                break;
        }
        return icon;
    }
}
