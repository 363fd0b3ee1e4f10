/*
 * Handles clicks in the recharge-reward rows. Buttons named "1" to "10" call Set_item_choose on
 * the shared Recharge_presentManager with the row's parent and the zero-based index, which is the
 * name minus one. "btn_get" selects entry reward_id-1, sends the reward request with numId set to
 * reward_id, and marks itself claimed while showing the parent's "get" sprite.
 */
using UnityEngine;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;

public class Recharge_click : MonoBehaviour {

    [SerializeField]
    private Recharge_presentManager r_p;
    /// <summary>
    /// This id is one-based; for example, reward_id 3 selects index 2 and sends numId 3.
    /// </summary>
    public int reward_id;

    void OnClick()
    {
        string ActName = transform.name.ToString();
        switch (ActName)
        {
            case "1":
                r_p.Set_item_choose(base.transform.parent, 0);
                break;
            case "2":
                r_p.Set_item_choose(base.transform.parent, 1);
                break;
            case "3":
                r_p.Set_item_choose(base.transform.parent, 2);
                break;
            case "4":
                r_p.Set_item_choose(base.transform.parent, 3);
                break;
            case "5":
                r_p.Set_item_choose(base.transform.parent, 4);
                break;
            case "6":
                r_p.Set_item_choose(base.transform.parent, 5);
                break;
            case "7":
                r_p.Set_item_choose(base.transform.parent, 6);
                break;
            case "8":
                r_p.Set_item_choose(base.transform.parent, 7);
                break;
            case "9":
                r_p.Set_item_choose(base.transform.parent, 8);
                break;
            case "10":
                r_p.Set_item_choose(base.transform.parent, 9);
                break;
            case "btn_get":
                r_p.Set_item_choose(base.transform.parent, reward_id-1);
                SFSObject sfsObject = new SFSObject();
                sfsObject.PutInt("numId", reward_id);
                _System.netWorld.Sendqestion("ActivityOpen.getActivityOpenRechargeReward", sfsObject, false);
                // The claimed look is set straight after sending, without waiting for a reply. The
                // label child here is named "label" in lowercase.
                transform.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = "btn_grey";
                transform.GetComponent<BoxCollider>().enabled = false;
                transform.FindChild("label").GetComponent<UILabel>().text = "已领";
                transform.parent.FindChild("get").GetComponent<UISprite>().enabled = true;
                break;
        }
    }
}
