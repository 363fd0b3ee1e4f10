/*
 * The button's name, set by ZhenJI, is parsed as the levy id and sent with putLevyRequest, after
 * which the parent window is destroyed. Any name other than close that is not a number throws
 * before sending.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class zhengjiClick : MonoBehaviour {
	
	void OnClick()
	{
		string name = transform.name;
		switch (name) {
		case "close":
			UISystemManager.uiManager.DestroyResources(transform.parent.gameObject);
			break;
		default:
			int ID = System.Convert.ToInt32(name);
			ISFSObject obj = new SFSObject();
			obj.PutInt("levyid", ID);
			_System.netWorld.Sendqestion("Dungeons.putLevyRequest", obj, false);
			UISystemManager.uiManager.DestroyResources(transform.parent.gameObject);
			break;
		}
	}
}
