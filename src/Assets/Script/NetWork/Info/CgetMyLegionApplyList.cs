/**
 * 描述: 军团列表类
 * 创建时间: 2014-2-25
 * 拥护文件: 申请加入军团
 * 功能:  请求军团列表后  服务器返回该类对象  
 * 需求:  一次对一个对象
 */
public class CgetMyLegionApplyList
{
    /*
     * 客户端部用列表区分每个对象用
     */
    public int numId;
    /*
     * 军团申请id
     */
    public int legionApplyId;
    /*
     * 军团名称
     */
    public string legionName;
    /*
     * 军团团长角色名称
     */
    public string leaderUserRoleName;
    /*
     * 军团等级
     */
    public int legionLevel;
    /*
     * 离结束时间秒数
     */
    public  int leaveTime;
}
