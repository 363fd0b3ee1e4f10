/*
 * Handles clicks on task panel controls by the first four letters of the object's name. Task rows
 * select their task through uiManager.taskUI, goon turns the selected task's amt into a server
 * request, and box1 to box4 pick a daily reward index on d_m. The row index comes from SetId,
 * which TaskManager calls when it builds its rows.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class TaskClick : MonoBehaviour
{

    /// <summary>
    /// Row index into the task list; stays -1 until SetId is called.
    /// </summary>
    int id = -1;
    int kong;

    /// <summary>
    /// Daily task panel that receives hyd_id and the Set_windows message for the box buttons; it
    /// must be assigned for box clicks to work.
    /// </summary>
    public DayTaskManager d_m;

    public void SetId(int _id)
    {
        id = _id;
    }
    public int GetId()
    {
        return id;
    }

    public void OnClick()
    {
        // Object names must have at least four characters, or Substring throws; names such as
        // task3 or box2 match on their prefix only.
        string str = transform.name;
        str = str.Substring(0, 4);
        switch (str)
        {
            case "task":
                // Clicking the row that is already selected does nothing, so its details are not
                // rebuilt.
                if (id == UISystemManager.uiManager.taskUI.taskid)
                    return;
                UISystemManager.uiManager.taskUI.SetTaskInfo(id);
                break;
            // amt is the target string of the task currently selected in TaskManager, as set by
            // SetTaskInfo.
            case "goon":
                lets_go(UISystemManager.uiManager.taskUI.amt);
                break;
            // Each box sets hyd_id to its number minus one, hides the matching entry of
            // daytaskUI.warmmings, and asks d_m to run Set_windows by message.
            case "box1":
                d_m.hyd_id = 0;
                UISystemManager.uiManager.daytaskUI.warmmings[0].enabled = false;
                d_m.SendMessage("Set_windows");
                break;
            case "box2":
                UISystemManager.uiManager.daytaskUI.warmmings[1].enabled = false;
                d_m.hyd_id = 1;
                d_m.SendMessage("Set_windows");
                break;
            case "box3":
                UISystemManager.uiManager.daytaskUI.warmmings[2].enabled = false;
                d_m.hyd_id = 2;
                d_m.SendMessage("Set_windows");
                break;
            case "box4":
                UISystemManager.uiManager.daytaskUI.warmmings[3].enabled = false;
                d_m.hyd_id = 3;
                d_m.SendMessage("Set_windows");
                break;
        }
    }
    /// <summary>
    /// Turns a task target string into one server request; several targets share the same request,
    /// and an empty or unknown target sends nothing.
    /// </summary>
    void lets_go(string amt)
    {
        switch (amt)
        {
            case "":
                break;
            case "target_palace_main":
                _System.netWorld.SendQuestionScenceInfo("Palace.getPalacePage", true);
                break;
            case "target_palace_hero":
                _System.netWorld.SendQuestionScenceInfo("Palace.getPalacePage", true);
                break;
            case "target_palace_formation":
                _System.netWorld.SendQuestionScenceInfo("Palace.getPalacePage", true);
                break;
            case "target_dungeons_main":
                _System.netWorld.SendQuestionScenceInfo("Dungeons.getDungeonsPage", true);
                break;
            case "target_blacksmith_main"://锻造
                _System.netWorld.SendQuestionScenceInfo("Blacksmith.getHeroList", true);
                break;
            case "target_blacksmith_castmetal"://锻造
                _System.netWorld.SendQuestionScenceInfo("Blacksmith.getHeroList", true);
                break;
            case "target_blacksmith_compoundjade":
                _System.netWorld.SendQuestionScenceInfo("Blacksmith.getHeroList", true);
                break;
            case "target_blacksmith_mountjade":
                _System.netWorld.SendQuestionScenceInfo("Blacksmith.getHeroList", true);
                break;
            case "target_relay_main":
                _System.netWorld.SendQuestionScenceInfo("Relay.showCaravan", true);
                break;
            case "target_relay_receive":
                _System.netWorld.SendQuestionScenceInfo("Relay.showCaravan", true);
                break;
            case "target_challenge_main":
                _System.netWorld.SendQuestionScenceInfo("Challenge.getChallengeRanking", true);
                break;
            case "target_hero_main":
                _System.netWorld.SendQuestionScenceInfo("Hero.getRecruitHeroList", true);
                break;
            case "taget_hero_lianhun":
                _System.netWorld.SendQuestionScenceInfo("Hero.getRecruitHeroList", true);
                break;
            case "target_hero_heritage":
                _System.netWorld.SendQuestionScenceInfo("Hero.getRecruitHeroList", true);
                break;
            case "target_legion_main":
                _System.netWorld.SendQuestionScenceInfo("Legion.isInLegion", true);
                break;
            case "target_friend_main":
                _System.netWorld.SendQuestionScenceInfo("Friend.getFriendList", true);
                break;
            case "target_xunbao_main":
                _System.netWorld.SendQuestionScenceInfo("XunBao.showXunbao", true);
                break;
            case "target_replay_smart_earn":
                _System.netWorld.SendQuestionScenceInfo("Relay.showCaravan", true);
                break;
            case "target_daily_activity":
                // This is the only target that sends a payload, type 1 through Sendqestion,
                // instead of a request with no data.
                ISFSObject data = new SFSObject();
                data.PutInt("type", 1);
                _System.netWorld.Sendqestion("Activities.getActivitiesList", data, true);
                break;
            case "target_lucky_tree":
                // Both friend ids are reset to 0 before the lucky tree page is requested.
                ScenceManager.accessfrienduserID = 0;
                ScenceManager.accessfriendroleID = 0;
                _System.netWorld.SendQuestionScenceInfo("LuckyTree.getLuckyTreeMainInfo", true);
                break;
            case "target_worldBoss_intro":
                _System.netWorld.SendQuestionScenceInfo("WorldBoss.getWorldBossActivityIntro", true);
                break;
            case "target_jade_intro":
                _System.netWorld.SendQuestionScenceInfo("Jade.getHeroList", true);
                break;
            default:
                break;
        }
    }
}
