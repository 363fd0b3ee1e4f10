//招财果（如意果）里的一个道具；元素不用new直接赋值，所以是struct
public struct LuckyTreeReward
{
	/// <summary>
	/// As a struct, a default entry has count 0 and null strings.
	/// </summary>
	public int count;
	public string toolName;
	public string toolIndexName;
}
