//引导箭头方向
public enum eArrowType
{
    left,
    right,
    /// <summary>
    /// Third value, for when the guide arrow points neither way.
    /// </summary>
    none
}
