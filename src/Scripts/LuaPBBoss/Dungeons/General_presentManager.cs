/*
 * On Start, requests the recruit-hero activity info. SetInfo then fills in the activity name, the
 * time range, one head slot per entry in "heroList", and the state of the claim button. Hero
 * sprites and names come from _System.dateBase.roleInfo, keyed by heroId.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class General_presentManager : MonoBehaviour {
	[SerializeField]
	private UILabel                 main_name;
	[SerializeField]
	private Transform[]             heads;
    [SerializeField]
    private Transform               btn_get;
    [SerializeField]
    private UILabel                 time;

    void Start()
    {
        _System.netWorld.SendQuestionScenceInfo("ActivityOpen.getActivityOpenRecruitHeroInfo"  , false);
    }
	public void SetInfo(ISFSObject result){
		main_name.text      = result.GetUtfString("activityName");
		ISFSArray heroList  = result.GetSFSArray("heroList");
        string strat_time = result.GetUtfString("startTime");
        string  end_time = result.GetUtfString("endTime");
        time.text = "[6c6c6c]活动时间:[-]" + strat_time + "~" + end_time;
        int heroCount = heroList.Count;
		// heads needs at least as many slots as heroList has entries, and slots beyond the hero
		// count are left untouched.
		for(int i=0;i<heroCount;i++){
			ISFSObject box  = heroList.GetSFSObject(i);
			int heroId = box.GetInt("heroId");
            RoleInfo role = _System.dateBase.roleInfo[heroId];
			Transform head = heads[i];
			UISprite img = head.FindChild("head").GetComponent<UISprite>();
			img.spriteName = role.headName;
            img.enabled = true;
			head.FindChild("name").GetComponent<UILabel>().text = "[00aeef]"+role.name;
		}

        // Only state 1 leaves the button clickable. State 2 also shows the claimed label, while
        // other values, such as 0, grey the button and keep its label.
        int state = result.GetInt("state");
        if (state != 1)
        {
            btn_get.GetComponent<BoxCollider>().enabled = false;
            btn_get.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = "btn_grey";
        }

        if (state == 2)
        {
            btn_get.FindChild("Label").GetComponent<UILabel>().text = "已 领";
        }

	}
	
}
