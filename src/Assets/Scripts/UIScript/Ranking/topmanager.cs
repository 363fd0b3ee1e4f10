/*
 * Requests the hero ranking on Awake. In set_info it fills one row per ranked player, reusing top1
 * and cloning it as top2, top3 and so on, before UIGrid repositions the rows.
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

public class topManager : UnityEngine.MonoBehaviour 
{
	public UnityEngine.Transform _tran;

	void Awake()
	{
		_System.netWorld.SendQuestionScenceInfo("Challenge.getHeroRanking", false);
	}

	public void set_info(ISFSObject result)
	{
		// heroRanking is an object, not an array: its entries are keyed by the strings "1" to
		// count, hence the (i+1).ToString() lookup.
		ISFSObject array = result.GetSFSObject("heroRanking");

		int count = array.Size();
		
		for (int i = 0; i < count; i++) 
		{
			UnityEngine.Transform top1 = _tran.FindChild("top1");
			if (i != 0)
			{
				UnityEngine.GameObject obj = UnityEngine.Object.Instantiate(top1.gameObject) as UnityEngine.GameObject;
				UnityEngine.Transform go = obj.transform;
				go.name = "top"+(i+1).ToString();
				go.parent = top1.parent;
				go.localPosition = top1.localPosition;
				go.localScale = top1.localScale;
				top1 = go;
			}

			ISFSObject data = array.GetSFSObject((i+1).ToString());
			UISprite pic = top1.FindChild("head").FindChild("head").GetComponent<UISprite>();
			
			
			// userHead arrives as a string and is converted to an int for GetHeadName; a
			// non-numeric value makes Convert.ToInt32 throw.
			pic.spriteName = _System.pubElemt.GetHeadName(System.Convert.ToInt32(data.GetUtfString("userHead")));
			
			pic.enabled = true;
			
			top1.FindChild("name").GetComponent<UILabel>().text = data.GetUtfString("userName");
			top1.FindChild("level").GetComponent<UILabel>().text = (data.GetInt("userLevel")).ToString();            
			
			top1.FindChild("jx").GetComponent<UILabel>().text = data.GetUtfString("officeType");
			
			UISystemManager.uiManager.rankingUI.set_ranknum(top1.FindChild("rank"),data.GetInt("rankId"),-157);
		}	
		_tran.GetComponent<UIGrid>().Reposition();
	}

	public void SetTopList(ISFSObject result)
	{
		
	}
}
