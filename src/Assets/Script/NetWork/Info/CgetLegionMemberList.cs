/**
 * 描述:  军团成员列表类
 * 创建时间:   2014-2-25
 * 拥护文件: 我的军团   军团成员列表
 * 功能:  请求成员列表后  服务器返回该类对象  
 * 需求:  一次对一个对象
 */
public class CgetLegionMemberList
{
    /*
     * 成员主键id
     */
    public int legionMemberId;
    /*
     * 军团id
     */
    public int legionId;
    /*
     *  角色的名称
     */
    public string userRoleName;
    /*
     * 角色的等级
     */
    public int userRoleLevel;
    /*
     * 角色的职位名称
     */
    public string jobName;
    /*
     * 角色在军团中的排名
     */
    public int rankId;
    /*
     * 贡献度
     */
    public int contribution;
    /*
     * 军团中角色的等级
     */
    public int legionMemberLevel;
    /*
     * 最后上线时间
     */
    public string lastLoginTime;
    /*
     * true 在线
     */
    public bool isOnline;
}
