/*
 * Shows a gem-combining slot. Setbaoshi_info fills up to four gem icons from the chosen stack and
 * records whether combining is possible. show_msg shows the resulting gem's name, effect text,
 * icon and cost from a server reply, and the clear methods blank those parts again. The gem list
 * is filled and removed through an EquipListChoose component on the baoshi_list child.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class HCManager : MonoBehaviour {
	
	
	
	public UISlicedSprite guang;
	public UISprite back_light;
	public UISprite jewel;
	public UILabel hecheng;
	
	public UILabel name;
	public UILabel xiaoguo;
	
	/// <summary>
	/// Set by Setbaoshi_info: true only when the chosen stack has at least four gems.
	/// </summary>
	public  bool canhecheng;
	
	/////////////-------------  宝石合成  --------------
	
	public UILabel cost;
	public Transform cost_p;
	
	public void SetBaoshiList(Dictionary<int,CitemInfo> _list)
	{
		// Without a baoshi_list child the list is left unfilled and no error is raised.
		Transform equip_list = transform.FindChild("baoshi_list");
		if(equip_list==null)
			return;
		StartCoroutine(equip_list.GetComponent<EquipListChoose>().SetEquipCount_baoshi_cost(_list));
	}
	
	public void destory_list()
	{
		Transform equip_list = transform.FindChild("baoshi_list");
		equip_list.GetComponent<EquipListChoose>().deleterole();
	}
	
	public void Set_hecheng_coll(bool can)
	{
		hecheng.transform.parent.GetComponent<BoxCollider>().enabled = can;
	}
	
	public void Setbaoshi_info(CitemInfo yushi)
	{

		int i_count = 0;
		clear_xiaoguo();
		Tools t = _System.dateBase.toolinfo[yushi.toolIndexName];
		Set_hecheng_coll(true);
		
		// Shows baoshi1 to baoshi4 for up to four gems. i_count ends at the smaller of count and
		// 4, then goes up by one to point at the first slot to hide. With count 2, baoshi1 and
		// baoshi2 show, i_count becomes 3, and baoshi3 and baoshi4 are hidden. With 4 or more it
		// becomes 5, nothing is hidden and combining is allowed.
		for(int i=1;i<yushi.count+1;i++)
		{
			UISprite baoshi = transform.FindChild("baoshi"+i.ToString()).GetComponent<UISprite>();
			baoshi.enabled = true;
			baoshi.spriteName = t.tu_name;
			i_count = i;
			if(i==4)
				break;
		}
		i_count++;
		if(i_count==5)
		{
			guang.enabled = true;
			back_light.enabled = true;
			canhecheng = true;
		}
		else
		{
			back_light.enabled = false;
			guang.enabled = true;
			canhecheng = false;
		} 
		for(;i_count<5;i_count++)
		{
			UISprite baoshi = transform.FindChild("baoshi"+i_count.ToString()).GetComponent<UISprite>();
			baoshi.enabled = false;
		}
		jewel.enabled = false;
		hecheng.enabled = true;
		
	}
	
	public void show_msg(ISFSObject result)
	{
		ISFSObject newJade = result.GetSFSObject("newJade");
		int compoundCost = result.GetInt("compoundCost");
		string jade_type = newJade.GetUtfString("toolIndexName");
		string jade_name = newJade.GetUtfString("name");
		name.text = jade_name;
		string jade_xiao = newJade.GetUtfString("tooDesc");
		// The effect text goes through ystUI's sub_plus when that UI exists, otherwise through
		// sbfUI's.
		xiaoguo.text = UISystemManager.uiManager.ystUI != null ? UISystemManager.uiManager.ystUI.sub_plus(jade_xiao) : UISystemManager.uiManager.sbfUI.sub_plus(jade_xiao); 
		cost.text = compoundCost.ToString();
		UISystemManager.uiManager.set_enable(cost_p,true,false);
		Tools t = _System.dateBase.toolinfo[jade_type];
		jewel.spriteName = t.tu_name;
		
		
	}
	
	public void clear_tx()
	{
		// Hides all four gem slots, then clears and hides the cost.
		for(int i=1;i<5;i++)
		{
			UISprite baoshi = transform.FindChild("baoshi"+i.ToString()).GetComponent<UISprite>();
			baoshi.enabled = false;
		}
		cost.text = string.Empty;
		UISystemManager.uiManager.set_enable(cost_p,false,false);
	}
	
	public void clear_xiaoguo()
	{
		name.text = string.Empty;
		xiaoguo.text = string.Empty;
	}
	
	public int choose_id;

	
	
}
