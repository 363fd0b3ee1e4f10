/*
 * Routes legion lists to the Join and HasAppliedUI child panels, whose names come from the public
 * string fields. It also runs a once-per-second countdown label for the player's apply cooldown.
 * Child lookups go through onself, which Start assigns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NoArmyGroup : MonoBehaviour 
{
	Transform onself;
	public string HasApplied;
	public string CreateJoin;
	public string Join;
	public string HasAppliedUI;
	[SerializeField]
	UILabel cooldown = null;
	int cooltime;

	public Transform GetChild(string _childName)
	{
		return onself.FindChild(_childName);
	}

	void Start () 
	{
		onself = transform;
	}
	
	public void SetJoinList(List<CgetLegionInfoList> _list)
	{
		Transform jlist = GetChild(Join);
		if(jlist == null)
		{
			Debug.LogError("NoArmyGroup/SetJoinList()/jo is null");
			return;
		}
		JoinManager jm = jlist.GetComponent<JoinManager>();
		
		jm.SetArmyGroupList(_list);
		int _cooltime = UISystemManager.uiManager.army.my_cooldown_time;

		if(_cooltime > 0)
		{
			UISystemManager.uiManager.set_enable(cooldown.transform.parent ,true , true);
			// A countdown that is already running keeps its own count, since a second coroutine
			// would decrement it twice per second.
			if(cooltime != 0)
				return;
			
			cooltime = _cooltime;
			StartCoroutine(time_go());
		}
		
	}
	
	public void SetApplyJoinType(int _id)
	{
		Transform jlist = GetChild(Join);
		if (jlist == null)
		{
			Debug.LogError("NoArmyGroup/SetJoinList()/jo is null");
			return;
		}
		JoinManager jm = jlist.GetComponent<JoinManager>();
		ArmyGroup parent = onself.parent.GetComponent<ArmyGroup>();
		// The button is greyed and disabled when the parent ArmyGroup's ApplyLegionId already
		// holds this id.
		jm.SetApplyJoinType(parent.ApplyLegionId.Contains(_id));
	}
	
	public void SetJoinList(List<CgetMyLegionApplyList> _list)
	{
		Transform hlist = GetChild(HasAppliedUI);
		if (hlist == null)
		{
			Debug.LogError("NoArmyGroup/SetJoinList()/ha is null");
			return;
		}
		
		HasAppliedUI ha = hlist.GetComponent<HasAppliedUI>();
		ha.SetHasAppliedList(_list);
	}
	
	public void DeleteArmy(int _id)
	{
		Transform hlist = GetChild(HasAppliedUI);
		if (hlist == null)
		{
			Debug.LogError("NoArmyGroup/DeleteArmy()/ha is null");
			return;
		}
		
		HasAppliedUI ha = hlist.GetComponent<HasAppliedUI>();
		ha.DeleteArmy(_id);
	}
	
	/// <summary>
	/// Shows the current value, waits a second and decrements. It then starts a fresh copy of
	/// itself until the count drops below 1, when the label's parent is hidden.
	/// </summary>
	IEnumerator time_go()
	{
		cooldown.text = int_to_time(cooltime , true);
		yield return new WaitForSeconds(1);
		cooltime--;
		if(cooltime < 1)
		{
			UISystemManager.uiManager.set_enable(cooldown.transform.parent , false , true);
			yield break;
		}
		StartCoroutine(time_go());
	}
	
	/// <summary>
	/// With hours true, formats seconds as HH:MM:SS, so 3725 gives 01:02:05. Otherwise it formats
	/// them as MM:SS with unbounded minutes, so 125 gives 02:05.
	/// </summary>
	string int_to_time(int time , bool hours)
	{
		string date = string.Empty;
		int len = 0;
		int fen = 0;
		if(hours)
		{
			fen = time % 60;
			if(fen < 10)
			{
				date = ":0" + fen;
			}else{
				date = ":" + fen;
			}
			len = time / 60;
			fen = len % 60;
			if(fen < 10)
			{
				date = ":0" + fen + date;
			}else{
				date = ":" + fen + date;
			}
			// Hours are not wrapped, so 90000 seconds shows 25:00:00.
			len = time / 3600;
			if(len < 10)
			{
				date = "0" + len + date;
			}else{
				date =  len + date;
			}
		}else{
			len = time / 60;
			if(len < 10)
			{
				date = "0" + len;
			}else{
				date = len.ToString();
			}
			len = time % 60;
			if(len < 10)
			{
				date += ":0" + len;
			}else{
				date += ":" + len;
			}
		}
		return date;
	}
}
