using System.Collections.Generic;

/**
 * 描述:  军团摇钱树信息
 * 拥护文件: 我的军团   摇钱树
 * 功能:  请求摇钱树后  服务器返回该类对象
 */
public class CWaveMoney
{
    /*
     * 本次参与摇钱的成员
     */
    public List<WaveMoneyHeroInfo> info;
    /*
     * 参与人数 / 最多人数
     */
    public int joinMoneyTreeCount;
    public int joinMoneyTreeMaxCount;
    /*
     * 冷却剩余秒数
     */
    public int cooldownLeaveTime;
}

/**
 * 描述:  参与摇钱的一个成员
 */
public class WaveMoneyHeroInfo
{
    public int userid;
    public int userRoleId;
    /*
     * 头像id
     */
    public string avataId;
    public string userRoleName;
}
