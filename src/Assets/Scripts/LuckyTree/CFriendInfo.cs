//招财树界面好友列表的一行（userId 为 -1 是自己：主公）
public class CFriendInfo
{
	public int userId;
	public int userRoleId;
	public int country;
	public int level;
	public int avataId;
	public string name;
	public bool waterAble;//能给他浇水
	public bool pickAble;//他的树下有可拾取的道具
}
