//招财树界面显示的是自己的树还是好友的树（数值用作 jiaoshuiEx 下标）
public enum LuckyTreeType
{
	onself = 0,
	other = 1,
}
