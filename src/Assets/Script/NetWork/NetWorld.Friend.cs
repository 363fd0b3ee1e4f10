/*
 * Builds the sender record for a private chat from Chat.getPrivateChatInfo's reply, and holds the
 * option box's path.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

/*
 * 好友：选项框（Friend.getOptionInfo 返回时在 UIManager.OptionBox 存好的父节点下创建）
 *   和选项框私聊的对象（Chat.getPrivateChatInfo 返回的玩家，键名同私聊好友列表 Chat.getChatFriendList）
 */
public partial class NetWorld
{
    const string OptionBoxPath = "UI/OptionBox/OptionBox";

    //私聊对象
    sender GetChatSender(ISFSObject result)
    {
        sender s = new sender();
        s.userAccount = result.GetUtfString("userAccount");
        s.userid = result.GetInt("userId");
        s.userroleId = result.GetInt("roleId");
        // roleid and userroleId both take roleId, so code reading either field gets the same role.
        s.roleid = s.userroleId;
        s.name = result.GetUtfString("name");
        s.legion = result.GetUtfString("legionName");
        s.contry = result.GetUtfString("contryName");
        s.sexal = FriendManager.getSexMark(result.GetInt("sex"));
        return s;
    }
}
