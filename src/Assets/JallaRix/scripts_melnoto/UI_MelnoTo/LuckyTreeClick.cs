/*
 * Handles clicks in the lucky tree screen, choosing the action by the clicked object's name.
 * Buttons send server requests, call the shared lucktree UI or close their parent window, and any
 * name not listed is treated as a friend's user id. The friend handlers read the friend list from
 * lucktree and store or use save_firendid, which ClickGround and VisitFriend use to target a
 * friend's tree.
 */
using UnityEngine;
using System.Collections.Generic;

public class LuckyTreeClick : MonoBehaviour
{
	static Dictionary<string,int> rq = null;
	void OnClick()
	{
		// The object's name chooses the handler, so renaming a button in the scene changes which
		// handler runs.
		switch (transform.name)
		{
		case "close":    ClickClose();        	break;
		case "LuckyFruit":    ClickLuckyFruit();        	break;
		case "Ground":    ClickGround();			break;
		case "btn":		  ClickBtn();			break;
		case "btnRecord":  ClickBtnRecord();break;
		case "wenzi_jintianjiaoshui": Clickjintianjiaoshui();break;
		case "help":
			break;
		case "NOFriendBtn": ClickNOFriendBtn();
		break;
		case "visit":		VisitFriend();
			break;
			default:
			    // Any other name must be numeric, because ClickFriendID converts it with
			    // Convert.ToInt32.
			    ClickFriendID();					break;
		}
	}
	private void ClickNOFriendBtn()
	{
		_System.netWorld.SendQuestionScenceInfo("Friend.getFriendList", true);
	}
	private void ClickLuckyTree()
	{
		UISystemManager.uiManager.lucktree.SetLuckyTreeExplain();
	}
	private void Clickjintianjiaoshui()
	{
		UISystemManager.uiManager.lucktree.SetRecord();
	}
	
	private void ClickBtn()
	{
		// The fruit request is sent only when a fruit is available, and the parent window closes
		// either way.
		if (UISystemManager.uiManager.lucktree.isHaveLuckyFruit)
		{
			_System.netWorld.SendQuestionScenceInfo ("LuckyTree.getRuyiguo", false);
		}

		UISystemManager.uiManager.DestroyResources(transform.parent.gameObject);
	}
	private void ClickBtnRecord()
	{
		UISystemManager.uiManager.DestroyResources(transform.parent.gameObject);
	}
	private void ClickClose()
	{
		//切回主界面
		_System.netWorld.SendQuestionScenceInfo("User.mainData", true);
	}
	private void ClickLuckyFruit()
	{
		UISystemManager.uiManager.lucktree.SetLuckyTreeReward();
	}
	private void ClickGround()
	{
		int friendid = UISystemManager.uiManager.lucktree.save_firendid;
		
		// Type 0 waters the player's own tree and sends no payload; any other type sends the saved
		// friend id as userId.
		if((int)UISystemManager.uiManager.lucktree.type == 0)
		{
			_System.netWorld.SendQuestionScenceInfo ("LuckyTree.waterTree", false);
		}
		else
		{
			Debug.Log(friendid);
			Sfs2X.Entities.Data.SFSObject obj = new Sfs2X.Entities.Data.SFSObject();
			obj.PutInt("userId",friendid);
			_System.netWorld.Sendqestion("LuckyTree.waterTree",obj,false);
		}
	}
	
	private void ClickFriendID()
	{
		VisitManager.BasicInfo friendinfp = new VisitManager.BasicInfo();
		CFriendInfo[] cfrinfo =   UISystemManager.uiManager.lucktree.GetFriendListInfo();
		// The -1 check sits inside the loop, so it runs only when the friend list has an entry;
		// any other id must match a listed friend, which is then saved and its tree requested.
		for(int i= 0;i<cfrinfo.Length;i++)
		{
			if(System.Convert.ToInt32(name) == -1)
			{
				_System.netWorld.SendQuestionScenceInfo ("LuckyTree.getLuckyTreeMainInfo", false);
				return;
			}
			if(cfrinfo[i].userId == System.Convert.ToInt32(name))
			{
				int friendid = cfrinfo[i].userId;
				UISystemManager.uiManager.lucktree.save_firendid = friendid;
				Sfs2X.Entities.Data.SFSObject obj = new Sfs2X.Entities.Data.SFSObject();
				obj.PutInt("userId",friendid);
				_System.netWorld.Sendqestion("LuckyTree.getLuckyTreeMainInfoOther",obj,false);
				return;
			}
		}
	}
	private void VisitFriend()
	{
		VisitManager.BasicInfo friendinfp = new VisitManager.BasicInfo();
		CFriendInfo[] cfrinfo =   UISystemManager.uiManager.lucktree.GetFriendListInfo();
		for(int i= 0;i<cfrinfo.Length;i++)
		{
			// Visits the friend saved by the last friend click, and sends nothing if that id is no
			// longer in the list. After the visit request, the boss is destroyed and that friend's
			// tree is requested.
			if(cfrinfo[i].userId == UISystemManager.uiManager.lucktree.save_firendid)
			{
				Sfs2X.Entities.Data.SFSObject obj = new Sfs2X.Entities.Data.SFSObject();
				obj.PutInt("friendRoleId",cfrinfo[i].userRoleId);
				obj.PutInt("friendUserId",cfrinfo[i].userId);
				_System.netWorld.Sendqestion("Friend.visitFriend",obj,true);

				_System.scence.DestroyBoss();
				_System.scence.Resoure.RequestOtherLuckyTree(cfrinfo[i].userId);
				return;
			}
		}
	}
}
