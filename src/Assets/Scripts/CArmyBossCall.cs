/*
 * Carries one legion boss's call state as plain fields: name, level, state, countdown, current and
 * required contribution, and several tip texts. It has no behaviour.
 */
using System;

//军团Boss召唤信息（LegionBoss.callLegionBossInfo）
public class CArmyBossCall
{
    public int legionBossId;

    public String legionBossName;

    public String legionBossIntro;

    public int legionBossLevel;

    //状态：0 开启，1 倒计时，3 已击杀
    public int legionBossState;

    //开启倒计时剩余秒数
    public int legionBossLeaveStartTime;

    //军团贡献：当前 / 召唤所需
    public int nowLegionContribution;
    public int maxLegionContribution;

    //提示文字
    public String tipsBossLevel;
    public String tipsCondition;
    public String tipsReward;
    public String tipsHurtRank;
    public String tipsLegionBossClose;
}
