/*
 * Handles two dungeon replies through the UI manager. Before a master challenge, it either asks
 * the player to give up a city already held or goes straight to battle. For the hero trial, it
 * picks the step's screen from the keys the reply carries, loads that screen in place of the
 * current one if it is missing, and then sends it the result through Set_ui.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

/*
 * 副本和英雄试炼的返回里用到的处理
 */
public partial class NetWorld
{
    //挑战关主前问过服务器：flag 1 = 已镇守了别的城池，先问是否放弃（和 getMasterInfo 的 flag 一样），否则直接去打
    void CheckHaveOwnCity(ISFSObject result)
    {
        Duplicate duplicate = UISystemManager.uiManager.duplicate;
        Transform city = duplicate.GetDuplicateChild(duplicate.strInnerCity);
        if (result.GetInt("flag") == 1)
        {
            city.GetComponent<InnerCity>().ShowConfirmBox(2);
        }
        else
        {
            city.FindChild("MasterInfo").GetComponent<DupMasterInfo>().GotoBattle();
        }
    }

    /*
     * 英雄试炼：HeroQuest 不在 UIManager 的界面表里，界面在这里打开（UI/Hero_Challenge/ 下，和排行榜一样）。
     * 试炼走到哪一步由返回的数据定：有 rewardList 是结算奖励，有 chooseBuffList 是兑换增益，
     * 有 heroList 是一关的三个对手，都没有是试炼首页。每一步的界面换掉当前界面，已经开着就刷新。
     */
    void OpenHeroQuest(ISFSObject result)
    {
        string name = "Hero_Challenge";
        // The keys are tested in order, so a reply carrying both rewardList and heroList opens the
        // reward screen.
        if (result.ContainsKey("rewardList"))
        {
            name = "Hero_ChallengeReward";
        }
        else if (result.ContainsKey("chooseBuffList"))
        {
            name = "Hero_ChallengeBuff";
        }
        else if (result.ContainsKey("heroList"))
        {
            name = "Hero_ChallengeStage";
        }
        UIManager ui = UISystemManager.uiManager;
        Transform screen = ui.transform.FindChild(name);
        if (screen == null)
        {
            ui.DeleteObJ();
            screen = ui.GetLoadUI("Hero_Challenge", ui.transform, name);
            ui.deleTran = screen;
        }
        //发请求时要关两次遮罩（g_bNotCloseOnce = 2）：界面好了是第一次，处理完是第二次
        UISwitchLoading.StopLoading();
        screen.SendMessage("Set_ui", result);
    }
}
