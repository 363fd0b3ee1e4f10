using System;

//玩家主数据 (User.mainData), 由 GameDate.SetMainDate 填写
[Serializable]
public class CMainData
{
    public int level;
    public int userId;
    public int userRoleId;
    public string userRoleName;
    public string userAccount;
    public int gender;
    public int occupationId;
    public int avataId;
    public int contryId;//0 无 1 蜀 2 魏 3 吴
    public int legionId;
    public int curExperience;
    public int maxExperience;
    public long gold;//元宝
    public long assets;//银两
    public int reputation;//声望
    public long jianghun;//将魂
    public int userOwnTaskNum;
    public string newbirdtaskid;
    //世界boss
    public int worldBossState;
    public int worldBossInUserId;
    public int worldBossInUserRoleId;
    //新手引导
    public bool isNewBird;
    public int newbieGuideStrongStageId;
    public int newbieGuideWeakStageId;
    public int newbieGuideType;//1 强引导 2 弱引导
}
