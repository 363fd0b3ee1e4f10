/*
 * Data holder for the legion boss screen: boss details and health, damage ranking, cheer bonus,
 * own damage, cooldown and costs, activity totals and time left.
 */
using System;

//军团Boss界面信息（LegionBoss.getLegionBossInfo）
public class CArmyBossInfo
{
    public int bossId;

    public String bossName;

    public String bossIntro;

    public int bossLevel;

    //状态：3 结束
    public int state;

    //Boss血量
    public long hitPoint;
    public long baseHitPoint;

    //伤害排行榜
    public HurtRank[] hurtRankList;

    //助威加成
    public Addittional addittional;

    //我自己的伤害
    public long myDamage;

    //挑战冷却剩余时间 / 清除冷却花费元宝
    public int challageCooldownLeaveTime;
    public int challageCooldownCostGold;

    //本次活动累计经验、声望
    public int battleTotalExperience;
    public int battleTotalReputation;

    //活动剩余时间
    public int activityLeaveTime;

    //自动挑战的花费
    public int autoChallageCostGold;
}
