//传承预览：继承者传承后的属性（hero.heritage 返回，ChuanchengManager.SetafterDate 显示）
public class chuanchengDate
{
    /// <summary>
    /// Plain int fields: a new instance holds 0 in each until set.
    /// </summary>
    public int level;
    public int attack;
    public int intelligence;
    public int defense;
    public int command;
    public int hitPoint;
    public int power;
}
