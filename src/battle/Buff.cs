/*
 * Drives the effect sprites on one battle unit: a looping morale animation, a vertical stack of
 * buff icons, a two-second effect on the unit and a looping effect that stays until closed. Clips
 * come from _System.battle.actionInfo and are matched by id or name. Buff icons are clones of
 * Child_Buff named by their id. HaveBuff records their order and buffPosCount the next free slot,
 * so adds and deletes must go through AddBuffType and DeleteBuffType to keep the two in step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EasyMotion2D;

public class Buff : MonoBehaviour
{
	private Transform childMorale;
	public SpriteAnimation  Child_ArticleMorale;
	public SpriteAnimation Child_Buff;
	public SpriteAnimation Child_otherBattleEffect;
	public SpriteAnimation Child_itselfBatttleEffect;
	/// <summary>
	/// Next free index in HaveBuff and the stack slot for the next icon. HaveBuff has five slots
	/// and 0 marks an empty one, so an id of 0 is never laid out again.
	/// </summary>
	private int buffPosCount= 0;
	private int[] HaveBuff = new int[5];
	// Use this for initialization
	void Start ()
	{
		// Sets the morale animation's depth to one less than the sibling Role renderer.
		int num=transform.parent.FindChild("Role").GetComponent<SpriteRenderer>().depth-1;
		Child_ArticleMorale.GetComponent<SpriteRenderer>().depth =num;
	}



	public void CloseArticleMorale()
	{
		if(Child_ArticleMorale == null)
		{
			Debug.LogError("Child_ArticleMorale is null");
			return;
		}
		// Already closed, so there is nothing to stop.
		if(!Child_ArticleMorale.enabled)
		{
			return;
		}

		Child_ArticleMorale.Stop ("Morale");
		Child_ArticleMorale.enabled = false;
		Child_ArticleMorale.GetComponent<SpriteRenderer>().enabled = false;
	}

	public void OpenArticleMorale()
	{
		if(Child_ArticleMorale == null)
		{
			Debug.LogError("Child_ArticleMorale is null");
			return;
		}
		Child_ArticleMorale.enabled = true;
		Child_ArticleMorale.GetComponent<SpriteRenderer>().enabled = true;
		Child_ArticleMorale.Play("Morale");
		Child_ArticleMorale.clip.wrapMode = WrapMode.Loop;
	}

	/// <summary>
	/// Skips an id that already has a child of that name under this transform, and any id with no
	/// clip in the buff list.
	/// </summary>
	public IEnumerator AddBuffType(int id)
	{
		if(Child_Buff == null)
		{
			Debug.LogError("Child_Buff is null");
			yield break;
		}
		if(transform.FindChild(id.ToString()) != null)
		{
			yield break;
		}
		Dictionary<int,SpriteAnimationClip> buffList = _System.battle.actionInfo.GetSingleBattleBuffList();
		if(buffList.ContainsKey(id))
		{
			CreateBuffType(id,buffList[id]);
			HaveBuff[buffPosCount] = id;
			buffPosCount++;
		}
	}

	private void CreateBuffType(int id,SpriteAnimationClip clip)
	{
		GameObject o =Instantiate(Child_Buff.transform.gameObject)as GameObject;
		o.transform.parent = Child_Buff.transform.parent;
		o.name = id.ToString();
		o.transform.localScale = Vector3.one;
		Vector3 pos = Child_Buff.transform.localPosition;
		// Each slot sits 40 units below the one before, so with two buffs shown the next clone
		// goes 80 below Child_Buff.
		pos.y -= buffPosCount*40;
		o.transform.localPosition = pos;
		SpriteAnimation parentAni = o.GetComponent<SpriteAnimation>();
		parentAni.enabled = true;
		parentAni.GetComponent<SpriteRenderer>().enabled = true;
		parentAni.AddClip(clip);
		parentAni.Play(clip.name);
		SpriteAnimationState state = parentAni[clip.name];
		state.wrapMode = WrapMode.Loop;
	}

	public void DeleteBuffType(int id)
	{
		Transform obj = transform.FindChild(id.ToString());
		if(obj == null)
		{
			Debug.Log("buff id is "+id+" the null");
			return;
		}
		buffPosCount--;
		Destroy(obj.gameObject);

		// The id leaves HaveBuff before the relayout. Destroy only takes effect at the end of the
		// frame, so a lookup by name would still find the deleted icon.
		SetBuffPos(id);
	}

	/// <summary>
	/// Removes the first matching id by shifting later entries left and zeroing the last slot, then
	/// restacks the rest from the top. For example, removing 9 from 7, 9, 4 places 7 at 0 and 4 at
	/// -40.
	/// </summary>
	private void SetBuffPos(int id)
	{
		int num =0;
		for(int i=0;i<HaveBuff.Length;i++)
		{
			if(HaveBuff[i] == id)
			{
				for(int j=i;j<HaveBuff.Length-1;j++)
				{
					HaveBuff[j]=HaveBuff[j+1];
				}
				HaveBuff[HaveBuff.Length-1]=0;
				break;
			}
		}
		for(int i=0;i<HaveBuff.Length;i++)
		{
			if(HaveBuff[i]==0)
			{
				continue;
			}
			Transform obj=transform.FindChild(HaveBuff[i].ToString());
			if(obj==null)
			{
				continue;
			}
			Vector3 pos = Child_Buff.transform.localPosition;
			pos.y -= num*40;
			obj.localPosition = pos;
			num ++;
		}
	}

	private IEnumerator CloseOtherEffects(string skillName)
	{
		if(Child_otherBattleEffect == null)
		{
			Debug.LogError("Child_otherBattleEffect is null");
			yield break;
		}
		// Waits two seconds, then resets the mirroring set by OpenOtherEffects and hides the
		// effect.
		yield return new WaitForSeconds(2);
		Child_otherBattleEffect.transform.localScale = Vector3.one;
		Child_otherBattleEffect.Stop(skillName);
		Child_otherBattleEffect.enabled = false;
		Child_otherBattleEffect.GetComponent<SpriteRenderer>().enabled = false;
	}

	public void OpenOtherEffects(string skillName,skillType type,int change)
	{
		if(Child_otherBattleEffect == null)
		{
			Debug.LogError("Child_otherBattleEffect is null");
			return;
		}

		List <SpriteAnimationClip> clipList = _System.battle.actionInfo.GetSingleBattleSkillEffectList();
		for(int i=0;i<clipList.Count;i++)
		{
			if(clipList[i].name != skillName)
			{
				continue;
			}
			// change decides which skill type follows the unit's facing. With 1, an itself effect
			// mirrors when the parent's x scale is negative and an other effect never does; with 0
			// it is the reverse. Any other value keeps the current scale.
			switch(change)
			{
				case 1:
					switch(type)
					{
					case skillType.itself:
						if(transform.parent.localScale.x<0)
						{
							Child_otherBattleEffect.transform.localScale=new Vector3(-1,1,1);	
						}else
						{
							Child_otherBattleEffect.transform.localScale=new Vector3(1,1,1);
						}
						break;
					case skillType.other:
						Child_otherBattleEffect.transform.localScale=new Vector3(1,1,1);
						break;
					}
					break;
				case 0:
					switch(type)
					{
					case skillType.itself:
						Child_otherBattleEffect.transform.localScale=new Vector3(1,1,1);
						break;
					case skillType.other:
						if(transform.parent.localScale.x<0)
						{
							Child_otherBattleEffect.transform.localScale=new Vector3(-1,1,1);	
						}else
						{
							Child_otherBattleEffect.transform.localScale=new Vector3(1,1,1);
						}
						break;
					}
					break;
			}
			Child_otherBattleEffect.enabled = true;
			Child_otherBattleEffect.GetComponent<SpriteRenderer>().enabled = true;
			Child_otherBattleEffect.AddClip(clipList[i]);
			Child_otherBattleEffect.Play(skillName);
			// Only the first clip with that name plays; with no match the effect stays hidden.
			StartCoroutine(CloseOtherEffects(skillName));
			return;
		}
	}

	/// <summary>
	/// Unlike OpenOtherEffects, this effect loops and stays on until CloseitselfEffect.
	/// </summary>
	public void OpenitselfEffect(string skillName)
	{
		if(Child_itselfBatttleEffect == null)
		{
			Debug.LogError("Child_otherBattleEffect is null");
			return;
		}
		
		List <SpriteAnimationClip> clipList = _System.battle.actionInfo.GetSingleBattleSkillEffectList();
		for(int i=0;i<clipList.Count;i++)
		{
			if(clipList[i].name == skillName)
			{
				Child_itselfBatttleEffect.enabled = true;
				Child_itselfBatttleEffect.GetComponent<SpriteRenderer>().enabled = true;
				Child_itselfBatttleEffect.AddClip(clipList[i]);
				Child_itselfBatttleEffect.Play(skillName);
				Child_itselfBatttleEffect[skillName].wrapMode = WrapMode.Loop;
				return;
			}
		}
	}
	
	public void CloseitselfEffect()
	{
		if(Child_itselfBatttleEffect == null)
		{
			Debug.LogError("Child_otherBattleEffect is null");
			return;
		}
		Child_itselfBatttleEffect.StopAll();
		Child_itselfBatttleEffect.enabled = false;
		Child_itselfBatttleEffect.GetComponent<SpriteRenderer>().enabled = false;
	}
}
