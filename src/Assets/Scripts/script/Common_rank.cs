/*
 * Shows ranking boards in pages of 20 rows, five pages at most, across eight boards chosen by tab.
 * Get_list takes a server reply, shows the player's own rank and enables one page button per 20
 * entries. It then caches the array in the field for its type and draws page 1 through the
 * matching Set...List method. Each Set...List uses the first row under the tab's "list" child as a
 * template, cloning or destroying rows to fit the page, then lets the grid lay them out. change_ui
 * swaps the tab, reloads its board and requests that board's data. change_page and set_color
 * redraw from the cached array and mark the chosen page button.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
public class Common_rank : MonoBehaviour {
	/// <summary>
	/// Shows the player's own position from "myRanking", or the not-ranked text when the server
	/// sends 0; set_myrank_able hides it on the legion tabs.
	/// </summary>
	[SerializeField ]private UILabel myranking;//我自己排行

	/// <summary>
	/// Caption beside myranking, enabled and disabled together with it by set_myrank_able.
	/// </summary>
	[SerializeField ]private UILabel my_rank_tx;
	/// <summary>
	/// Each array caches the last list received for one board type, so change_page can redraw
	/// another page without a new request; each stays null until Get_list stores a reply of its
	/// type.
	/// </summary>
	private ISFSArray level_list;//等级排行
	private ISFSArray legion_list;//军团排行
	private ISFSArray legionboss_list;//团BOSS排行
	private ISFSArray asset_list;//财富排行
	private ISFSArray reputation_list;//声望排行
	private ISFSArray jianghun_list;//将魂排行
	private ISFSArray worldboss_list;//世界BOSS排行
	private ISFSArray ranking_list;//军衔排行
	
	//以上均为列表
	
	/* 
	getRanking
	type
	1.等级、2.legion、3.reputation、4.assets、5.jianghun,6.worldboss、7.legionBoss、8.ranking(军衔)
	myRanking
	我的排行
	rankingList
	排行榜列表
	
	 * */


	public Transform btn_list;//所选UI后的获取

	/// <summary>
	/// Five page buttons; pages[k] covers entries 20k to 20k+19, and Get_list enables it only when
	/// the list has more than 20k entries.
	/// </summary>
	public Transform[] pages;
	public Transform nums;//每一个大ui中的按钮
	/// <summary>
	/// Page button currently tinted yellow; null until the first set_color call.
	/// </summary>
	public UISprite choose_page;//现在所选的号码按钮

	
	
	
	
	
	/// <summary>
	/// Reads the own rank, the entry count and the board type from a ranking reply, stores the
	/// array and draws page 1. A type outside 1 to 8 stores and draws nothing, yet set_color(1)
	/// still runs.
	/// </summary>
	public void Get_list(ISFSObject result){//获得排行列表
		int myrank = result.GetInt("myRanking");
		// A rank of 0 means the player is not on this board.
		if(myrank==0){
			myranking.text="未上榜";}
		else{
			myranking.text=myrank.ToString();}
		
		ISFSArray list = result.GetSFSArray("rankingList");
		int list_count = list.Count;
		//nums
		UISystemManager.uiManager.set_enable(nums,false,false);
		// Page button k (0 to 4) is enabled when the list has more than 20k entries; for 45
		// entries buttons 0, 1 and 2 are on and 3 and 4 are off.
		if(list_count>80){
			UISystemManager.uiManager.set_enable(pages[4],true,true);}
		else{
			UISystemManager.uiManager.set_enable(pages[4],false,true);}
		if(list_count>60){
			UISystemManager.uiManager.set_enable(pages[3],true,true);}
		else{
			UISystemManager.uiManager.set_enable(pages[3],false,true);}
		if(list_count>40){
			UISystemManager.uiManager.set_enable(pages[2],true,true);}
		else{
			UISystemManager.uiManager.set_enable(pages[2],false,true);}
		if(list_count>20){
			UISystemManager.uiManager.set_enable(pages[1],true,true);}
		else{
			UISystemManager.uiManager.set_enable(pages[1],false,true);}
		if(list_count>0){
			UISystemManager.uiManager.set_enable(pages[0],true,true);}
		else{
			UISystemManager.uiManager.set_enable(pages[0],false,true);}


		// These type numbers are the same ones change_ui puts in its request, so the array lands
		// in the field of the board with that number.
		int type = result.GetInt("type");
		//1.等级、2.legion、3.reputation、4.assets、5.jianghun,6.worldboss

		switch(type){
			case 1:{level_list=list;SetLevelList(1);break;}
			case 2:{legion_list=list;SetlegionList(1);break;}
			case 3:{reputation_list=list;SetreputationList(1);break;}
			case 4:{asset_list=list;SetAssetList(1);break;}
			case 5:{jianghun_list=list;SetJianghunList(1);break;}
			case 6:{worldboss_list=list;SetworldbossList(1);break;}
			case 7:{legionboss_list=list;SetlegionbossList(1);break;}
			case 8:{ranking_list=list;SetrankingList(1);break;}

		}
		// Marks page 1 as chosen, matching the page just drawn.
		set_color(1);//将第一个页码的按钮置红；
	}

	/// <summary>
	/// Local position every list panel is reset to before a page is drawn, together with its clip
	/// range, undoing any scroll left from the last page.
	/// </summary>
	private Vector3 list_pos=new Vector3(-103.6f,130.7f,0f);
	private float clip_pos =-156.5f;
	
	/// <summary>
	/// Maps a page number to the index of its first entry: 1→0, 2→20, 3→40, 4→60, 5→80; any other
	/// number falls back to 0, the first page.
	/// </summary>
	private int page_to_start(int page){
		int page_start=0;
		switch(page){
			case 1:{page_start=0;break;}
			case 2:{page_start=20;break;}
			case 3:{page_start=40;break;}
			case 4:{page_start=60;break;}
			case 5:{page_start=80;break;}
		}
		return page_start;
	
	}

	

	//设定等级列表
	public void SetLevelList(int page){
		// Draws one page of level_list into Level_Rank/list, at most 20 rows; level_list must
		// already hold a reply from Get_list. Every Set...List below repeats this row handling
		// with different fields.
		ISFSArray list = level_list;
		int page_start=page_to_start(page);
		int count = list.Count;

		Transform rank_list = transform.FindChild("Level_Rank").FindChild("list");
		rank_list.localPosition=list_pos;
		// Clip range centered at y -156.5 with an 800 by 423.2 window, restored together with the
		// position above.
		rank_list.GetComponent<UIPanel>().clipRange = new Vector4(0,-156.5f,800f,423.2f);

		// Child 0 is the row template: it is filled as the first row and is the source of every
		// cloned row.
		Transform copy_obj = rank_list.GetChild(0);

		for(int i =0;i<20;i++){
			// Stops at the end of the data. On page 3 of 47 entries, rows 0 to 6 take indices 40
			// to 46; at i = 7, 7+40+1 = 48 > 47, so set_less destroys rows 7 onward.
			if((i+page_start+1)>count){
				set_less(rank_list,i);
				break;
			}

			ISFSObject rank_data = list.GetSFSObject(page_start+i);
	
			Transform Rank ;
			// With exactly 20 rows present they are reused in place. Otherwise row 0 is the
			// template, rows past the current child count are cloned from it under the same list,
			// and rows that already exist are reused.
			if(rank_list.GetChildCount()==20){
               Rank = rank_list.GetChild(i);}
			else{
				Rank = copy_obj;
				if(i>0){
					if((i+1)>rank_list.GetChildCount()){
						// Each clone raises the child count by one, so starting from the template
						// alone a full page clones rows 1 to 19, one per iteration. Clones start
						// at the template's position and scale.
						GameObject obj = Instantiate(copy_obj.gameObject) as GameObject;
						obj.transform.parent = copy_obj.parent;
						obj.transform.localScale = copy_obj.localScale;
						obj.transform.localPosition = copy_obj.localPosition;
						Rank = obj.transform;

					}
					else{
						Rank = rank_list.GetChild(i);
					}
				}
			}
			Transform rank_num = Rank.FindChild("rank");
			// Removes every child under the rank holder, walking backwards, before the new rank is
			// handed to ImageNumber.
			for (int j=rank_num.GetChildCount()-1;j>-1;j--){
				Destroy(rank_num.GetChild(j).gameObject);

			}
			ImageNumber num =  Rank.FindChild("rank").GetComponent<ImageNumber>();
			num.enabled=true;
            num.SetNum(rank_data.GetInt("rank"));
			
			Rank.FindChild("name").GetComponent<UILabel>().text=rank_data.GetUtfString("roleName");
			Rank.FindChild("level").GetComponent<UILabel>().text="Lv"+rank_data.GetInt("level");
			string legion_name = rank_data.GetUtfString("legionName");
			UILabel legion_label = Rank.FindChild("legion").GetComponent<UILabel>();
			// An empty legion name is shown as "-".
			if(legion_name==string.Empty){
				legion_label.text="-";}
			else{
				legion_label.text=legion_name;}
			
			
			Rank.FindChild("reputation").GetComponent<UILabel>().text=rank_data.GetInt("reputation").ToString();
			UISprite guo =Rank.FindChild("country").GetComponent<UISprite>();
			// countryId goes through set_guo, which leaves the sprite unchanged for ids other than
			// 1 to 3.
			int i_guo = rank_data.GetInt("countryId");
			set_guo(guo,i_guo);
			// Only row 0 goes to set_enable; rows cloned later in the loop are copies of the
			// template as it stands after this call.
			if(i==0){
				UISystemManager.uiManager.set_enable(Rank,true,false);}
		}
		// Rows are laid out 74 units apart; Reposition is needed because clones are created at the
		// template's position and would otherwise overlap.
		UIGrid grid = rank_list.GetComponent<UIGrid>();
		grid.cellHeight =74f;
		grid.Reposition();
	}
	
	
	//设定财富列表
	public void SetAssetList(int page){
		// Same row handling as SetLevelList over asset_list in Assets_Rank; the value column is
		// the "assets" field read as a long.
		ISFSArray list = asset_list;
		int page_start=page_to_start(page);
		int count = list.Count;

		Transform rank_list  = transform.FindChild("Assets_Rank").FindChild("list");
		rank_list.localPosition=list_pos;
		rank_list.GetComponent<UIPanel>().clipRange = new Vector4(0,-156.5f,800f,423.2f);

		
		Transform copy_obj = rank_list.GetChild(0);
		
		for(int i =0;i<20;i++){
			if((i+page_start+1)>count){
				set_less(rank_list,i);
				break;
			}
			ISFSObject rank_data = list.GetSFSObject(page_start+i);
			Transform Rank ;
			if(rank_list.GetChildCount()==20){
				Rank = rank_list.GetChild(i);}
			else{
				Rank = copy_obj;
				if(i>0){
					if((i+1)>rank_list.GetChildCount()){
						GameObject obj = Instantiate(copy_obj.gameObject) as GameObject;
						obj.transform.parent = copy_obj.parent;
						obj.transform.localScale = copy_obj.localScale;
						obj.transform.localPosition = copy_obj.localPosition;
						Rank = obj.transform;
						
					}
					else{
						Rank = rank_list.GetChild(i);
					}
				}
			}
			Transform rank_num = Rank.FindChild("rank");
			for (int j=rank_num.GetChildCount()-1;j>-1;j--){
				Destroy(rank_num.GetChild(j).gameObject);
				
			}
			ImageNumber num =  Rank.FindChild("rank").GetComponent<ImageNumber>();
			num.enabled=true;
			num.SetNum(rank_data.GetInt("rank"));
			
			Rank.FindChild("name").GetComponent<UILabel>().text=rank_data.GetUtfString("roleName");
			Rank.FindChild("level").GetComponent<UILabel>().text="Lv"+rank_data.GetInt("level");
			string legion_name = rank_data.GetUtfString("legionName");
			UILabel legion_label = Rank.FindChild("legion").GetComponent<UILabel>();
			if(legion_name==string.Empty){
				legion_label.text="-";}
			else{
				legion_label.text=legion_name;}
			
			
			Rank.FindChild("assets").GetComponent<UILabel>().text=rank_data.GetLong("assets").ToString();
			UISprite guo =Rank.FindChild("country").GetComponent<UISprite>();
			int i_guo = rank_data.GetInt("countryId");
			set_guo(guo,i_guo);
			if(i==0){
				UISystemManager.uiManager.set_enable(Rank,true,false);}
		}
		UIGrid grid = rank_list.GetComponent<UIGrid>();
		grid.cellHeight =74f;
		grid.Reposition();
	}
	
	//设定将魂列表
	
	public void SetJianghunList(int page){
		// Same row handling over jianghun_list in Jianghun_Rank; the value column reads "jianghun"
		// as a long.
		ISFSArray list = jianghun_list;
		int page_start=page_to_start(page);
		int count = list.Count;
		
		Transform rank_list  = transform.FindChild("Jianghun_Rank").FindChild("list");
		rank_list.localPosition=list_pos;
		rank_list.GetComponent<UIPanel>().clipRange = new Vector4(0,-156.5f,800f,423.2f);
		
		
		Transform copy_obj = rank_list.GetChild(0);
		
		for(int i =0;i<20;i++){
			if((i+page_start+1)>count){
				set_less(rank_list,i);
				break;
			}
			ISFSObject rank_data = list.GetSFSObject(page_start+i);
			Transform Rank ;
			if(rank_list.GetChildCount()==20){
				Rank = rank_list.GetChild(i);}
			else{
				Rank = copy_obj;
				if(i>0){
					if((i+1)>rank_list.GetChildCount()){
						GameObject obj = Instantiate(copy_obj.gameObject) as GameObject;
						obj.transform.parent = copy_obj.parent;
						obj.transform.localScale = copy_obj.localScale;
						obj.transform.localPosition = copy_obj.localPosition;
						Rank = obj.transform;
						
					}
					else{
						Rank = rank_list.GetChild(i);
					}
				}
			}
			Transform rank_num = Rank.FindChild("rank");
			for (int j=rank_num.GetChildCount()-1;j>-1;j--){
				Destroy(rank_num.GetChild(j).gameObject);
				
			}
			ImageNumber num =  Rank.FindChild("rank").GetComponent<ImageNumber>();
			num.enabled=true;
			num.SetNum(rank_data.GetInt("rank"));
			
			Rank.FindChild("name").GetComponent<UILabel>().text=rank_data.GetUtfString("roleName");
			Rank.FindChild("level").GetComponent<UILabel>().text="Lv"+rank_data.GetInt("level");
			string legion_name = rank_data.GetUtfString("legionName");
			UILabel legion_label = Rank.FindChild("legion").GetComponent<UILabel>();
			if(legion_name==string.Empty){
				legion_label.text="-";}
			else{
				legion_label.text=legion_name;}
			
			
			Rank.FindChild("jianghun").GetComponent<UILabel>().text=rank_data.GetLong("jianghun").ToString();
			UISprite guo =Rank.FindChild("country").GetComponent<UISprite>();
			int i_guo = rank_data.GetInt("countryId");
			set_guo(guo,i_guo);
			if(i==0){
				UISystemManager.uiManager.set_enable(Rank,true,false);}
		}
		UIGrid grid = rank_list.GetComponent<UIGrid>();
		grid.cellHeight =74f;
		grid.Reposition();
	}
	//设定声望列表
	public void SetreputationList(int page){
		// Same row handling over reputation_list in Reputation_Rank; like the level board, it
		// shows the int "reputation" field in the row's reputation label.
		ISFSArray list = reputation_list;
		int page_start=page_to_start(page);
		int count = list.Count;
		
		Transform rank_list  = transform.FindChild("Reputation_Rank").FindChild("list");
		rank_list.localPosition=list_pos;
		rank_list.GetComponent<UIPanel>().clipRange = new Vector4(0,-156.5f,800f,423.2f);
		
		
		Transform copy_obj = rank_list.GetChild(0);
		
		for(int i =0;i<20;i++){
			if((i+page_start+1)>count){
				set_less(rank_list,i);
				break;
			}
			ISFSObject rank_data = list.GetSFSObject(page_start+i);
			Transform Rank ;
			if(rank_list.GetChildCount()==20){
				Rank = rank_list.GetChild(i);}
			else{
				Rank = copy_obj;
				if(i>0){
					if((i+1)>rank_list.GetChildCount()){
						GameObject obj = Instantiate(copy_obj.gameObject) as GameObject;
						obj.transform.parent = copy_obj.parent;
						obj.transform.localScale = copy_obj.localScale;
						obj.transform.localPosition = copy_obj.localPosition;
						Rank = obj.transform;
						
					}
					else{
						Rank = rank_list.GetChild(i);
					}
				}
			}
			Transform rank_num = Rank.FindChild("rank");
			for (int j=rank_num.GetChildCount()-1;j>-1;j--){
				Destroy(rank_num.GetChild(j).gameObject);
				
			}
			ImageNumber num =  Rank.FindChild("rank").GetComponent<ImageNumber>();
			num.enabled=true;
			num.SetNum(rank_data.GetInt("rank"));
			
			Rank.FindChild("name").GetComponent<UILabel>().text=rank_data.GetUtfString("roleName");
			Rank.FindChild("level").GetComponent<UILabel>().text="Lv"+rank_data.GetInt("level");
			string legion_name = rank_data.GetUtfString("legionName");
			UILabel legion_label = Rank.FindChild("legion").GetComponent<UILabel>();
			if(legion_name==string.Empty){
				legion_label.text="-";}
			else{
				legion_label.text=legion_name;}
			
			
			Rank.FindChild("reputation").GetComponent<UILabel>().text=rank_data.GetInt("reputation").ToString();
			UISprite guo =Rank.FindChild("country").GetComponent<UISprite>();
			int i_guo = rank_data.GetInt("countryId");
			set_guo(guo,i_guo);
			if(i==0){
				UISystemManager.uiManager.set_enable(Rank,true,false);}
		}
		UIGrid grid = rank_list.GetComponent<UIGrid>();
		grid.cellHeight =74f;
		grid.Reposition();
	}
	//设定世界boss列表
	public void SetworldbossList(int page){
		// Same row handling over worldboss_list in Worldboss_Rank; the int "damage" field goes
		// into the row's "hurt" label, and the entry count is written to the Unity log.
		ISFSArray list = worldboss_list;
		int page_start=page_to_start(page);
		int count = list.Count;
		Debug.Log(count);
		Transform rank_list  = transform.FindChild("Worldboss_Rank").FindChild("list");
		rank_list.localPosition=list_pos;
		rank_list.GetComponent<UIPanel>().clipRange = new Vector4(0,-156.5f,800f,423.2f);
		
		
		Transform copy_obj = rank_list.GetChild(0);
		
		for(int i =0;i<20;i++){
			if((i+page_start+1)>count){
				set_less(rank_list,i);
				break;
			}
			ISFSObject rank_data = list.GetSFSObject(page_start+i);
			Transform Rank ;
			if(rank_list.GetChildCount()==20){
				Rank = rank_list.GetChild(i);}
			else{
				Rank = copy_obj;
				if(i>0){
					if((i+1)>rank_list.GetChildCount()){
						GameObject obj = Instantiate(copy_obj.gameObject) as GameObject;
						obj.transform.parent = copy_obj.parent;
						obj.transform.localScale = copy_obj.localScale;
						obj.transform.localPosition = copy_obj.localPosition;
						Rank = obj.transform;
						
					}
					else{
						Rank = rank_list.GetChild(i);
					}
				}
			}
			Transform rank_num = Rank.FindChild("rank");
			for (int j=rank_num.GetChildCount()-1;j>-1;j--){
				Destroy(rank_num.GetChild(j).gameObject);
				
			}
			ImageNumber num =  Rank.FindChild("rank").GetComponent<ImageNumber>();
			num.enabled=true;
			num.SetNum(rank_data.GetInt("rank"));
			
			Rank.FindChild("name").GetComponent<UILabel>().text=rank_data.GetUtfString("roleName");
			Rank.FindChild("level").GetComponent<UILabel>().text="Lv"+rank_data.GetInt("level");
			string legion_name = rank_data.GetUtfString("legionName");
			UILabel legion_label = Rank.FindChild("legion").GetComponent<UILabel>();
			if(legion_name==string.Empty){
				legion_label.text="-";}
			else{
				legion_label.text=legion_name;}
			
			
			Rank.FindChild("hurt").GetComponent<UILabel>().text=rank_data.GetInt("damage").ToString();
			UISprite guo =Rank.FindChild("country").GetComponent<UISprite>();
			int i_guo = rank_data.GetInt("countryId");
			set_guo(guo,i_guo);
			if(i==0){
				UISystemManager.uiManager.set_enable(Rank,true,false);}
		}
		UIGrid grid = rank_list.GetComponent<UIGrid>();
		grid.cellHeight =74f;
		grid.Reposition();
	}
	
	//设定军衔列表
	public void SetrankingList(int page){
		// Same row handling over ranking_list in Ranking_Rank. It has no value column, and the
		// "legion" label shows "officeType" instead, with "-" when that is empty.
		ISFSArray list = ranking_list;
		int page_start=page_to_start(page);
		int count = list.Count;
		
		Transform rank_list  = transform.FindChild("Ranking_Rank").FindChild("list");
		rank_list.localPosition=list_pos;
		rank_list.GetComponent<UIPanel>().clipRange = new Vector4(0,-156.5f,800f,423.2f);
		
		
		Transform copy_obj = rank_list.GetChild(0);
		
		for(int i =0;i<20;i++){
			if((i+page_start+1)>count){
				set_less(rank_list,i);
				break;
			}
			ISFSObject rank_data = list.GetSFSObject(page_start+i);
			Transform Rank ;
			if(rank_list.GetChildCount()==20){
				Rank = rank_list.GetChild(i);}
			else{
				Rank = copy_obj;
				if(i>0){
					if((i+1)>rank_list.GetChildCount()){
						GameObject obj = Instantiate(copy_obj.gameObject) as GameObject;
						obj.transform.parent = copy_obj.parent;
						obj.transform.localScale = copy_obj.localScale;
						obj.transform.localPosition = copy_obj.localPosition;
						Rank = obj.transform;
						
					}
					else{
						Rank = rank_list.GetChild(i);
					}
				}
			}
			Transform rank_num = Rank.FindChild("rank");
			for (int j=rank_num.GetChildCount()-1;j>-1;j--){
				Destroy(rank_num.GetChild(j).gameObject);
				
			}
			ImageNumber num =  Rank.FindChild("rank").GetComponent<ImageNumber>();
			num.enabled=true;
			num.SetNum(rank_data.GetInt("rank"));
			
			Rank.FindChild("name").GetComponent<UILabel>().text=rank_data.GetUtfString("roleName");
			Rank.FindChild("level").GetComponent<UILabel>().text="Lv"+rank_data.GetInt("level");
			string legion_name = rank_data.GetUtfString("officeType");
			UILabel legion_label = Rank.FindChild("legion").GetComponent<UILabel>();
			if(legion_name==string.Empty){
				legion_label.text="-";}
			else{
				legion_label.text=legion_name;}
			
			UISprite guo =Rank.FindChild("country").GetComponent<UISprite>();
			int i_guo = rank_data.GetInt("countryId");
			set_guo(guo,i_guo);
			if(i==0){
				UISystemManager.uiManager.set_enable(Rank,true,false);}
		}
		UIGrid grid = rank_list.GetComponent<UIGrid>();
		grid.cellHeight =74f;
		grid.Reposition();
	}
	
	//设定军团列表
	public void SetlegionList(int page){
		// Rows here describe legions: the name label shows "legionUserRoleName", and the "mans"
		// label shows members as current/max, for example "18/30".
		ISFSArray list = legion_list;
		int page_start=page_to_start(page);
		int count = list.Count;
		
		Transform rank_list  = transform.FindChild("Legion_Rank").FindChild("list");
		rank_list.localPosition=list_pos;
		rank_list.GetComponent<UIPanel>().clipRange = new Vector4(0,-156.5f,800f,423.2f);
		
		
		Transform copy_obj = rank_list.GetChild(0);
		
		for(int i =0;i<20;i++){
			if((i+page_start+1)>count){
				set_less(rank_list,i);
				break;
			}
			ISFSObject rank_data = list.GetSFSObject(page_start+i);
			Transform Rank ;
			if(rank_list.GetChildCount()==20){
				Rank = rank_list.GetChild(i);}
			else{
				Rank = copy_obj;
				if(i>0){
					if((i+1)>rank_list.GetChildCount()){
						GameObject obj = Instantiate(copy_obj.gameObject) as GameObject;
						obj.transform.parent = copy_obj.parent;
						obj.transform.localScale = copy_obj.localScale;
						obj.transform.localPosition = copy_obj.localPosition;
						Rank = obj.transform;
						
					}
					else{
						Rank = rank_list.GetChild(i);
					}
				}
			}
			Transform rank_num = Rank.FindChild("rank");
			for (int j=rank_num.GetChildCount()-1;j>-1;j--){
				Destroy(rank_num.GetChild(j).gameObject);
				
			}
			ImageNumber num =  Rank.FindChild("rank").GetComponent<ImageNumber>();
			num.enabled=true;
			num.SetNum(rank_data.GetInt("rank"));
			
			Rank.FindChild("name").GetComponent<UILabel>().text=rank_data.GetUtfString("legionUserRoleName");
			int level= rank_data.GetInt("level");
			Rank.FindChild("level").GetComponent<UILabel>().text="Lv"+level;
			string legion_name = rank_data.GetUtfString("legionName");
			UILabel legion_label =Rank.FindChild("legion").GetComponent<UILabel>();
			if(legion_name==string.Empty){
				legion_label.text="-";}
			else{
				legion_label.text=legion_name;}
			
			UILabel mans_label = Rank.FindChild("mans").GetComponent<UILabel>();
			int now_mans = rank_data.GetInt("legionMemberCount");
			int max_mans = rank_data.GetInt("maxMemberCount");
			mans_label.text= (now_mans+"/"+max_mans);
			
			UISprite guo =Rank.FindChild("country").GetComponent<UISprite>();
			int i_guo = rank_data.GetInt("countryId");
			set_guo(guo,i_guo);
			if(i==0){
				UISystemManager.uiManager.set_enable(Rank,true,false);}
		}
		UIGrid grid = rank_list.GetComponent<UIGrid>();
		grid.cellHeight =74f;
		grid.Reposition();
	}
	
	//设定军团Boss
	public void SetlegionbossList(int page){
		// Like SetlegionList over legionboss_list in Legionboss_Rank, but the name comes from
		// "leaderUserRoleName" and the level label from "legionBossLevel".
		ISFSArray list = legionboss_list;
		int page_start=page_to_start(page);
		int count = list.Count;
		
		Transform rank_list  = transform.FindChild("Legionboss_Rank").FindChild("list");
		rank_list.localPosition=list_pos;
		rank_list.GetComponent<UIPanel>().clipRange = new Vector4(0,-156.5f,800f,423.2f);
		
		
		Transform copy_obj = rank_list.GetChild(0);
		
		for(int i =0;i<20;i++){
			if((i+page_start+1)>count){
				set_less(rank_list,i);
				break;
			}
			ISFSObject rank_data = list.GetSFSObject(page_start+i);
			Transform Rank ;
			if(rank_list.GetChildCount()==20){
				Rank = rank_list.GetChild(i);}
			else{
				Rank = copy_obj;
				if(i>0){
					if((i+1)>rank_list.GetChildCount()){
						GameObject obj = Instantiate(copy_obj.gameObject) as GameObject;
						obj.transform.parent = copy_obj.parent;
						obj.transform.localScale = copy_obj.localScale;
						obj.transform.localPosition = copy_obj.localPosition;
						Rank = obj.transform;
						
					}
					else{
						Rank = rank_list.GetChild(i);
					}
				}
			}
			Transform rank_num = Rank.FindChild("rank");
			for (int j=rank_num.GetChildCount()-1;j>-1;j--){
				Destroy(rank_num.GetChild(j).gameObject);
				
			}
			ImageNumber num =  Rank.FindChild("rank").GetComponent<ImageNumber>();
			num.enabled=true;
			num.SetNum(rank_data.GetInt("rank"));
			
			Rank.FindChild("name").GetComponent<UILabel>().text=rank_data.GetUtfString("leaderUserRoleName");
			int level= rank_data.GetInt("legionBossLevel");
			Rank.FindChild("level").GetComponent<UILabel>().text="Lv"+level;
			string legion_name = rank_data.GetUtfString("legionName");
			UILabel legion_label =Rank.FindChild("legion").GetComponent<UILabel>();
			if(legion_name==string.Empty){
				legion_label.text="-";}
			else{
				legion_label.text=legion_name;}
			
			UILabel mans_label = Rank.FindChild("mans").GetComponent<UILabel>();
			int now_mans = rank_data.GetInt("legionMemberCount");
			int max_mans = rank_data.GetInt("maxMemberCount");
			mans_label.text= (now_mans+"/"+max_mans);
			
			UISprite guo =Rank.FindChild("country").GetComponent<UISprite>();
			int i_guo = rank_data.GetInt("countryId");
			set_guo(guo,i_guo);
			if(i==0){
				UISystemManager.uiManager.set_enable(Rank,true,false);}
		}
		UIGrid grid = rank_list.GetComponent<UIGrid>();
		grid.cellHeight =74f;
		grid.Reposition();
	}
	
	
	//国籍更改
	private void set_guo(UISprite guo,int i){
		// Picks the country sprite for countryId 1, 2 or 3; any other id keeps the sprite already
		// on the row, which for a reused or cloned row comes from an earlier entry.
		if(i==1){
			guo.spriteName="shu";
		}
		else if(i==2){
			guo.spriteName="wei";
		}
		else if(i==3){
			guo.spriteName="wu";
		}
		
	}
	
	
	
	//隐藏list遗留child
	private void set_less(Transform _list,int num){
		// Destroys every child of _list from index num to the end, trimming rows left from a
		// longer page; Unity removes destroyed objects at the end of the frame.
		int list_count = _list.GetChildCount();
		for(int i=num;i<list_count;i++){
			Destroy(_list.GetChild(i).gameObject);
		}//delete childern
	}
	//界面切换
	private string now_ui="Level_Rank";
	/// <summary>
	/// Switches to the tab called name and requests its data; selecting the tab already open does
	/// nothing.
	/// </summary>
	public void change_ui(string name){
		if(name==now_ui)
			return;
		// The old tab button gets sprite btn1 and the new one btn2 before the board objects are
		// swapped.
		btn_list.FindChild(now_ui).FindChild("bg").GetComponent<UISlicedSprite>().spriteName="btn1";
		btn_list.FindChild(name).FindChild("bg").GetComponent<UISlicedSprite>().spriteName="btn2";
		// The open board object is destroyed, and the one called name is loaded under this
		// transform through GetLoadUI.
		Destroy(transform.FindChild(now_ui).gameObject);
		UISystemManager.uiManager.GetLoadUI("Common_rank",transform,name,false);
		now_ui=name;
		// type stays 0 for a name not in the switch. The legion and legion boss tabs set type_1 to
		// false, which hides the own-rank labels.
		int type=0;
		bool type_1=true;
		//1.等级、2.legion、3.reputation、4.assets、5.jianghun,6.worldboss、7.军团boss
		switch(name){
		case "Assets_Rank":{type=4;break;}
		case "Legion_Rank":{type=2;type_1=false;break;}
		case "Legionboss_Rank":{type=7;type_1=false;break;}
		case "Level_Rank":{type=1;break;}
		case "Ranking_Rank":{type=8;break;}
		case "Reputation_Rank":{type=3;break;}
		case "Worldboss_Rank":{type=6;break;}
		case "Jianghun_Rank":{type=5;break;}
		}
		set_myrank_able(type_1);
		// Sends "Ranking.getRanking" with the type number; these numbers are the cases Get_list
		// maps to list fields.
		SFSObject objsent = new SFSObject();
		objsent.PutInt("type",type);
		_System.netWorld.Sendqestion("Ranking.getRanking",objsent,false);
		
	}
	//换页处理
	public void change_page(int page){
		
		// Redraws page 1 to 5 of the open tab from its cached list without a new request; that
		// list must already be filled by Get_list.
		switch (now_ui) {
			case "Assets_Rank":{
				SetAssetList(page);
				break;
			}
			case "Legion_Rank":{
				SetlegionList(page);
				break;
			}
			case "Legionboss_Rank":{
				SetlegionbossList(page);
				break;
			}
			case "Level_Rank":{
				SetLevelList(page);
				break;
			}
			case "Ranking_Rank":{
				SetrankingList(page);
				break;
			}
			case "Reputation_Rank":{
				SetreputationList(page);
				break;
			}
			case "Worldboss_Rank":{
				SetworldbossList(page);
				break;
			}
			case "Jianghun_Rank":{
				SetJianghunList(page);
				break;
			}
		}
	}
	//页面颜色置换
	public void set_color(int num){
		// Tints the button for page num (1 to 5, index num-1) yellow and turns the previously
		// chosen button back to white.
		UISprite sprite = pages[num-1].GetComponent<UISprite>();
		// On the first call there is no earlier button to reset.
		if(choose_page==null){
			choose_page=sprite;
		}
		else{
			choose_page.color=Color.white;
		}
		sprite.color=Color.yellow;
		choose_page=sprite;
	}
	
	/// <summary>
	/// Shows or hides the own-rank value and its caption together.
	/// </summary>
	private void set_myrank_able(bool type){
		my_rank_tx.enabled=type;
		myranking.enabled=type;
	}
}
