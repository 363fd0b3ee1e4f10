//新手教学类型
public enum eBeginnerType
{
    _none
}
