/*
 * Creates one SmartFox client lazily on first access and hands that same instance to every caller.
 */
using Sfs2X;

//全局唯一的 SmartFox 连接
public static class SmartFoxConnection
{
    private static SmartFox s_connection;
    public static SmartFox Connection
    {
        get
        {
            if (s_connection == null)
            {
                s_connection = new SmartFox();
            }
            return s_connection;
        }
    }
}
