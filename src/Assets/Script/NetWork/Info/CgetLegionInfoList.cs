/**
 * 描述:  军团列表类
 * 创建时间:   2014-2-25
 * 拥护文件: 申请加入军团
 * 功能:  请求军团列表后  服务器返回该类对象  
 * 需求:  一次对一个对象
 */
public class CgetLegionInfoList
{
    /*
     * 军团的在线排名
     */
    public int rankId;
    /*
     * 军团主键id
     */
    public int legionId;
    /*
     * 军团名称
     */
    public string legionName;
    /*
     * 军团等级
     */
    public int legionLevel;
    /*
     * 当前军团人数
     */
    public int ownMemberCount;
    /*
     * 军团最大成员人数
     */
    public int maxMemberCount;
    /*
     * 国家名称
     */
    public string contryName;
    /*
     * 军团团长角色名称
     */
    public string leaderUserRoleName;
}
