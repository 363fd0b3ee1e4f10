/*
 * Handles clicks on the level-up reward slots. Objects named "1" to "10" select the tier one below
 * their name in Upgrade_presentManager. "btn_get" selects its own tier and sends a claim for
 * reward_id, then marks the slot as claimed locally without waiting for the server's reply.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
//冲级奖励活动点击判断
public class Upgrade_click : MonoBehaviour
{
	[SerializeField]
	private Upgrade_presentManager r_p;
	public int reward_id;
	void OnClick()
	{
		string name=gameObject.name;
		switch(name)
		{
		case "1":
			r_p.Set_item_choose(transform.parent,0);
			break;
			
		case "2":
			r_p.Set_item_choose(transform.parent,1);
			break;
		case "3":
			r_p.Set_item_choose(transform.parent,2);
			break;
		case "4":
			r_p.Set_item_choose(transform.parent,3);
			break;
		case "5":
			r_p.Set_item_choose(transform.parent,4);
			break;
		case "6":
			r_p.Set_item_choose(transform.parent,5);
			break;
		case "7":
			r_p.Set_item_choose(transform.parent,6);
			break;
		case "8":
			r_p.Set_item_choose(transform.parent,7);
			break;
		case "9":
			r_p.Set_item_choose(transform.parent,8);
			break;
		case "10":
			r_p.Set_item_choose(transform.parent,9);
			break;
		case "btn_get":
			// reward_id is the numId set by Set_Present, so this selection assumes numId equals
			// the slot position plus one.
			r_p.Set_item_choose(transform.parent,reward_id-1);
			SFSObject req=new SFSObject();
			req.PutInt("numId",reward_id);
			
			_System.netWorld.Sendqestion("ActivityOpen.getActivityOpenUpgradeLevelReward",req,false);

			// Turning off the collider stops the same claim from being sent a second time.
			GetComponent<BoxCollider>().enabled=false;
			transform.FindChild("Background").GetComponent<UISlicedSprite>().spriteName="btn_grey";
			transform.FindChild("label").GetComponent<UILabel>().text="已领";
			transform.parent.FindChild("get").GetComponent<UISprite>().enabled=true;

			break;
		}
	}
}
