/*
 * Routes the legion boss state reply. State 1 opens a confirm popup, state 2 asks for the boss
 * page, and any other value shows a two-second "not open yet" warning.
 */
using Sfs2X.Entities.Data;

/*
 * 军团Boss：LegionBoss.getLegionBossState（主界面活动图标、跳转）没有界面方法
 *   state（同 WorldBoss.getWorldBossState）：0 活动没开启，1 开启（召唤阶段：贡献、倒计时、已击杀），2 Boss 已出现
 *   1 弹出 PopUps（activityOpen：确定去召唤界面 LegionBoss.callLegionBossInfo），2 直接去 Boss 界面
 */
public partial class NetWorld
{
    void SetgetLegionBossState(ISFSObject result)
    {
        switch (result.GetInt("state"))
        {
            case 1:
                PopUps pop = UISystemManager.uiManager.GetComponent<PopUpsManager>().InstancePopUps().GetComponent<PopUps>();
                pop.InitInfo("确定", "取消", "军团Boss活动已开启，是否前往？", PopUps.EnType.doubleType, PopUps.EnScence.Scenc, PopUps.ActionType.activityOpen);
                break;
            case 2:
                // true raises the switch mask, which stays until the getLegionBossInfo reply has
                // been handled.
                SendQuestionScenceInfo("LegionBoss.getLegionBossInfo", true);
                break;
            default:
                UISystemManager.uiManager.Load_Tx_Warming("活动还没开启！", 2);
                break;
        }
    }
}
