//一个活动（Activities.getActivitiesList 的一行）
public class CActivity
{
    public int id;
    public string name;
    public string start_Time;
    public string require;      //参加条件
    public bool start;          //正在进行
    public bool dailyAlert;     //今日提醒
    public bool rewardAble;     //有奖励可领
    public string[] rewards;    //奖励类型：gold, jianghun, reputation ...
}
