/// <summary>
/// Declares four enumerations: fm_type pins explicit values 0–4, while the others number from zero
/// in declaration order.
/// </summary>
public enum eTypeMove{
_delete,
_trembling,
_yield
}

public enum eType{
none,
_string,
_int,
_bool
}

public enum skillType{
    itself,
    other,
}

//----------------------------战友所用结构---------------------------------
public enum fm_type
{
    close = 0,			//禁用
    perfect = 1,		// 已经完美阵型
    open = 2,			// 开启
    now=3,				//当前战友同伴(刷新)
    up=4,				//可升级
}
