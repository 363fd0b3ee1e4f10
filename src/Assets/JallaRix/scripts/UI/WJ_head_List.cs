/*
 * Fills a panel of hero head slots from a dictionary of heroes. Start caches the panel and its
 * first child as the clone template. Set_head_List writes each hero into one slot, adding clones
 * first when there are more than six heroes. Set_Head_Choose moves the highlight sprite from the
 * previous slot to the new one. Reset_List blanks the first slot and rebuilds the panel as six
 * empty slots.
 */
using UnityEngine;
using System.Collections.Generic;

public class WJ_head_List : MonoBehaviour {
	//存放人物的panel
	public Transform list_panel;
	//用於複製的預設物件
	public Transform copy;
	//當前選中的物件
	public Transform choose;

	void Start () {
		// Start must run before Set_head_List or Reset_List, because both read list_panel, and
		// Set_head_List also needs copy.
		list_panel = transform.FindChild("Panel");
		copy = list_panel.GetChild(0);
	}
	//UI初始化英雄列表
	public void Set_head_List(Dictionary<int,CHero> _list)
	{
		int count = _list.Count;
		if( count == 0)return ;
		// Col holds prefix strings indexed by quality; a hero of quality q uses Col[q - 1], so
		// quality must be 1 or more.
		string[] Col = _System.Instance.GetComponent<PublicElement>().GetCol();
		// Up to six heroes are written into existing slots in place, so the panel needs at least
		// count children; for example, four heroes fill children 0 to 3 and leave 4 and 5 as they
		// were.
		if(count < 7)
		{
			int num = 0;
			foreach(CHero hero in _list.Values)
			{
				Transform itrans = list_panel.GetChild(num);
				UISprite head = itrans.FindChild("head").FindChild("head").GetComponent<UISprite>();
				UISprite inwar = itrans.FindChild("inwar").GetComponent<UISprite>();
				UISprite no_man = itrans.FindChild("no_man").GetComponent<UISprite>();
				UILabel level = itrans.FindChild("level").GetComponent<UILabel>();
				UILabel name = itrans.FindChild("name").GetComponent<UILabel>();
				UISprite xian = itrans.FindChild("xian").GetComponent<UISprite>();
				YSTClick ystc = itrans.GetComponent<YSTClick>();
				if(ystc != null)
					ystc.SetId(hero.id);
				GDClick gdc = itrans.GetComponent<GDClick>();
				if(gdc != null)
					gdc.SetId(hero.id);
				DJTClick djtc = itrans.GetComponent<DJTClick>();
				if(djtc != null)
					djtc.SetId(hero.id);
				SBFClick sbfc = itrans.GetComponent<SBFClick>();
				if(sbfc != null)
					sbfc.SetId(hero.id);
				head.spriteName = hero.head;
				head.enabled = true;
				// The in-war marker is only ever switched on here; Reset_List is the code that
				// turns it off.
				if(hero.inWar)
				{
					inwar.enabled = true;
				}
				no_man.enabled = false;
				xian.enabled = true;
				level.text = "Lv" + hero.level;
				level.enabled = true;
				string h_name = Col[hero.quality - 1];
				// Hero id 0 shows the fixed name 主公 and the player's avatar head instead of its
				// own head sprite, and that name is written back into the hero object.
				if(hero.id == 0)
				{
					hero.name = "主公";
					head.spriteName = _System.pubElemt.GetHeadName(_System.gamedate.GetMainDate().avataId);
				}
				name.text = h_name + hero.name;
				name.enabled = true;
				num++;
			}
		}else
		{
			// For seven or more heroes, count - 6 clones of the template are added to the six
			// existing slots; for example, nine heroes add three clones for nine slots.
			int num = count - 6 ;int indexid = 0;
			for(indexid = 0 ; indexid < num; indexid++)
			{
				GameObject go = Instantiate(copy.gameObject) as GameObject;
				go.layer = 8;
				go.transform.parent = list_panel;
				go.transform.localScale = copy.localScale;
				go.transform.localPosition = copy.localPosition;
				go.transform.name = copy.name;
			}
			indexid = 0;
			foreach(CHero hero in _list.Values)
			{
				Transform itrans = list_panel.GetChild(indexid);
				UISprite head = itrans.FindChild("head").FindChild("head").GetComponent<UISprite>();
				UISprite inwar = itrans.FindChild("inwar").GetComponent<UISprite>();
				UISprite no_man = itrans.FindChild("no_man").GetComponent<UISprite>();
				UILabel level = itrans.FindChild("level").GetComponent<UILabel>();
				UILabel name = itrans.FindChild("name").GetComponent<UILabel>();
				UISprite xian = itrans.FindChild("xian").GetComponent<UISprite>();
				YSTClick ystc = itrans.GetComponent<YSTClick>();
				if(ystc != null)
					ystc.SetId(hero.id);
				GDClick gdc = itrans.GetComponent<GDClick>();
				if(gdc != null)
					gdc.SetId(hero.id);
				DJTClick djtc = itrans.GetComponent<DJTClick>();
				if(djtc != null)
					djtc.SetId(hero.id);
				SBFClick sbfc = itrans.GetComponent<SBFClick>();
				if(sbfc != null)
					sbfc.SetId(hero.id);
				head.spriteName = hero.head;
				head.enabled = true;
				if(hero.inWar)
				{
					inwar.enabled = true;
				}
				no_man.enabled = false;
				xian.enabled = true;
				level.text = "Lv" + hero.level;
				level.enabled = true;
				string h_name = Col[hero.quality - 1];
				if(hero.id == 0)
				{
					hero.name = "主公";
					head.spriteName = _System.pubElemt.GetHeadName(_System.gamedate.GetMainDate().avataId);
				}
				name.text = h_name + hero.name;
				name.enabled = true;
				indexid++;
			}
			// Only this branch repositions the grid, because only this branch adds children.
			list_panel.GetComponent<UIGrid>().Reposition();
		}
	}
	//选择头像显示
	public void Set_Head_Choose(Transform tran)
	{
		// Choosing the current slot again does nothing. Otherwise the new slot's Background gets
		// head_choose1 and the previous slot, if any, goes back to head_choose0.
		if(tran == choose)return ;
		tran.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = "head_choose1";
		if(choose != null)
		choose.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = "head_choose0";
		choose = tran;
	}
	public void Reset_List()
	{
		// Child 0 is kept as the template and blanked, every other child is destroyed, and five
		// fresh clones of child 0 are added, which leaves six empty slots.
		int count = list_panel.GetChildCount();
		Transform itrans = list_panel.GetChild(0);
		UISprite head = itrans.FindChild("head").FindChild("head").GetComponent<UISprite>();
		UISprite inwar = itrans.FindChild("inwar").GetComponent<UISprite>();
		UISprite no_man = itrans.FindChild("no_man").GetComponent<UISprite>();
		UILabel level = itrans.FindChild("level").GetComponent<UILabel>();
		UILabel name = itrans.FindChild("name").GetComponent<UILabel>();
		UISprite xian = itrans.FindChild("xian").GetComponent<UISprite>();
		head.enabled = false;
		inwar.enabled = false;
		no_man.enabled = true;
		xian.enabled = false;
		level.text = string.Empty;
		name.text = string.Empty;
		// Destroy takes effect only at the end of the frame, so the old children stay under the
		// panel until then.
		for(int i = 1 ; i < count ; i ++)
		{
			Destroy(list_panel.GetChild(i).gameObject);
		}
		for(int i = 0 ; i < 5 ; i ++)
		{
			GameObject go = Instantiate(itrans.gameObject) as GameObject;
			go.layer = 8;
			go.transform.parent = list_panel;
			go.transform.localScale = itrans.localScale;
			go.transform.localPosition = itrans.localPosition;
		}
		list_panel.GetComponent<UIGrid>().Reposition();
	}
}
