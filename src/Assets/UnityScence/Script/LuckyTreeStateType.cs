//仙树动画状态
public enum LuckyTreeStateType
{
    /// <summary>
    /// startState is the first member, so it is the enum's default value.
    /// </summary>
    startState,
    PlayState,
}
