/*
 * Handles clicks on the friend-visit screen by the clicked object's name. Item buttons forward
 * their slot to the visit UI. Back leaves the friend's scene and requests the player's own main
 * data and lucky tree. ShowModel clears the scene before asking for the hero comparison.
 * onekey_get sends a one-key pick-up request with the visited friend's user id.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class VisitClick : MonoBehaviour {

	void OnClick()
	{
		string name = transform.name;
		const string ITEM_PREP = "item_";
		if (name.IndexOf(ITEM_PREP) == 0)
		{
			// Only the single character after the prefix is read, so item_3 gives slot 3 and
			// item_12 gives 1.
			int pos = System.Convert.ToInt32(name.Substring(ITEM_PREP.Length, 1));
			UISystemManager.uiManager.visitUI.ClickItem(pos);
		}
		else
		{
			switch (name)
			{
			    case "back":
				    LuckyTreeScence.isWaterAble = false;
				    _System.scence.scenceEffect.SetIsWater(false);
				    _System.netWorld.SendQuestionScenceInfo("User.mainData",false);
				
				    _System.battle.showRole.DestroyShoeRoleMod ();
				    _System.scence.Resoure.DestroyAllitem ();
					// The boss and its info panel are only torn down when isShowBoss reports one
					// for the visited friend's ids.
					if(_System.gamedate.isShowBoss(ScenceManager.accessfrienduserID,ScenceManager.accessfriendroleID))
				    {
				    	_System.scence.DestroyBoss();
				    	if(UISystemManager.uiManager.bossInfoUI != null)
				    	{
			    			UnityEngine.Object.Destroy(UISystemManager.uiManager.bossInfoUI.gameObject);
				    	}
				    }
				    _System.scence.Resoure.ResetGetStatus (true);
				    _System.netWorld.SendQuestionScenceInfo("LuckyTree.getLuckyTreeInfo",false);
				    UnityEngine.Camera scenceCamera = _System.Instance.ScenceCamera;
				    scenceCamera.GetComponent<CameraMove>().StartCameraInit ();
				    break;
			    case "friend":
				    UISystemManager.uiManager.visitUI.ClickFriendBtn();
				    break;
			    case "ShowModel":
				    _System.battle.showRole.DestroyShoeRoleMod ();
				    _System.scence.Resoure.DestroyAllitem ();
				    if(_System.gamedate.isShowBoss(ScenceManager.accessfrienduserID,ScenceManager.accessfriendroleID))
				    {
				    	_System.scence.DestroyBoss();
				    	if(UISystemManager.uiManager.bossInfoUI != null)
				    	{
			    			UnityEngine.Object.Destroy(UISystemManager.uiManager.bossInfoUI.gameObject);
				    	}
				    }
				    UISystemManager.uiManager.visitUI.SendCompareRequest();
				    break;
			    case "onekey_get":
				    SFSObject sfs = new SFSObject();
				    sfs.PutInt("userId", ScenceManager.accessfrienduserID);
				    _System.netWorld.Sendqestion("LuckyTree.oneKeyPickUp", sfs, false);
				    break;
			    default:
				    break;
		    }
		}
	}
}
