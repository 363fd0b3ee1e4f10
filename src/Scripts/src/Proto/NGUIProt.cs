using UnityEngine;


namespace AnimationOrTween
{
    public enum Direction
    {
        Reverse = -1,
        /// <summary>
        /// Implicit values: Toggle is 0 and Forward 1, after Reverse at -1.
        /// </summary>
        Toggle,
        Forward,
    }

    public enum EnableCondition
    {
        DoNothing = 0,
        /// <summary>
        /// Implicit value 1, following DoNothing at 0.
        /// </summary>
        EnableThenPlay,
    }

    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}


public enum yst_ui_type
{
    dk,
    xq,
    hc
}
public enum eWeakGuideType
{
	/// <summary>
	/// Starts at 1, so 0 matches no member; eWeak_N equals N + 1, for example eWeak_15 is 16.
	/// </summary>
	eWeak_0 = 1,//开服血脉
	eWeak_1 = 2,//转职(一阶升二阶)
    eWeak_2 = 3,//镶嵌
    eWeak_3 = 4,//熔炼
    eWeak_4 = 5,//培养武将 装备培养
    eWeak_5 = 6,//技能
    eWeak_6 = 7,//强化
    eWeak_7 = 8,//修炼
    eWeak_8 = 9,
    eWeak_9 = 10,
    eWeak_10 = 11,//主动战魂
    eWeak_11 = 12,//合成武将
    eWeak_12 = 13,//兵法
    eWeak_13 = 14,//附魔
    eWeak_14 = 15,//流放之地
    eWeak_15 = 16,//塔
}
