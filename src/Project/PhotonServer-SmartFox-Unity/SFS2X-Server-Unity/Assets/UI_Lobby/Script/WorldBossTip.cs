/*
 * Fills the world boss info popup from the activity intro response. It also reacts to the boss
 * state response, either warning that the event is not open or visiting the player whose scene
 * hosts the boss. Parsed values pass through a WorldBossTipInfo record before they are copied into
 * the labels.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System;

public class WorldBossTipInfo
{
    //Boss编号
    public int worldBossId;
    //Boss状态
    public int worldBossState;
    //Boss名称
    public String worldBossName;
    //Boss活动简介
    public String worldBossIntro;
    //Boss出现时间
    public String tipsAppearTime;
    //挑战条件
    public String tipsRequire;
    //挑战奖励
    public String tipsReward;
    //伤害排行
    public String tipsHurtRank;
}

public class WorldBossTip : MonoBehaviour {
    [SerializeField]
    private UILabel WorldBossName;
    [SerializeField]
    private UILabel WorldBossInstr;
    [SerializeField]
    private UILabel ShowTime;
    [SerializeField]
    private UILabel tipsRequire;
    [SerializeField]
    private UILabel tipsReward;
    [SerializeField]
    private UILabel tipsHurtRank;
    [SerializeField]
    private string[] tipStr;

    public void SetgetWorldBossActivityIntro(ISFSObject result)
    {
        WorldBossTipInfo wbt = new WorldBossTipInfo();
       
            
        wbt.tipsAppearTime = result.GetUtfString("tipsAppearTime");
        // Prefixes an NGUI colour tag, so the hurt rank text is drawn in that colour.
        wbt.tipsHurtRank = "[007f00]" +result.GetUtfString("tipsHurtRank");
        wbt.tipsRequire = result.GetUtfString("tipsRequire");
        wbt.tipsReward = result.GetUtfString("tipsReward");
        wbt.worldBossId = result.GetInt("worldBossId");
        wbt.worldBossIntro = result.GetUtfString("worldBossIntro");
        wbt.worldBossName = result.GetUtfString("worldBossName");
        wbt.worldBossState = result.GetInt("worldBossState");

        SetWorldBossTipInfo(wbt);
    }

    void SetWorldBossTipInfo(WorldBossTipInfo tip)
    {
        WorldBossName.text = tip.worldBossName;
        WorldBossInstr.text = tip.worldBossIntro;
        ShowTime.text = tip.tipsAppearTime;
        tipsRequire.text = tip.tipsRequire;
        tipsReward.text = tip.tipsReward;
        tipsHurtRank.text = tip.tipsHurtRank;
    }

    public void SetgetWorldBossState(ISFSObject result)
    {
        int state = result.GetInt("state");
        // States 0 and 2 show the same "not open" warning. Only state 1 sends a visit request,
        // using worldBossInUserRoleId and worldBossInUserId from main data. Other values do
        // nothing.
        switch(state)
        {
            case 0: UISystemManager.uiManager.Load_Tx_Warming("活动还没开启！",2);break;
            case 1:
                {
                    SFSObject sfsObject = new SFSObject();
                    sfsObject.PutInt("friendRoleId", _System.gamedate.GetMainDate().worldBossInUserRoleId);
                    sfsObject.PutInt("friendUserId", _System.gamedate.GetMainDate().worldBossInUserId);
                    _System.netWorld.Sendqestion("Friend.visitFriend", sfsObject, false);
                        break;
                }
            case 2: UISystemManager.uiManager.Load_Tx_Warming("活动还没开启！",2); break;

        }
    }
}
