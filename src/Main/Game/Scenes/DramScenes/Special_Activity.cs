/*
 * Builds the daily timed activity list. Set_Date parses activitiesList into CActivity objects
 * keyed 0 to n-1 and stores them in the shared UISystemManager activity, then Set_Info draws them.
 * Set_Info turns the template row "copy" into the first row and clones it for each later one. It
 * fills in labels, the hot mark and up to four reward icons, repositions the grid, and renames the
 * rows to their activity ids.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
/*
 * 每日限时活动
 */
public class Special_Activity : MonoBehaviour {

	public Transform activity_list;
	public Transform copy;
	
	/// <summary>
	/// Names of the child objects looked up inside every row.
	/// </summary>
	private string _condition="condition";
	private string _name="name";
	private string _time="time";
	private string _rward="rward";
	private string _action="action";
	
	public void Set_Date(ISFSObject result)
	{
		ISFSArray activity_temp=result.GetSFSArray("activitiesList");
		int len=activity_temp.Count;
		
		System.Collections.Generic.Dictionary<int,CActivity> dic_cact=new System.Collections.Generic.Dictionary<int, CActivity>();
		
		for(int i=0;i<len;i++)
		{
			ISFSObject _objc=activity_temp.GetSFSObject(i);
			CActivity _temp=new CActivity();
			_temp.start_Time=_objc.GetUtfString("startTime");
			_temp.id=_objc.GetInt("id");
			_temp.name=_objc.GetUtfString("name");
			_temp.rewardAble=_objc.GetBool("rewardAble");
			_temp.start=_objc.GetBool("start");
			_temp.require=_objc.GetUtfString("require");
			_temp.rewards=_objc.GetUtfStringArray("rewards");
			dic_cact.Add(i,_temp);
		}
		UISystemManager.uiManager.activity.everyday_list=dic_cact;
		
		
		
		Set_Info();
	}
	
	/// <summary>
	/// Reads the shared everyday_list, whose keys must run from 0 to Count-1 as Set_Date builds
	/// them.
	/// </summary>
	public void Set_Info()
	{
		System.Collections.Generic.Dictionary<int,CActivity> dic_cact=UISystemManager.uiManager.activity.everyday_list;
		int len=dic_cact.Count;
		
		int[] ids=new int[len];
		for(int i=0;i<len;i++)
		{
			CActivity _temp=dic_cact[i];
			
			Transform obj_temp=copy;
			if(i>0)
			{
				GameObject o=Instantiate(copy.gameObject) as GameObject;
				Transform copy_temp=o.transform;
				copy_temp.parent=copy.parent;
				copy_temp.localPosition=copy.localPosition;
				copy_temp.localScale=copy.localScale;
				
				obj_temp=copy_temp;
			}
			
			UILabel lab_condition=obj_temp.FindChild(_condition).GetComponent<UILabel>();
			UILabel lab_name=obj_temp.FindChild(_name).GetComponent<UILabel>();
			UILabel lab_time=obj_temp.FindChild(_time).GetComponent<UILabel>();
			UILabel lab_action=obj_temp.FindChild(_action).GetComponent<UILabel>();
			UISprite up_p=obj_temp.FindChild("present").GetComponent<UISprite>();
			UISprite hot_p=obj_temp.FindChild("hot").GetComponent<UISprite>();
			
			//是否是最热活动
			if(_temp.id ==10){
				// Activity id 10 gets the hot sprite, and its name is prefixed with entry 3 of
				// _System.pubElemt.GetCol().
				hot_p.enabled=true;
				lab_name.text=_System.pubElemt.GetCol()[3]+_temp.name;
				
			}else{
				hot_p.enabled=false;
				lab_name.text=_temp.name;
			}
			lab_condition.text=_temp.require;
			lab_time.text=_temp.start_Time;
			
			ids[i]=_temp.id;//设置id
			
			if(_temp.rewardAble){
				up_p.enabled=true;
			}else{
				up_p.enabled=false;
			}
			
			if(!_temp.start){
				lab_action.text="点击查看";
			}else{
				lab_action.text="马上开始";
			}
			
			Transform rward=obj_temp.FindChild(_rward);
			// The reward strip starts at x=170 and moves 20 left for each icon shown. Example: 3
			// rewards put it at 110.
			Vector3 cur_v3=new Vector3(170,0,0);
			int j=0;
			for(;j<dic_cact[i].rewards.Length;j++)
			{
				if(j<4)
				{
					UISprite ic=rward.GetChild(j).GetComponent<UISprite>();
					ic.spriteName=icon_name(dic_cact[i].rewards[j]);
					ic.enabled=true;
					cur_v3.x-=20;
				}else
				{
					break;
				}
			}
			rward.transform.localPosition=cur_v3;
			// Any of the four icon slots left unused are hidden, so rward needs at least four
			// children.
			for(;j<4;j++)
			{
				UISprite ic=rward.GetChild(j).GetComponent<UISprite>();
				ic.enabled=false;
			}
		}
		
		activity_list.GetComponent<UIGrid>().Reposition();
		for(int i=0;i<len;i++)
		{	//方便查找
			// Assumes child i of activity_list is still the row for dictionary entry i after
			// Reposition.
			activity_list.GetChild(i).name=ids[i].ToString();
		}
		
		
	}
	
	/// <summary>
	/// Reward keys not listed here give an empty sprite name.
	/// </summary>
	private string icon_name(string reward)
	{
		string icon_name=string.Empty;
		switch(reward)
		{
			case "gold":
			icon_name="icon_gold";
			break;
			
			case "jianghun":
			icon_name="icon_jianghun";
			break;
			
			case "reputation":
			icon_name="icon_reputation";
			break;
			
			case "assets":
			icon_name="icon_assets";
			break;
			
			case "chests":
			icon_name="icon_chests";
			break;
			
			case "experience":
			icon_name="icon_exp";
			break;
			
			case "ration":
			icon_name="icon_ration";
			break;
		}
		
		return icon_name;
	}
	

}
