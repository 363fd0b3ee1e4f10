/*
 * Keeps a rolling five-line log on this object's UILabel and times named network commands.
 * LogBegin, RecvEnd, LoadUIEnd and HandleEnd record timestamps for one command in a static map
 * keyed by its name. HandleEnd logs the four phase durations in seconds. Log does nothing until
 * some instance has run Awake.
 */
using UnityEngine;  
using System.Collections;
using System.Collections.Generic;

public class Monitor : MonoBehaviour {

    private static Monitor g_instance = null;
    
    /// <summary>
    /// The capacity of 5 is only an initial size; Log trims the queue to four before adding, so it
    /// keeps at most five lines.
    /// </summary>
    static Queue<string> logList= new Queue<string>(5) ;

    public class LogInfo
    {
        public long beginTime;
        public long rectTime;
        public long loadUITime;
        public long handleEndTime;
    }

    static Dictionary<string, LogInfo> infoMap = new Dictionary<string, LogInfo>();

    void Awake()
    {
        g_instance = this;
    }
    public void SetShow(string msg)
    {
        transform.GetComponent<UILabel>().text = msg;
    }

    public static void Log(string msg)
    {
        if (g_instance != null)
        {
            while (logList.Count>4)
            {
                logList.Dequeue();
            }

            logList.Enqueue(msg);
            string retStr =string.Empty;
            foreach (string temp in logList)
            {
                retStr += temp+ "\n"; 
            }
            g_instance.SetShow(retStr);
        }
    }
    private static long GetCurrentTime()
    {
        // ToFileTime counts 100-nanosecond ticks, so dividing a difference by 10,000,000 gives
        // seconds; for example, 25,000,000 ticks is 2.5 s.
        return System.DateTime.Now.ToFileTime();
    }
    public static void LogBegin(string cmd)
    {
        // Starting again with the same name replaces the entry, so every later timestamp starts
        // from zero.
        infoMap[cmd] = new LogInfo();
        infoMap[cmd].beginTime= GetCurrentTime();
    }
    public static void RecvEnd(string cmd)
    {
        if (infoMap.ContainsKey(cmd))
        {
            infoMap[cmd].rectTime= GetCurrentTime();
        }
    }

    public static void LoadUIEnd(string cmd)
    {
        if (infoMap.ContainsKey(cmd))
        {
            infoMap[cmd].loadUITime = GetCurrentTime();
        }
    }
    public static void HandleEnd(string cmd)
    {
        if (infoMap.ContainsKey(cmd))
        {
            infoMap[cmd].handleEndTime = GetCurrentTime();
            Log(LogInfoToString(infoMap[cmd]));
        }
    }
    private static string LogInfoToString(LogInfo info)
    {
        float D =10000000.0f;
        float tNetTime=(info.rectTime - info.beginTime)/D;
        float tLoadUITime = (info.loadUITime - info.rectTime)/D;
        float tUseWorthTime = (info.handleEndTime - info.loadUITime)/D;
        float tTotalTime = (info.handleEndTime - info.beginTime)/D;
        // Writes network, UI-load, handling and total seconds, each with two decimals, in that
        // order.
        string retStr = string.Format("{0:f},{1:f},{2:f},{3:f}", tNetTime, tLoadUITime, tUseWorthTime, tTotalTime);
        return retStr;
    }
}
