/**
 * 描述:  军团申请列表类(申请加入本军团的玩家)
 * 拥护文件: 我的军团   审核
 * 功能:  请求申请列表后  服务器返回该类对象
 * 需求:  一次对一个对象
 */
public class CgetLegionApplyList
{
    /*
     * 申请id
     */
    public int legionApplyId;
    /*
     * 申请人的排名
     */
    public int rankId;
    /*
     * 申请人角色名称
     */
    public string userRoleName;
    /*
     * 申请人角色等级
     */
    public int userRoleLevel;
    /*
     * 离申请过期的秒数
     */
    public int leaveTime;
}
