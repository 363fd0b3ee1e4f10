/*
 * Plain data record for one world boss, filled by WorldBossManager from the boss info response and
 * read by its display methods.
 */
using System;
using UnityEngine;

public class WorldBoss
{
    public int bossId;

    //Boss名称
    public String bossName;

    //状态：0没开启，1开启，2击杀
    public int state;

    //Boss血量
    public long hitPoint;
    public long baseHitPoint;

    //伤害排行榜
    public HurtRank[] hurtRankList;

    //加成
    public Addittional addittional;

    //我自己的伤害
    public long myDamage;

    //挑战发起后倒计时剩余时间
    public int challageCooldownLeaveTime;

    //自动挑战的花费
    public int autoChallageCostGold;

}
