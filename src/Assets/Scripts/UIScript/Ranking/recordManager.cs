/*
 * Requests the challenge record list on Awake. In set_info it renders one row per record, reusing
 * record_1 for the first and cloning it for the rest, and then lets UIGrid lay the rows out.
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

public class recordManager : UnityEngine.MonoBehaviour 
{
	public UnityEngine.Transform list;
	void Awake()
	{
		_System.netWorld.SendQuestionScenceInfo("Challenge.getChallengeRecord", false);
	}
	public void set_info(ISFSObject result)
	{
		ISFSArray array = result.GetSFSArray("recordList");
		
		int count = array.Count;
		for (int i = 0; i < count; i++) 
		{
			UnityEngine.Transform record;
			if (i == 0)
			{
				record = list.FindChild("record_1");
			}
			else
			{
				// Clones copy record_1's position; the Reposition call after the loop spreads them
				// out.
				record = list.FindChild("record_1");
				UnityEngine.GameObject obj = UnityEngine.Object.Instantiate(record.gameObject) as UnityEngine.GameObject;
				UnityEngine.Transform go = obj.transform;
				go.name = "record_"+(i+1).ToString();
				go.parent = record.parent;
				go.localPosition = record.localPosition;
				go.localScale = record.localScale;
				record = go;
			}

			ISFSObject data = array.GetSFSObject(i);
			record.FindChild("Label").GetComponent<UILabel>().text = data.GetUtfString("resultString");

			if(data.GetBool("success") == false)
			{
				record.FindChild("win_lose").GetComponent<UISprite>().spriteName = "icon_lose";
			}
			else
			{
				record.FindChild("win_lose").GetComponent<UISprite>().spriteName = "icon_win";
			}

			// The Check button's collider is enabled and given recordId, so a click on it requests
			// that fight replay.
			record.FindChild("Check").GetComponent<UnityEngine.BoxCollider>().enabled = true;
			record.FindChild("Check").GetComponent<rankClick>().SetId(data.GetInt("recordId"));
		}

		list.GetComponent<UIGrid>().Reposition();
	}	
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
