//掉落道具来源：仙树或boss
public enum DropItemType
{
    /// <summary>
    /// Stored on each drop to record which source produced it.
    /// </summary>
    tree,
    boss,
}
