//传承的两方：be 传承者（之前），af 继承者（之后）
public enum TypeBeforeAf
{
    be,
    af,
}
