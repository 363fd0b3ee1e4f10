/*
 * Fills a reward panel from a result object. It sets the grey description text, shows the tip
 * marker when the result flags gold or a chest, and centres the reward row. Then it fills one slot
 * named "reward1", "reward2" and so on for each entry in rewardList.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class Hero_ChallengeReward : MonoBehaviour {

    [SerializeField]UILabel info;
    [SerializeField]Transform reward;
    [SerializeField] UIAtlas box_a;
    [SerializeField] Transform reward_tip;

    public void Set_ui(ISFSObject result)
    {
        info.text = "[6C6C6C]"+ result.GetUtfString("desc");
        ISFSArray list = result.GetSFSArray("rewardList");
        int num = list.Count;

        Vector3 pos = reward.localPosition;
        bool gold = result.GetBool("haveGold");
        bool chest = result.GetBool("haveChest");
        if (gold || chest)
        {
            UISystemManager.uiManager.set_enable(reward_tip, true, false);
        }
        // Shifts the row left by 55 units per extra reward. With three rewards, it moves 110 left.
        reward.localPosition = new Vector3(pos.x - 55 * (num - 1), pos.y, pos.z);
        for (int i = 0; i < num; i++)
        {
            Transform t = reward.FindChild("reward" + (i + 1).ToString());
            ISFSObject item = list.GetSFSObject(i);
            UISprite icon = t.FindChild("icon").GetComponent<UISprite>();
            UILabel value = t.FindChild("value").GetComponent<UILabel>();
            UILabel hint = t.FindChild("hint").GetComponent<UILabel>();
            string ale = item.GetUtfString("toolIndexName");
            string count = item.GetUtfString("count");
            value.text = "x" + count;

            bool toolicon = false;
            bool isset = false;
            // "gold" and the three currency names use a sprite named after themselves. Any other
            // name is treated as a tool and looked up in toolinfo. The hint is shown for gold and
            // tools only.
            switch (ale)
            {
                case "gold":
                    isset=true;
                    toolicon = false;
                    break;
                case "assets":
                case "jianghun":
                case "reputation":
                    toolicon = false;
                    break;
                default :
                    toolicon =true;
                    isset=true;
                    break;   
            }

            if (toolicon == true)
            {
                // Only tool icons switch atlas. Other icons keep whatever atlas the sprite already
                // has.
                icon.atlas = box_a;
                Tools tool = _System.dateBase.toolinfo[ale];
                icon.spriteName = tool.tu_name;
            }
            else
                icon.spriteName = ale;

            icon.enabled = true;
            hint.enabled = isset;
        }
    }
}
