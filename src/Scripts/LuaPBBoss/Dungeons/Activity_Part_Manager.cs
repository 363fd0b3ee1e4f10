/*
 * Fills the FeastArmy_UI panel from a server result. "ration" goes to the reward label, and
 * "curRation" with "maxRation" form the current/max line.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class Activity_Part_Manager : MonoBehaviour {

    void Start()
    {
    }
	
	void Update () {
	
	}



    public void SetFeast(ISFSObject result)
    {
        // The panel has to be a direct child of the UI manager named FeastArmy_UI, or the next
        // lookup fails on null.
        Transform uitra = UISystemManager.uiManager.transform.FindChild("FeastArmy_UI");
        UILabel reward = uitra.FindChild("reward").GetComponent<UILabel>();
        UILabel mine = uitra.FindChild("mine").GetComponent<UILabel>();
        int cur = result.GetInt("ration");
        int old = result.GetInt("curRation");
        int max = result.GetInt("maxRation");
        reward.text = "奖励军粮" + cur;
        mine.text = "你当前的军粮:" + old + " / " + max;
    }
}
