/**
 * 描述:  我的军团界面
 * 创建时间:   2014-2-20
 * 拥护文件: 我的军团界面
 * 功能:  请求 军团信息后  服务器返回该类对象  
 * 需求:  一次对一个对象
 */
public class CgetMyLegionInfo
{
    /// <summary>
    /// A value type: assigning or storing it copies both fields, so editing a copy leaves the
    /// original unchanged. Each instance pairs one legion level with the tip text for it.
    /// </summary>
    public struct upgradeTips
    {
        /// <summary>
        /// 军团等级
        /// </summary>
      public   int legionLevel;
        /// <summary>
        /// 内容
        /// </summary>
      public   string tips;
    }
 
    /*
     * 军团的主键id
     */
    public int legionId;
    /*
     * 军团的名称
     */
    public string legionName;
    /*
     * 军团等级
     */
    public int legionLevel;
    /*
     * 军团的排名
     */
    public int rankId;
    /*
     * 军团当前成员人数
     */
    public int ownMemberCount;
    /*
     * 军团最大成员人数
     */
    public int maxMemberCount;
    /*
     * 通告
     */
    public string legionNotice;
    /*
     * 军团当前经验
     */
    public int experience;
    /*
     * 军团当前等级最大经验
     */
    public int maxExperience;
    /*
    * 我所在的职位
    */
    public int memberLevel;
    /*
     * true为能发言
     */
    public bool canOffer;
    /*
* true能捐钱
*/
    public bool canJoinMoney;
    /*
     * true能发起 报名
     */
    public bool canSignWar;
    /*
     * true为已经申请过加入 
     */
    public bool hadApply;

}
