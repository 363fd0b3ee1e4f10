using System.Collections.Generic;

/**
 * 描述:  军团祭坛信息(祭神和召唤武神)
 * 拥护文件: 我的军团   祭坛
 * 功能:  请求祭坛信息后  服务器返回该类对象
 */
public class COfferingGod
{
    /*
     * 三个香炉
     */
    public List<SGodInfo> god;
    /*
     * 今天已祭神次数 / 最多次数
     */
    public int offeringGodUsedCount;
    public int offeringGodUseMaxCount;
    /*
     * 祭神冷却剩余秒数, 上次祭神的香炉类型(1-3)
     */
    public int offeringGodCooldownLeaveTime;
    public int offeringGodLastUsedType;
    /*
     * 今天已召唤武神次数 / 最多次数
     */
    public int callWarlordUsedCount;
    public int callWarlordUseMaxCount;
    /*
     * 武神是否生效, 剩余秒数, 提示
     */
    public bool callWarlordIsEffect;
    public int callWarlordEffectLeaveTime;
    public string callWarlordTipsTitle;
    public string callWarlordTipsContent;
    /*
     * 召唤者的奖励
     */
    public int callWarlordRewardAssets;
    public int callWarlordRewardReputation;
}

/**
 * 描述:  一个香炉
 */
public class SGodInfo
{
    /*
     * 香炉类型(1-3)
     */
    public int type;
    public string name;
    /*
     * 花费, 花费类型
     */
    public int money;
    public int moneyType;
    /*
     * 获得声望
     */
    public int reputation;
    public string tipsMoney;
    public string tipsReputation;
}
