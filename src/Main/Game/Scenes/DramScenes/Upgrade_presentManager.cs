/*
 * Runs the level-up reward activity panel. Start requests the activity data, and Set_Present fills
 * the fixed slots, caches each tier's items by slot index and selects slot 0. Set_item_choose
 * moves the highlight and starts set_item, which destroys the old clones and lists the chosen
 * tier's items by reusing and cloning the template "copy". Unlike the recharge panel, there are no
 * fixed extra entries or special tier, and copy is never hidden.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
/*
 * 冲级奖励活动
 */
public class Upgrade_presentManager : MonoBehaviour 
{
	
	[SerializeField]
	private UIAtlas money_atlas;
	[SerializeField]
	private UIAtlas fengmoshi_atlas;
	[SerializeField]
	private UIAtlas yushi_atlas;//玉石
	

	[SerializeField]
	private UILabel main_name;
	[SerializeField]
	private Transform copy;
	[SerializeField]
	private UIGrid		uig;
	[SerializeField]
	public UISlicedSprite light;//蓝色篷背景
	[SerializeField]
	private Transform[]persent_list;

	struct persent_item
	{
		public string toolIndexName;//物品编号
		public string toolName;
		public int toolCount;
	}
	
	/// <summary>
	/// Keyed by position in rewardList, starting at 0.
	/// </summary>
	private System.Collections.Generic.Dictionary<int,persent_item[]> persent_item_list=new System.Collections.Generic.Dictionary<int, persent_item[]>();//每天物品信息
	
	void Start ()
	{
	
		_System.netWorld.SendQuestionScenceInfo("ActivityOpen.getActivityOpenUpgradeLevelInfo",false);
	}

	/// <summary>
	/// persent_list needs a slot for each entry in rewardList. Entries are added with
	/// Dictionary.Add, so a second call on the same instance throws on the repeated keys.
	/// </summary>
	public void Set_Present(ISFSObject result)
	{

		main_name.text=result.GetUtfString("activityName");
		
		ISFSArray persent_arr=result.GetSFSArray("rewardList");
		int len=persent_arr.Count;
		if(len<10)
		{
			UnityEngine.Debug.Log("奖励数量不足10个");
		}
		
		for(int i=0;i<len;i++)
		{
			ISFSObject reward_template =persent_arr.GetSFSObject(i);
			int day=reward_template.GetInt("numId");
			string reward_name=reward_template.GetUtfString("libaoName");
			
			Transform persent_tran=persent_list[i];
			Transform btn_get=persent_tran.FindChild("btn_get");
			Upgrade_click btn=btn_get.GetComponent<Upgrade_click>();
			
			int btn_state=reward_template.GetInt("state");//领取状态 0 未通过 1 可领取 2 已领取
			// Any state other than 1 greys and disables the button, and state 2 also shows the
			// claimed mark and text.
			if(btn_state!=1)
			{
				btn_get.GetComponent<BoxCollider>().enabled=false;
				//置灰 
				btn_get.FindChild("Background").GetComponent<UISlicedSprite>().spriteName="btn_grey";
			}
			if(btn_state==2)//已领取
			{
				persent_tran.FindChild("get").GetComponent<UISprite>().enabled=true;
				btn_get.FindChild("label").GetComponent<UILabel>().text="已领";
			}

			// Upgrade_click sends this numId when the reward is claimed.
			btn.reward_id=day;
			persent_tran.FindChild("day").GetComponent<UILabel>().text="第"+day+"重";
			persent_tran.FindChild("name").GetComponent<UILabel>().text=reward_name;
			
			ISFSArray items =reward_template.GetSFSArray("toolList");
			int len1=items.Count;//礼包中物品个数
			persent_item[] item_arr=new persent_item[len1];
			for(int j=0;j<len1;j++)
			{
				ISFSObject item=items.GetSFSObject(j);
				persent_item item_=new persent_item();
				item_.toolIndexName=item.GetUtfString("toolIndexName");
				item_.toolName=item.GetUtfString("toolName");
				item_.toolCount=item.GetInt("toolCount");
				
				item_arr[j]=item_;
			}
			persent_item_list.Add(i,item_arr);

		}
		
		
		Set_item_choose(persent_list[0],0);
	}
	
	public void Set_item_choose(Transform tran,int num)
	{
		
		UISlicedSprite cur_light=tran.FindChild("bg_light").GetComponent<UISlicedSprite>();
		// Re-selecting the highlighted slot returns before the list is rebuilt.
		if(light==cur_light) return;
		
		if(light!=null) 
		{
			light.enabled=false;
			light=cur_light;
			light.enabled=true;
		}else
		{
			light=cur_light;
			light.enabled=true;
		}
		
		StartCoroutine(set_item(num));
	}
	
	IEnumerator set_item(int num)
	{
		// Waits one frame so the clones destroyed in clear_item are gone before the grid is
		// counted.
		yield return clear_item();
		
		persent_item[] presents=persent_item_list[num];
		int count=presents.Length;

		for(int i=0;i<count;i++)
		{

			Transform _tran;
			_tran=copy;
			// copy becomes the first entry, and every later entry is a clone given copy's parent,
			// position and scale.
			if(i>0)
			{
				GameObject o=Instantiate(copy.gameObject) as GameObject;
				_tran=o.transform;
				_tran.parent=copy.parent;
				_tran.localPosition=copy.localPosition;
				_tran.localScale=copy.localScale;
			}

				UISprite _icon=_tran.FindChild("icon").GetComponent<UISprite>();
				set_atlas(_icon,presents[i].toolIndexName);
				_tran.FindChild("name").GetComponent<UILabel>().text=presents[i].toolName+"x"+presents[i].toolCount; 
			
		}
		set_item_pos();
	}
	
	/// <summary>
	/// Same as the recharge panel's set_atlas, but "boss" is not a currency key here, so it would
	/// be looked up in toolinfo.
	/// </summary>
	private void set_atlas(UISprite u_p,string index)
	{
		switch(index)
		{
		case "gold":
		case "assets":
		case "jianghun":
		case "reputation":
			u_p.atlas=money_atlas;
			u_p.spriteName=index;
			return ;
		}
		
		Tools _tool=_System.dateBase.toolinfo[index];
		int type=_tool.type;
		switch(type)
		{
		case 1:
			u_p.atlas=fengmoshi_atlas;
			break;
		case 4:
			u_p.atlas=yushi_atlas;
			break;
		}
		
		u_p.spriteName=_tool.tu_name;
	}
	
	/// <summary>
	/// Destroys children from the last index down to 1 and keeps child 0. copy stays visible, so
	/// the next list overwrites it.
	/// </summary>
	private bool clear_item()
	{
		int sum=copy.parent.GetChildCount();
		Transform parent=copy.parent;
		if(sum>1)
		{
			for(int i=sum-1;i<sum &&i>0;i--)
			{
				Destroy(parent.GetChild(i).gameObject);
			}
		}
		
		return true;
		
	}
	
	private void set_item_pos()
	{
		// Example: 3 children shift the grid to x=-120 before Reposition.
		uig.transform.localPosition=new Vector3((uig.transform.GetChildCount()-1)*-60 , -230 , 0);
		uig.Reposition();
	}
	
}
