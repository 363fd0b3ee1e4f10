/*
 * Start renames its GameObject to a fixed name. Set_info copies "time", "lastTime" and "rule" into
 * the three labels and stores "isActOn".
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class Rank_Activity : MonoBehaviour {
    [SerializeField]
    private UILabel start_time;
    [SerializeField]
    private UILabel con_time;
    [SerializeField]
    private UILabel rule;
    public bool isActOn;

    void Start()
    {
        this.transform.name = "Rank_activity_UI";
    }

    public void Set_info(ISFSObject result)
    {
        // This local hides the rule field, so the label below is reached through this.rule.
        string rule = result.GetUtfString("rule");
        string time = result.GetUtfString("time");
        // Logs whether the key is present before it is read.
        Debug.Log(result.ContainsKey("isActOn"));
        isActOn = result.GetBool("isActOn");
        string lasttime = result.GetUtfString("lastTime");

        this.start_time.text = time;
        this.con_time.text = lasttime;
        this.rule.text = rule;
    }
}
