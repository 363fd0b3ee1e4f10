/**
 * 描述:  军团日志类
 * 拥护文件: 我的军团   军团日志
 * 功能:  请求军团日志后  服务器返回该类对象
 * 需求:  一次对一个对象
 */
public class CgetLegionLogList
{
    /*
     * 日志内容
     */
    public string content;
    /*
     * 显示的时间
     */
    public string showTime;
}
