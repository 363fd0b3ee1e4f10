using UnityEngine;

// 物品跳转
public enum jump_type
{
    /// <summary>
    /// Zero, so an unset jump_type field reads as None.
    /// </summary>
    None = 0,

    // 锻造
    GD_FL = 1,              // 锻造-分解
    GD_WJ = 2,              // 锻造-洗练(炼器)
    GD_BZ = 3,              // 锻造-拔镇

    // 神兵坊
    SBF_QH = 4,             // 神兵坊-强化
    SBF_FM = 5,             // 神兵坊-附魔
    SBF_ZZ = 6,             // 神兵坊-转职 

    // 玉饰堂
    YST_DK = 7,             // 玉饰堂-镶孔
    YST_XQ = 8,             // 玉饰堂-熔炼
    YST_HC = 9,             // 玉饰堂-合成

    // 道具堂
    DJT_XJ = 10,            // 道具堂-兑换
    DJT_LH = 11,            // 道具堂-炼化
    DJT_PY = 12,            // 道具堂-培养
    DJT_CC = 13,            // 道具堂-出售

    // 战魂
    ZCS = 14,               // 战魂殿

    // 副本
    FB = 15,                // 副本
    FB_GGZJ = 16,           // 副本-公共之敌
    FB_YXSL = 17,           // 副本-英雄试炼

    /// <summary>
    /// These values continue the same sequence though they sit under no group heading.
    /// </summary>
    LT = 18,                // 乱天
    JT = 19,                // 集体
    JT_JS = 20,             // 攻城
    JT_YQ = 21,             // 游侠

    // 流放之地
    ATV_WBOSS = 22,         // 围剿魔君
    ATW_LBOSS = 23,         // 遭遇魔君
    ATV_QXZL = 24,          // 奇袭之旅

    ATV_SCYD = 25,          // 上仓遗迹									
    YZ = 26,                // 元神 
    /// <summary>
    /// Values run 1 to 27 without gaps; a new member needs an unused number.
    /// </summary>
    TASK = 27,              // 任务
}
