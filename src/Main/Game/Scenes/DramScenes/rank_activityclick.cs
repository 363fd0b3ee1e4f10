/*
 * Handles the arena activity buttons. "close" goes back to the activity list when jump_ui is
 * "activity" and to the main screen otherwise. "btn_go" asks for the challenge ranking if the
 * parent's Rank_Activity is active, and shows a two-argument warning if not.
 */
using UnityEngine;
/*
 * 竞技场活动按钮点击处理
 */
public class rank_activityclick : MonoBehaviour {

	void OnClick()
	{
		string name=gameObject.name;
		switch(name)
		{
		case "close":
			
			if(UISystemManager.uiManager.jump_ui=="activity")
			{
				// jump_ui is cleared before the request, so the next close goes to the main screen
				// instead.
				UISystemManager.uiManager.jump_ui=string.Empty;
				Sfs2X.Entities.Data.SFSObject obj_=new Sfs2X.Entities.Data.SFSObject();
				obj_.PutInt("type",1);
				_System.netWorld.Sendqestion("Activities.getActivitiesList",obj_,true);
				return ;
			}
			_System.netWorld.SendQuestionScenceInfo("User.mainData",false);
			break;
		case "btn_go":
			
			bool start=transform.parent.GetComponent<Rank_Activity>().isActOn;
			if(start){
				_System.netWorld.SendQuestionScenceInfo("Challenge.getChallengeRanking",true);
			}else{
				UISystemManager.uiManager.Load_Tx_Warming("活动未开始，敬请期待",2);
			}
			
			break;
		}
	}
}
