/*
 * Shows the caravans a player can pick from, marks the chosen one, and drives the recruit button
 * and its free-use label. ShangduiUI fills it by calling set_free_count, setCarvanList,
 * setCarvanType and then updateFailedAdd, and that last call triggers updateData. setCarvanList
 * must come first because both update methods loop over m_list. List entry idx is drawn into the
 * child named Caravan_(idx+1). A click on Recruit_btn reaches ClickRecruitBtn, which sends the
 * recruit request at once while free uses remain, and otherwise asks for gold confirmation first.
 */
using UnityEngine;

public class SelectUI : MonoBehaviour
{
	/// <summary>
	/// Caravan entries in slot order; the reference is kept, not copied, so updateData reads
	/// whatever the caller's array holds at that moment.
	/// </summary>
	private ShangduiUI.CaravanInfo[] m_list;

	public UILabel free_cost;
	public Transform cost;
	
	public void setCarvanList(ShangduiUI.CaravanInfo[] caravanList)
	{
		m_list = caravanList;
	}
	
	/// <summary>
	/// 1-based index of the selected caravan: slot idx is highlighted when m_type equals idx + 1,
	/// and values of 4 or more grey out the recruit button.
	/// </summary>
	private int m_type;
	public void setCarvanType(int caravanType)
	{
		this.m_type = caravanType;
	}
	
	/// <summary>
	/// Fraction of extra profit shown beside each caravan; at zero or below, no bonus text appears.
	/// </summary>
	private float failedAdd = 0;
	public void updateFailedAdd(float failedAdd)
	{
		this.failedAdd = failedAdd;
		updateData();
	}
	
	public void updateData()
	{
		// Slots with no matching Caravan_N child are skipped by the trans check, so a list longer
		// than the prefab's slots does not stop the loop.
		for(int idx = 0; idx < m_list.Length; idx++)
		{
			var trans = transform.FindChild("Caravan_" + (idx + 1));
			
			if(trans)
			{
				// The colour prefix is picked from GetCol by slot index, so slot 1 always gets the
				// first colour regardless of the caravan's type field.
				var colour_name=_System.pubElemt.GetCol()[0+idx];

				trans.FindChild("Name").GetComponent<UILabel>().text = colour_name + m_list[idx].name;
				trans.FindChild("Profit").GetComponent<UILabel>().text = (m_list[idx].profit);
				if(failedAdd <= 0)
				{
					trans.FindChild("ProfitAdd").GetComponent<UILabel>().text = string.Empty;
				}
				else
				{
					// Example: profit "200" and failedAdd 0.25 give 200 * 0.25 = 50, shown as
					// "+50"; the int cast truncates toward zero, and profit must parse as a float
					// or float.Parse throws.
					trans.FindChild("ProfitAdd").GetComponent<UILabel>().text = ("+" + (int)(float.Parse(m_list[idx].profit) * failedAdd));
				}
				trans.FindChild("Time").GetComponent<UILabel>().text = (m_list[idx].lastTime);
			 
				// The reward label is hidden unless the count is positive; otherwise it reads as
				// reward name, "x", count.
				if(m_list[idx].rewardCount > 0)
				{
					trans.FindChild("Reward").GetComponent<UILabel>().enabled = true;
					
					string acd  = (m_list[idx].reward) + "x" + m_list[idx].rewardCount;
					trans.FindChild("Reward").GetComponent<UILabel>().text = acd;
				}
				else
				{
					trans.FindChild("Reward").GetComponent<UILabel>().enabled = false;
				}
			}
		}
		
		UpdateType();
	}
	public void set_free_count(int times)
	{
		// Stores the count on the shared yzUI, which is the value ClickRecruitBtn later reads to
		// decide whether to skip the gold prompt.
		UISystemManager.uiManager.yzUI.free_time = times;
		if(times > 0)
		{
			UISystemManager.uiManager.set_enable(cost,false,false);
            free_cost.text = "[00CC00]今天免费"+times+"次";
            free_cost.enabled = true;
		}
		else
		{
			UISystemManager.uiManager.set_enable(cost,true,false);
			free_cost.text = string.Empty;
            free_cost.enabled = false;
		}
		
	}	
	
	public void UpdateType()
	{
		for(int idx = 0; idx < m_list.Length; idx++)
		{
			var trans = transform.FindChild("Caravan_" + (idx + 1));
			
			if(trans)
			{
				// Unselected slots show only the "caravan_un" sprite, and the selected slot shows
				// the other three, so exactly one slot looks chosen when m_type is 1 to 4.
				if(m_type != idx + 1)
				{
					trans.FindChild("kuang_choose").GetComponent<UISlicedSprite>().enabled = false;
					trans.FindChild("Sprite (caravan)").GetComponent<UISprite>().enabled = false;
					trans.FindChild("SlicedSprite (kuang)").GetComponent<UISprite>().enabled = false;
					
					trans.FindChild("Sprite (caravan_un)").GetComponent<UISprite>().enabled = true;
				}
				else
				{
					trans.FindChild("kuang_choose").GetComponent<UISlicedSprite>().enabled = true;
					trans.FindChild("Sprite (caravan)").GetComponent<UISprite>().enabled = true;
					trans.FindChild("SlicedSprite (kuang)").GetComponent<UISprite>().enabled = true;
					
					trans.FindChild("Sprite (caravan_un)").GetComponent<UISprite>().enabled = false;
				}
			}
		}
		
		var button = transform.FindChild("Recruit_btn");
		// The collider's enabled flag doubles as the button's current state, so the sprite and
		// components are only switched when the state actually changes.
		if(m_type < 4)
		{
			if(!button.GetComponent<BoxCollider>().enabled)
			{
				button.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = "btn_yellow0";
				button.GetComponent<BoxCollider>().enabled = true;
				button.GetComponent<UIImageButton>().enabled = true;
			}
		}
		else
		{
			if(button.GetComponent<BoxCollider>().enabled)
			{
				button.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = "btn_grey";
				button.GetComponent<BoxCollider>().enabled = false;
				button.GetComponent<UIImageButton>().enabled = false;
			}
		}
	}
	

	public void OnGoldUseTipsYesClick()
	{
		_System.netWorld.SendQuestionScenceInfo("Relay.recruitCaravan", false);
	}
	public void ClickRecruitBtn()
	{
		// Reads the shared count set by set_free_count rather than a local copy.
		int free_count = UISystemManager.uiManager.yzUI.free_time;
		if(free_count > 0)
		{
			OnGoldUseTipsYesClick();
			return;
		}
		// The last argument is the name of OnGoldUseTipsYesClick as text, so the two must stay in
		// step if either is renamed.
		UISystemManager.uiManager.GoldUseMessageBox(transform, "Caravan_Recruit_Ask", 2, "OnGoldUseTipsYesClick");
	}
}
