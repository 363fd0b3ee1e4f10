/*
 * Collects the game's shared string constants: UI object and tab names, button and event keys,
 * command names written as Module.method, field keys for request and reply data, two gender
 * symbols, three Chinese channel titles and NGUI colour tags. Nothing is computed at run time.
 * Every member is const, so its value is copied into each piece of code that uses it when that
 * code is compiled, and a changed value needs a rebuild of all users. Several members share one
 * value, and several values differ only by letter case.
 */
using UnityEngine;

/// <summary>
/// Holds only const members, which are implicitly static, so they are read as Constants.Name and
/// creating an instance gains nothing.
/// </summary>
public class Constants
{
    #region 体系标志
    /// <summary>
    /// Close, close and the CLOSE key further down differ only in letter case. String equality in
    /// C# is ordinal and case-sensitive, so each matches only its own exact spelling; for example
    /// "close" == Constants.Close is false.
    /// </summary>
    public const string Close = "Close";
    public const string close = "close"; // 关闭按钮的名称  主UI和商城中的关闭按钮
    /// <summary>
    /// In these tab keys the member name and value differ: weapon holds Switch_Btn_Equip, props
    /// holds Switch_Btn_Tool, material holds Switch_Btn_Material and jade holds Switch_Btn_Jewl.
    /// Whatever is compared uses the value, not the name.
    /// </summary>
    public const string weapon = "Switch_Btn_Equip"; //武魂ui tab关键字
    public const string props = "Switch_Btn_Tool";   //道具ui tab关键字
    public const string material = "Switch_Btn_Material";    //材料ui tab关键字
    public const string jade = "Switch_Btn_Jewl";    //饰品ui tab关键字
    public const string activities = "event";    //活动
    public const string gift = "gift";   //开服有礼 
    public const string task = "task"; //任务
    public const string day_task = "day_task"; //活跃度
    public const string expre = "expre";     //表情
    public const string head = "head";  //头像相关
    public const string fosterPinJie = "fosterPinJie"; //英雄培养 品阶
    public const string mail = "mail";  //邮件相关
     public const string latter = "latter";  //信件相关
    public const string chat = "chat";     //聊天相关 
    public const string treasure = "treasure";   //寻宝
    public const string Prepaid = "Prepaid";   //充值
    public const string friend = "friend";     //好友系统
    public const string rotate = "rotate";     //首页转盘
    public const string _Mall = "_Mall";     //商城
    public const string _Ranking = "_Ranking";   //排行榜
    public const string _Task = "_Task";  //我的任务
    public const string _Achievements = "_Achievements"; //成就
    /// <summary>
    /// Bag, _Bag and bag are three different strings, separated by case and a leading underscore,
    /// even though all carry the same comment. A name spelled one way matches only the constant
    /// with that spelling.
    /// </summary>
    public const string Bag = "Bag";        //背包
    public const string _Bag = "_Bag";      //背包
    public const string bag = "bag";        //背包
    public const string help = "help";  //帮助
    public const string freshman_book = "freshman_book";    //帮助
    public const string Send = "Send"; //发送表情/礼物给好友系统
    /// <summary>
    /// Legion and legion both hold "legion", so they are interchangeable in comparisons. Const
    /// strings can be case labels, but using both in one switch statement fails to compile as a
    /// duplicate case. The same holds for every other pair with equal values in this class.
    /// </summary>
    public const string Legion = "legion";  //军团
    public const string legion = "legion";  //军团
    public const string national = "national";  //世界
    /// <summary>
    /// Private and World have capitalised names but lower-case values, private and world, so a
    /// case-sensitive match needs the lower-case text. World and national carry the same comment
    /// but hold different strings.
    /// </summary>
    public const string Private = "private";        //私聊
    public const string World = "world";    //世界
    public const string ChannelChooseBG = "ChannelChooseBG";    //聊天界面选择频道条目之一
    public const string ChannelRoot = "ChannelRoot";            //频道根节点名称
    //发频道信息  先发频道，再在聊天界面聊天
    public const string ChatChannelChoose = "ChatChannelChoose";
    /// <summary>
    /// The member is chatMessageType, but the value it holds is ChatType.
    /// </summary>
    public const string chatMessageType = "ChatType";   //聊天信息类别
    /// <summary>
    /// GuanZhi_UI holds FengLu_UI, not its own name; the value is what any match uses.
    /// </summary>
    public const string GuanZhi_UI = "FengLu_UI";   //官职ui
    public const string General_UI = "General_UI";     //部署
    public const string BuZhen_UI = "BuZhen_UI";        //布阵  所有stayreference相关代码
    //事件类型

    public const string plus = "plus";
    public const string GZ = "GZ";  //官职ui
    public const string LQ = "LQ";  //列衔页面
    public const string QZ = "QZ";  //册封页面
    public const string CLOSE = "CLOSE";    //关闭
    public const string SG = "SG"; //升官页面
    public const string explain = "explain";    //升级说明查看


    #endregion

    #region 闯天关
    public const string record = "record";    //闯天关 战报
    public const string top = "top";    //置顶
    public const string back = "back";      //返回 或者关闭
    public const string black = "black";    //开启黑幕
    public const string challengeRefreshId = "challengeRefreshId"; //查看排行
    #endregion

    #region 商城
    public const string DL = "DL";     //兑奖
    public const string HY = "HY"; //赠送
    public const string ZX = "ZX"; //消息  (邮件)
    #endregion

    #region 挑战
    public const string challenge = "challenge"; //挑战
    #endregion

    #region 游侠
    public const string send1 = "send1"; //出发界面发送联系人或者游侠
    public const string send2 = "send2"; //可接收界面发送联系人或者游侠
    public const string send3 = "send3"; //挑战界面发送联系人
    #endregion

    #region 转盘
    public const string Rang = "Rang"; //转盘
    #endregion

    #region 登录背景
    /// <summary>
    /// Like GuanZhi_UI above, StartGame's value, StartGo, differs from its name, so a search for
    /// the string must use StartGo.
    /// </summary>
    public const string StartGame = "StartGo"; //登录背景
    #endregion

    #region 登录
    /// <summary>
    /// Account holds userAccount, the same string as the userAccount key in the reply-key region,
    /// so the two constants are interchangeable. pass holds password.
    /// </summary>
    public const string Account = "userAccount"; //账户
    public const string pass = "password"; //密码
    #endregion

    #region Request and Reply Key
    /// <summary>
    /// The Request and Reply Key region opened above is closed only by the class's last #endregion,
    /// so every region from here to the end nests inside it. Regions only fold code in the editor
    /// and change nothing that is compiled.
    /// </summary>
    public const string CMD               = "cmd";
    public const string Params            = "params";
    public const string responseMsg       = "responseMsg";
    public const string responseMsgType   = "responseMsgType";
    public const string result            = "result";
    public const string sysUseTime        = "sysUseTime";
    public const string curSysTime        = "curSysTime";
    public const string update            = "update";

    public const string occupation        = "occupation";
    public const string occName           = "occName";
    public const string occId             = "occId";
    public const string occDesc           = "occDesc";

    public const string success           = "success";
    public const string maxExperience     = "maxExperience";
    public const string avataId           = "avataId";
    public const string assets            = "assets";
    public const string userId            = "userId";
    public const string isNewBird         = "isNewBird";
    public const string gold              = "gold";
    public const string contryId          = "contryId";
    public const string legionId          = "regionId";
    public const string userAccount       = "userAccount";
    public const string userRoleName      = "userRoleName";
    public const string level             = "level";
    public const string curExperience     = "curExperience";
    public const string experience        = "experience";
    public const string occupationId      = "occupationId";

    public const string userOwnTaskNum    = "userOwnTaskNum";

    #region 武将养成
    /// <summary>
    /// Module prefixes are case-sensitive strings. This command uses hero., while
    /// Hero_getHeroFosterInfo and Hero_fosterHero use Hero., so under an ordinal comparison these
    /// are different prefixes. Copy the exact value when adding a sibling command.
    /// </summary>
    public const string getHeroList       = "hero.getHeroList";
    /// <summary>
    /// Each underscore-prefixed member holds the method part plus Result: hero.getHeroList pairs
    /// with getHeroListResult, Hero.getRecruitHeroList with getRecruitHeroListResult, and
    /// hero.recruitHero with recruitHeroResult.
    /// </summary>
    public const string _getHeroList      = "getHeroListResult";
    public const string Hero_getHeroFosterInfo  = "Hero.getHeroFosterInfo";
    public const string Hero_fosterHero         = "Hero.fosterHero";

    public const string requireLevel            = "requireLevel";
    public const string requireReputation       = "requireReputation";
    public const string requireJianghun         = "requireJianghun";

    public const string defaultLevel            = "defaultLevel";

    public const string hitPoint                = "hitPoint";
    public const string attack                  = "attack";
    public const string defense                 = "defense";
    public const string power                   = "power";
    public const string command                 = "command";
    public const string maxPower                = "maxPower";
    public const string maxCommand              = "maxCommand";
    public const string intelligence            = "intelligence";

    /// <summary>
    /// Each _add key is its base stat key with _add appended, one for each of the eight stat keys
    /// above; for example, attack becomes attack_add. maxIntelligence, declared last, has no _add
    /// partner here.
    /// </summary>
    public const string hitPoint_add            = "hitPoint_add";
    public const string attack_add              = "attack_add";
    public const string defense_add             = "defense_add";
    public const string power_add               = "power_add";
    public const string command_add             = "command_add";
    public const string maxPower_add            = "maxPower_add";
    public const string maxCommand_add          = "maxCommand_add";
    public const string intelligence_add        = "intelligence_add";
    public const string maxIntelligence         = "maxIntelligence";

    /// <summary>
    /// fight_speed_add pairs with fight_speed in the battle region, following the same suffix rule.
    /// </summary>
    public const string fight_speed_add = "fight_speed_add";

    public const string name              = "name";
    public const string desc              = "desc";
    /// <summary>
    /// heroid holds heroId, as does heroID in the forging region. The two members differ only in
    /// the case of their names, so either yields the same string.
    /// </summary>
    public const string heroid            = "heroId";
    public const string inWar             = "inWar";
    public const string quality           = "quality";

    public const string recruitHeroList   = "Hero.getRecruitHeroList";
    public const string _recruitHeroList  = "getRecruitHeroListResult";

    public const string recruitHero       = "hero.recruitHero";
    public const string _recruitHero      = "recruitHeroResult";

    public const string liHun               = "hero.lianHun";
    public const string errorMessage        = "errorMessage";
    public const string lianHunResult       = "lianHunResult";
    public const string changeValues        = "changeValues";

    public const string conFirmLianHun      = "hero.conFirmLianHun";
    /// <summary>
    /// conFirmRole holds conFirmLianHunResult, which is built like the Result pairs above, although
    /// the member name does not follow that pattern.
    /// </summary>
    public const string conFirmRole         = "conFirmLianHunResult";

    public const string heritage            = "hero.heritage";
    public const string heritageResult      = "heritageResult";
    public const string heritagedHeroId     = "heritagedHeroId";
    public const string heritageHeroId      = "heritageHeroId";
    /// <summary>
    /// YuanWutype, attackType in the battle region and type in the forging region all hold "type".
    /// They are three names for one string and cannot appear together as labels in one switch.
    /// </summary>
    public const string YuanWutype          = "type";
    public const string confirmHeritageResult   = "confirmHeritageResult";

    public const string confirmHeritage     = "hero.confirmHeritage";
    public const string heritageHero        = "heritageHero";
    public const string heritagedHero        = "heritagedHero";
    #endregion

    #region 加载城池资源
    /// <summary>
    /// UserMainDate holds User.mainData; the member's spelling differs from its value.
    /// </summary>
    public const string UserMainDate        = "User.mainData";

    #endregion

    #region 战斗
    public const string getHeader           = "Battle.getHeader";

    public const string attacker            = "attacker";
    public const string defender            = "defender";
    public const string attackType          = "type";
    public const string id                  = "id";
    public const string header              = "header";
    public const string skill               = "skill";
    public const string hits                = "hits";
    public const string fight               = "fight";
    public const string fight_speed         = "fight_speed";
    public const string pos                 = "pos";
    public const string units               = "units";
    #endregion

    #region 国家修行宫
    public const string Palace_getPalacePage   = "Palace.getPalacePage";
    public const string Palace_changeEquip     = "Palace.changeEquip";

    /// <summary>
    /// The keys here all spell Postion: Postion, CurPostion, NextPostion and Palace.getPostionPage.
    /// Keep that spelling consistent, since the string itself is what is matched.
    /// </summary>
    public const string Postion                = "Postion";

    public const string CanGetSalary           = "CanGetSalary";
    public const string Coin                   = "Coin";
    public const string Jianghun               = "Jianghun";
    public const string UseGold                = "UseGold";
    public const string UseGold10              = "UseGold10";
    public const string UseGold20              = "UseGold20";
    public const string CanForce               = "CanForce";

    public const string Event                  = "Event";

    public const string Palace_getPostionPage  = "Palace.getPostionPage";

    public const string CurPostion             = "CurPostion";
    public const string CurReputation          = "CurReputation";
    public const string CurCoin                = "CurCoin";
    public const string CurJianghun            = "CurJianghun";
    public const string CurMsg                 = "CurMsg";
    public const string NextPostion            = "NextPostion";
    public const string NextReputation         = "NextReputation";
    public const string NextCoin               = "NextCoin";
    public const string NextJianghun           = "NextJianghun";
    public const string NextMsg                = "NextMsg";
    /// <summary>
    /// Upgrade and the lower-case upgrade key in the forging region are distinct strings under a
    /// case-sensitive comparison.
    /// </summary>
    public const string Upgrade                = "Upgrade";

    public const string Palace_getHeroPage     = "Palace.getHeroPage";

    public const string HeroList               = "HeroList";

    public const string Palace_getSalaryReply     = "Palace.getSalaryReply";
    public const string Palace_getForceReply      = "Palace.getForceReply";
    public const string Palace_getForceReplyBatch = "Palace.getForceReplyBatch";
    public const string Palace_getUpgradeReply    = "Palace.getUpgradeReply";

    /// <summary>
    /// getFormationPage and saveFormation have no Palace_ in the member name, but their values
    /// still begin with Palace., so they use the same module prefix as the commands above.
    /// </summary>
    public const string getFormationPage       = "Palace.getFormationPage";
    public const string saveFormation          = "Palace.saveFormation";

    public const string Formation              = "Formation";

    public const string skillName              = "skillName";
    public const string skillDesc              = "skillDesc";
    #endregion

    #region 锻造
    public const string Blacksmith_getToolList = "Blacksmith.getToolList"; //锻造炼化获得道具
    public const string Blacksmith_getHeroList = "Blacksmith.getHeroList"; //获得英雄数据
    public const string Blacksmith_strengthen = "Blacksmith.strengthen"; //强化
    public const string Blacksmith_confirmStrengthen = "Blacksmith.confirmStrengthen"; //强化
    public const string Blacksmith_oneKeyStrengthen = "Blacksmith.oneKeyStrengthen"; //强化
    public const string Blacksmith_confirmCastMetal = "Blacksmith.confirmCastMetal"; //铸造
    public const string Blacksmith_castMetal = "Blacksmith.castMetal"; //铸造
    public const string Blacksmith_compoundJade = "Blacksmith.compoundJade"; //锻造-宝石合成
    public const string Blacksmith_confirmCompoundJade = "Blacksmith.confirmCompoundJade"; //锻造-宝石合成
    public const string Blacksmith_mountJade = "Blacksmith.mountJade"; //武器-宝石镶嵌
    /// <summary>
    /// indexName and toolIndexName carry the same comment but are different strings; stoneIndexName
    /// further down is a third.
    /// </summary>
    public const string indexName = "indexName"; //道具索引名称

    public const string weaponType = "weaponType"; //装备武器类型名称

    public const string toolIndexName = "toolIndexName"; //道具索引名称
    public const string requestType = "requestType"; //炼化 

    public const string toolType = "toolType"; //请求类型
    public const string heroList = "heroList"; //英雄数据列表

    public const string tool_type_common = "TOOL_TYPE_COMMON "; //通用装备
    public const string tool_type_equipment = "TOOL_TYPE_EQUIPMENT"; //装备

    public const string tool_type_material = "TOOL_TYPE_MATERIAL"; //材料
    public const string tool_type_jewel = "TOOL_TYPE_JEWEL"; //宝石
    public const string effectValues = "effectValues";

    public const string toolList = "toolList";

    public const string myToolId = "myToolId";
    /// <summary>
    /// This holds the same value as heroid in the hero section, so choosing either member makes no
    /// difference to the string used.
    /// </summary>
    public const string heroID = "heroId";
    public const string equipments = "equipments";
    public const string key = "key";
    public const string strengthenLevel = "strengthenLevel";
    public const string hole = "hole";
    public const string holes = "holes";

    public const string holeCount = "holeCount";
    public const string compoundCost = "compoundCost";
    public const string mountCostParam = "mountCostParam";

    public const string Blacksmith_getEquipmentFengmoStatus = "Blacksmith.getEquipmentFengmoStatus"; //获得装备封魔状态
    public const string Blacksmith_confirmFengmo = "Blacksmith.confirmFengmo"; //执行装备封魔

    public const string currentAdd = "currentAdd";
    public const string preFengmoValue = "preFengmoValue";
    public const string currentPerc = "currentPerc";
    public const string currentLevel = "currentLevel";
    public const string assestCost = "assestCost";
    public const string costGold = "costGold";
    public const string stoneIndexName = "stoneIndexName";
    public const string stoneCount = "stoneCount";
    public const string stoneName = "stoneName";
    public const string upgrade = "upgrade";
    public const string refreshData = "refreshData";
    public const string fengmoValues = "fengmoValues";
    public const string fengmoLevel = "fengmoLevel";

    /// <summary>
    /// Jade.getHeroList, Jade.getToolList, Jade.mountJade, Jade.compoundJade and
    /// Jade.confirmCompoundJade repeat method names found under Blacksmith. Only the module prefix
    /// tells each pair apart, so pick the constant by module.
    /// </summary>
    public const string Jade_getHeroList = "Jade.getHeroList"; //获得英雄数据
    public const string Jade_getMakeHoleInfo = "Jade.getMakeHoleInfo"; //获得打孔信息
    public const string Jade_makeHole = "Jade.makeHole"; //打孔 
    public const string Jade_getToolList = "Jade.getToolList"; //获得材料和宝石
    public const string Jade_oneKeyMakeHole = "Jade.oneKeyMakeHole"; //一键打孔
    public const string Jade_mountJade = "Jade.mountJade"; //宝石镶嵌
    public const string Jade_compoundJade = "Jade.compoundJade"; //宝石合成
    public const string Jade_confirmCompoundJade = "Jade.confirmCompoundJade"; //确认宝石合成
    public const string count = "count";
    public const string type = "type";
    public const string subType = "subType";
    public const string life = "life";
    /// <summary>
    /// hitrate, critrate and dodgerate are lower-case member names holding camel-case values:
    /// hitRate, critRate and dodgeRate. Their _add forms below follow the same rule.
    /// </summary>
    public const string hitrate = "hitRate";
    public const string critrate = "critRate";
    public const string dodgerate = "dodgeRate";
    public const string hitrate_add = "hitRate_add";
    public const string critrate_add = "critRate_add";
    public const string dodgerate_add = "dodgeRate_add";
    public const string fight_add = "fight_add";
    public const string hurtAdd = "hurtAdd";
    public const string hurtAvoidance = "hurtAvoidance";
    public const string number = "number";
    public const string percent = "percent";
    public const string aftEffectValue = "aftEffectValue";
    public const string friendInfo = "friendInfo";
    public const string friendEffect = "friendEffect";
    public const string aftStrength = "aftStrength";//强化后数据
    public const string cost = "cost";
    public const string newHeroInfo = "newHeroInfo";
    public const string newEquipment = "newEquipment";
    public const string aftEquipment = "aftEquipment";
    public const string materialInfo = "materialInfo";
    public const string requireCount = "requireCount";

    public const string newJadeList = "newJadeList";
    public const string tooDesc = "tooDesc";
    public const string newJade = "newJade";

    /// <summary>
    /// The _jade and _equipment suffixes keep these strings distinct from plain myToolId, so the
    /// three never collide.
    /// </summary>
    public const string myToolId_jade = "myToolId_jade"; //宝石myToolId

    public const string myToolId_equipment = "myToolId_equipment"; //装备myToolId

    public const string holeId = "holeId";

    #endregion

    #region 闯天关
    /// <summary>
    /// Challenge. commands sit here, while Challenge.challengeActRule has its own region further
    /// down; the value's prefix, not the region, sets the module.
    /// </summary>
    public const string Challenge_getChallengeRanking = "Challenge.getChallengeRanking";
    public const string Challenge_getAddChangeCost = "Challenge.getAddChangeCost";
    public const string Challenge_addChallengeCount = "Challenge.addChallengeCount";
    public const string Challenge_getHeroRanking = "Challenge.getHeroRanking";
    public const string Challenge_challenge = "Challenge.challenge";
    public const string Challenge_getChallengeRecord = "Challenge.getChallengeRecord";
    public const string Challenge_getDailyReward = "Challenge.getDailyReward";
    public const string Challenge_getFightReplay = "Challenge.getFightReplay";
    public const string Challenge_cancelColdDown = "Challenge.cancelColdDown";

    public const string myRank = "myRank";
    public const string challengeTimes = "challengeTimes";
    public const string myReward = "myReward";
    public const string leftAddCount = "leftAddCount";
    public const string challengeColdDown = "challengeColdDown";
    public const string challengeChestActTime = "challengeChestActTime";
    /// <summary>
    /// asset differs from the assets key in the reply-key region by the final s, so the two strings
    /// are not equal.
    /// </summary>
    public const string asset = "asset";
    public const string reputation = "reputation";
    public const string jianghun = "jianghun";
    public const string dailyReward = "dailyReward";
    public const string ranking = "ranking";
    public const string userHead = "userHead";
    public const string userLevel = "userLevel";
    public const string userName = "userName";
    public const string rankId = "rankId";
    public const string leftTime = "leftTime";
    public const string officeType = "officeType";
    public const string heroRanking = "heroRanking";
    public const string reward = "reward";
    public const string post = "post";
    public const string recordList = "recordList";
    public const string recordId = "recordId";
    public const string resultString = "resultString";
    public const string cancelColdDownCost = "cancelColdDownCost";
    #endregion

    #region 寻宝
    /// <summary>
    /// Case varies inside these values: the module is XunBao with a capital B, showXunbao uses a
    /// lower-case b, and XunBao.xunbao is all lower-case after the dot.
    /// </summary>
    public const string XunBao_showXunbao = "XunBao.showXunbao";
    public const string XunBao_getFinalReward = "XunBao.getFinalReward";
    public const string XunBao_xunbao = "XunBao.xunbao";
    public const string finalReward = "finalReward";
    public const string rewardList = "rewardList";
    public const string xunbaoType = "xunbaoType";
    public const string toolName = "toolName";
    public const string value = "value";
    public const string toolCount = "toolCount";
    public const string ask = "ask";
    public const string freeCount = "freeCount";
    #endregion

    #region 聊天
    public const string Chat_chat = "Chat.chat";//聊天
    public const string Chat_getPrivateChatInfo = "Chat.getPrivateChatInfo";//查看与某好友聊天记录
    public const string Chat_getChatFriendList = "Chat.getChatFriendList";//同上
    public const string channel = "channel";//频道
    public const string channelName = "channelName";//频道名
    public const string content = "content";//内容
    public const string area = "area";
    public const string sender = "sender";//消息发送者名
    public const string userRoleId = "userRoleId";//角色id
    public const string newBirdTaskId = "newBirdTaskId";
    public const string contryName = "contryName";//国家名字
    public const string gender = "gender";//性别
    /// <summary>
    /// Each symbol is a single UTF-16 char, U+2642 for sexal_b and U+2640 for sexal_g, so its
    /// Length is 1. The source file must be saved in an encoding that keeps them, such as UTF-8.
    /// </summary>
    public const string sexal_b = "♂";//性别 符号型
    public const string sexal_g = "♀";//性别 符号型
    /// <summary>
    /// Unlike the other members, these three hold Chinese words for system, world and legion,
    /// matching their comments, rather than Latin-letter keys.
    /// </summary>
    public const string system_ch = "系统";//系统频道
    public const string world_ch = "世界";//世界
    public const string legion_ch = "军团";//军团
    #endregion

    #region 游侠
    public const string reader = "reader";
    public const string Relay_showCaravan = "Relay.showCaravan";
    public const string Relay_recruitCaravan = "Relay.recruitCaravan";
    public const string Relay_sendCaravan = "Relay.sendCaravan";
    public const string Relay_showReceiveFriend = "Relay.showReceiveFriend";
    public const string Relay_getRewards = "Relay.getRewards";
    public const string Relay_receiveFriend = "Relay.receiveFriend";
    #endregion

    #region 灵犀一百
    /// <summary>
    /// The smartEarn commands share the Relay. module with the caravan commands above; only the
    /// method part after the dot differs.
    /// </summary>
    public const string Relay_getSmartEarnPage = "Relay.getSmartEarnPage";
    public const string Relay_smartEarnBuy = "Relay.smartEarnBuy";
    public const string Relay_smartEarnSell = "Relay.smartEarnSell";
    public const string Relay_smartEarnBid = "Relay.smartEarnBid";
    public const string Relay_smartEarnGetBackCoin = "Relay.smartEarnGetBackCoin";
    public const string Relay_smartEarnGetBackGoods = "Relay.smartEarnGetBackGoods";
    public const string Relay_smartEarnGetBidInfo = "Relay.smartEarnGetBidInfo";
    #endregion

    #region 日常任务
    public const string Task_getTaskList = "Task.getTaskList";
    public const string Task_getDailyTaskList = "Task.getDailyTaskList";
    public const string Task_getDailyTaskActiveReward = "Task.getDailyTaskActiveReward";
    public const string list = "list";
    public const string taskId = "taskId";
    public const string TaskSerialNum = "TaskSerialNum";
    public const string taskType = "taskType";
    public const string taskName = "taskName";
    public const string taskState = "taskState";
    public const string taskDesc = "taskDesc";
    public const string finishCondition = "finishCondition";
    public const string finishedCount = "finishedCount";
    public const string finishReward = "finishReward";
    #endregion

    #region 文字颜色
    //------------------颜色配制表-----------------
    //字体颜色
    public const string nomal          = "[000000]";//默认普通颜色
    /// <summary>
    /// Each colour is six hex digits in square brackets, two each for red, green and blue, the
    /// inline colour form NGUI labels read. Prefixing text applies it; for example, Constants.red +
    /// "Hi" gives "[ff2222]Hi", with red ff, green 22 and blue 22.
    /// </summary>
    public const string green          = "[00CC00]";//green
    public const string blue           = "[00aeef]";//blue
    public const string yellow         = "[FFF200]";//yellow
    /// <summary>
    /// orange is [c4730a] and name_color is [C4730A]. They are the same colour, since case does not
    /// change a hex digit's value, but as strings they are not equal, so a comparison of tags
    /// treats them as different.
    /// </summary>
    public const string orange         = "[c4730a]";
    public const string pink = "[ff3380]";
    public const string zi             = "[00067f]";//zi
    public const string grey           = "[6C6C6C]";//grey
    public const string red            = "[ff2222]";//red
    public const string white          = "[FFFFFF]";
    /// <summary>
    /// _black holds [000000], the same string as nomal at the top of this region, so the two are
    /// interchangeable.
    /// </summary>
    public const string _black          = "[000000]";//以上全是十六进制
    public const string name_color      = "[C4730A]";//姓名色
    public const string purple         = "[dd23ff]";//紫*排行榜底
    public const string second_green   = "[007f00]";//深绿*奖杯或人物底

    #endregion

    #region 道具
    /// <summary>
    /// Tool_use holds Tool.useTool, so the value's method part is longer than the member name.
    /// </summary>
    public const string Tool_getList = "Tool.getList";
    public const string Tool_sell = "Tool.sell";
    public const string Tool_use = "Tool.useTool";
    public const string Tool_getCompoundInfo = "Tool.getCompoundInfo";
    public const string Tool_compoundTool = "Tool.compoundTool";
    #endregion

    #region 好友系统
    /// <summary>
    /// Every value here begins with Friend.; Friend.chatToUser sits here, while the other chat
    /// commands use the Chat. module.
    /// </summary>
    public const string Friend_getFriendList = "Friend.getFriendList";
    public const string Friend_deleteFriend = "Friend.deleteFriend";
    public const string Friend_sendAddRequest = "Friend.sendAddRequest";
    public const string Friend_approveAddRequest = "Friend.approveAddRequest";
    public const string Friend_getRequestList = "Friend.getRequestList";
    public const string Friend_getRecommendList = "Friend.getRecommendList";
    public const string Friend_clearRequest = "Friend.clearRequest";
    public const string Friend_applyRequestBatch = "Friend.applyRequestBatch";
    public const string Friend_sendRequestBatch = "Friend.sendRequestBatch";
    public const string Friend_chatToUser = "Friend.chatToUser";
    public const string Friend_visitFriend = "Friend.visitFriend";
    public const string Friend_compareHero = "Friend.compareHero";
    public const string Friend_getOptionInfo = "Friend.getOptionInfo";

    public const string pijia = "pijia";
    public const string yulinjia = "yulinjia";
    public const string panlongkai = "panlongkai";
    public const string longgubaojia = "longgubaojia";



    #endregion

    #region 邮件系统
    /// <summary>
    /// Email.getFriendList has the same method part as Friend.getFriendList; only the module prefix
    /// separates them.
    /// </summary>
    public const string Email_getFriendList = "Email.getFriendList";
    public const string Email_sendMail = "Email.sendMail";
    public const string Email_getMailListSend = "Email.getMailListSend";
    public const string Email_getMailListReceive = "Email.getMailListReceive";
    public const string Email_readMail = "Email.readMail";
    public const string Email_deleteMail = "Email.deleteMail";
    public const string Email_getMailTool = "Email.getMailTool";
    #endregion

    #region 新手引导,国迁
    public const string User_setUserRoleNewBirdState = "User.setUserRoleNewBirdState";
    public const string User_setUserRoleContry = "User.setUserRoleContry";

    /// <summary>
    /// isSuccess is a separate key from success in the reply-key region; the strings differ, so one
    /// cannot stand in for the other.
    /// </summary>
    public const string isSuccess = "isSuccess";

    #endregion

    #region 军团乱
    public const string LegionWar_getLegionWarState = "LegionWar.getLegionWarState";
    public const string LegionWar_getLegionWarList = "LegionWar.getLegionWarList";
    public const string LegionWar_getLegionWarLegionRanking = "LegionWar.getLegionWarLegionRanking";
    public const string LegionWar_getLegionWarPersonalRanking = "LegionWar.getLegionWarPersonalRanking";
    public const string LegionWar_applyLegionWarEnroll = "LegionWar.applyLegionWarEnroll";
    public const string LegionWar_updateLegionWarUserRoleData = "LegionWar.updateLegionWarUserRoleData";
    public const string LegionWar_chooseLegionWarRival = "LegionWar.chooseLegionWarRival";
    public const string LegionWar_getLegionWarFightingData = "LegionWar.getLegionWarFightingData";
    public const string LegionWar_getLegionWarResult = "LegionWar.getLegionWarResult";
    #endregion

    #region 军团战
    public const string Dungeons_getMasterInfo = "Dungeons.getMasterInfo";
    public const string Dungeons_attackMaster = "Dungeons.attackMaster";
    #endregion

    #region 魔神副本
    /// <summary>
    /// getMasterInfo, checkHaveOwnCity, getHeroDungeonsPage, showFeastArmyResult and
    /// clearStrongHoldOnce all use the Dungeons. prefix, even though they sit in different regions.
    /// </summary>
    public const string Dungeons_checkHaveOwnCity = "Dungeons.checkHaveOwnCity";
    #endregion

    #region 武将副本
    public const string Dungeons_getHeroDungeonsPage = "Dungeons.getHeroDungeonsPage";
    public const string Dungeons_attackHeroDungeons = "Dungeons.attackHeroDungeons";
    #endregion

    #region 连续登录
    /// <summary>
    /// User.loginData and User.getKeepLoginReward share the User. module with User.mainData and
    /// User.setUserRoleNewBirdState; keepLogin, isGet and the keys after them have no module
    /// prefix.
    /// </summary>
    public const string User_loginData = "User.loginData";
    public const string keepLogin = "keepLogin";
    public const string User_getKeepLoginReward = "User.getKeepLoginReward";
    public const string isGet = "isGet";
    public const string currentDay = "currentDay";
    public const string days = "days";
    public const string status = "status";
    public const string goodsindex = "goodsindex";
    public const string goodscount = "goodscount";
    #endregion

    #region 开服有礼
    public const string Activities_getActivitiesList = "Activities.getActivitiesList";
    public const string activitiesList = "activitiesList";
    public const string startTime = "startTime";
    public const string require = "require";
    public const string rewards = "rewards";
    public const string start = "start";
    public const string currentActivities = "currentActivities";
    #endregion
    #region 登灵界
    public const string Dungeons_showFeastArmyResult = "Dungeons.showFeastArmyResult";
    public const string Dungeons_getFeastArmyResult = "Dungeons.getFeastArmyResult";
    public const string ration = "ration";
    public const string curRation = "curRation";
    public const string maxRation = "maxRation";
    #endregion

    #region 首充
    public const string ActivityOpen_checkFirstRecharge = "ActivityOpen.checkFirstRecharge";
    #endregion

    #region 日常宝箱
    public const string chestColdDown = "chestColdDown";
    public const string chestType = "chestType";
    public const string chestQuality = "chestQuality";
    public const string rewardValue = "rewardValue";
    public const string challengeCountAdd = "challengeCountAdd";
    #endregion

    #region 挑战城池玩法说明
    public const string Challenge_challengeActRule = "Challenge.challengeActRule";
    #endregion

    #region 扫荡
    public const string Dungeons_getStrongHoldClearPage = "Dungeons.getStrongHoldClearPage";
    public const string Dungeons_clearStrongHoldOnce = "Dungeons.clearStrongHoldOnce";
    public const string Dungeons_clearStrongHoldBatch = "Dungeons.clearStrongHoldBatch";

    public const string perUseTime = "perUseTime";
    public const string maxTime = "maxTime";
    public const string showTime = "showTime";
    #endregion

    #region 排行榜
    public const string Ranking_getRanking = "Ranking.getRanking";
    #endregion

    #region 阵营战
    /// <summary>
    /// campTeamWarState and campTeamWarNowStage sit between the CampTeamWar commands, but they have
    /// no module prefix and so are not in the Module.method form.
    /// </summary>
    public const string CampTeamWar_getCampTeamWarInfo = "CampTeamWar.getCampTeamWarInfo";

    public const string campTeamWarState = "campTeamWarState";
    public const string campTeamWarNowStage = "campTeamWarNowStage";

    public const string CampTeamWar_applyCampTeamWarEnroll = "CampTeamWar.applyCampTeamWarEnroll";
    public const string CampTeamWar_updateMyCampTeamWarUserRoleData = "CampTeamWar.updateMyCampTeamWarUserRoleData";
    public const string CampTeamWar_getCampTeamWarFightingData = "CampTeamWar.getCampTeamWarFightingData";
    public const string CampTeamWar_supportCampTeamWarStageOnePlayer = "CampTeamWar.supportCampTeamWarStageOnePlayer";
    public const string CampTeamWar_giveFlowerCampTeamWarStageTwo = "CampTeamWar.giveFlowerCampTeamWarStageTwo";


    #endregion

    #region 破阵
    /// <summary>
    /// The HeroQuest commands are the last members. The two #endregion lines after them end this
    /// region and then the enclosing Request and Reply Key region.
    /// </summary>
    public const string HeroQuest_getMainData = "HeroQuest.getMainData";
    public const string HeroQuest_startNewChallenge = "HeroQuest.startNewChallenge";
    public const string HeroQuest_challenge = "HeroQuest.challenge";
    public const string HeroQuest_getBuff = "HeroQuest.getBuff";
    public const string HeroQuest_getReward = "HeroQuest.getReward";
    public const string HeroQuest_getRanking = "HeroQuest.getRanking";
    #endregion
    #endregion
}
