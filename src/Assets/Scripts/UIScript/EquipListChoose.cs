/*
 * Fills a list panel with one cloned entry per item in a dictionary and keeps a single highlight
 * object over the chosen entry. Awake loads the entry prefab from Resources. SetEquipCount lays
 * entries out in two columns, and SetEquipCount_baoshi_cost lays them out in one horizontal row;
 * each coroutine creates a highlight clone and yields once per entry. Each entry passes the item's
 * tool id to whichever click components it carries and takes its icon from the tool table.
 * SetChooseRolePos moves the highlight onto an entry, and deleterole hands the panel children and
 * the highlight to the UI manager for destruction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EquipListChoose : UnityEngine.MonoBehaviour 
{
	[SerializeField]
	Transform choose;

	[SerializeField]
	string Choose;

	
	[SerializeField]
	Transform role;

	[SerializeField]
	string sRole;
	
	[SerializeField]
	string path;

	[SerializeField]
	Vector3 rolePos;

	public Transform choose_item;

	void Awake()
	{
		// role holds the loaded prefab's transform, not an instance; both builders clone it.
		GameObject go = Resources.Load(path + sRole) as GameObject;
		role = go.transform;
	}

	//Choose
	public IEnumerator SetEquipCount(Dictionary<int, CitemInfo> _list)
	{
		int _MaxCount = _list.Count;
		int i = 0;
		// The highlight is built only when there is at least one item. It is cloned from the
		// prefab at path+Choose and parented to this object, with its sprite hidden until
		// SetChooseRolePos shows it; choose then points at the clone instead of the prefab.
		if(_MaxCount > 0)
		{
			GameObject go = Resources.Load(path+Choose) as GameObject;
			choose = go.transform;
			choose.name = Choose;
			GameObject _o = Instantiate(choose.gameObject) as GameObject;
			_o.GetComponent<UISprite>().enabled=false;
			_o.transform.parent = transform;
			_o.transform.localScale = choose.localScale;
			_o.transform.name = Choose;
			_o.transform.localPosition = rolePos;
			choose = _o.transform;
			choose.name = Choose;
		}

		// Entries go under the child named Panel, while the highlight sits directly under this
		// object.
		Transform panel = transform.FindChild("Panel");

		foreach (CitemInfo ct in _list.Values) 
		{
			GameObject _o = Instantiate(role.gameObject) as GameObject;
            _o.layer = 8;
			_o.transform.parent = panel;
			_o.transform.localScale = role.localScale;

			// Two-column grid: even i stays at rolePos.x, odd i shifts 89 to the right, and each
			// pair drops 100; e.g. i = 3 gives x = rolePos.x + 89, y = rolePos.y - 100.
			Vector3 pos = rolePos;
			if ((i + 1) % 2 == 0) 
			{
				pos.x = 89 + pos.x;
				pos.y = (-(i/2))*100+pos.y; 
			}
			else
			{
				pos.y = (-(i/2))*100+pos.y;
			}

			_o.transform.localPosition = pos;

			_o.transform.name = role.name+"_b";

			// Only click components present on the prefab receive the id; absent ones are skipped.
			YSTClick _ystclick = _o.GetComponent<YSTClick>();
			
			if(_ystclick != null)
			{
				_ystclick.SetId(ct.myToolId);
			}
			
			GDClick bagClick = _o.GetComponent<GDClick>();
			
			if(bagClick != null)
			{
				bagClick.SetId(ct.myToolId);
			}
			
			DJTClick chatclick = _o.GetComponent<DJTClick>();

			if(chatclick != null)
			{
				chatclick.SetId(ct.myToolId);
			}
			
			SBFClick advanceclick = _o.GetComponent<SBFClick>();
			
			if(advanceclick != null)
			{
				advanceclick.SetId(ct.myToolId);
			}

			Transform equip = _o.transform.FindChild("equip");
			// Yielding a plain object pauses the coroutine for one frame, so entries appear one
			// per frame.
			yield return equip;

			if(equip != null)
			{
				// The icon sprite is on a grandchild also named equip, and its name comes from the
				// tool entry keyed by the item's toolIndexName.
				Transform _equip = equip.FindChild("equip");

				UISprite _sprite = _equip.GetComponent<UISprite>();

                Tools t = _System.dateBase.toolinfo[ct.toolIndexName];

                _sprite.spriteName = t.tu_name;
				
				_sprite.enabled = true;
				
			}
			i++;
		}
	}
	//baoshi_cost
	public IEnumerator SetEquipCount_baoshi_cost(Dictionary<int, CitemInfo> _list)
	{
		int _MaxCount = _list.Count;
		int i = 0;
		// With no items the coroutine ends without building anything. Unlike SetEquipCount, this
		// clones whatever choose already refers to and places the copy at rolePos with z lowered
		// by 15.
		if(_MaxCount > 0)
		{
			GameObject _o = Instantiate(choose.gameObject) as GameObject;
			_o.transform.parent = transform;
			choose.GetComponent<UISprite>().enabled=false;
			_o.transform.localScale = choose.localScale;
			_o.transform.name = Choose;
			_o.transform.localPosition = new Vector3(rolePos.x,rolePos.y,rolePos.z-15);
			choose = _o.transform;
			choose.name = Choose;
		}
		else
		{
			yield break;
		}
		
		Transform panel = transform.FindChild("Panel");

		foreach (CitemInfo ct in _list.Values) 
		{
			GameObject _o = Instantiate(role.gameObject) as GameObject;
            _o.layer = 8;
			_o.transform.parent = panel;
			_o.transform.localScale = role.localScale;

			// Single row starting at the prefab's own local position, 85 apart: i = 2 gives x =
			// role.localPosition.x + 170.
			Vector3 pos = role.localPosition;
			pos.x = i*85 + pos.x;
			_o.transform.localPosition = pos;
			_o.transform.name = role.name;
            YSTClick _ystclick = _o.GetComponent<YSTClick>();
			if(_ystclick != null)
			{
				_ystclick.SetId(ct.myToolId);
				// equipid records the entry's index in this row.
				_ystclick.equipid = i;
			}
			SBFClick _sbfclick = _o.GetComponent<SBFClick>();
			if(_sbfclick != null)
			{
				_sbfclick.SetId(ct.myToolId);
			}
			Transform chouma = _o.transform.FindChild("baoshi");
			yield return chouma;

			if(chouma != null)
			{
				UISprite _sprite = chouma.GetComponent<UISprite>();
                Tools t = _System.dateBase.toolinfo[ct.toolIndexName];
                
                _sprite.spriteName = t.tu_name;

				_sprite.enabled = true;
			}
			// Name and count labels are filled only if the prefab has those children.
			Transform _name = _o.transform.FindChild("name");

			if(_name != null)
			{
				UILabel lable = _name.GetComponent<UILabel>();
				
				lable.text = ct.name;
			}

			Transform _num = _o.transform.FindChild("num");

			if(_num != null)
			{
				UILabel lable = _num.GetComponent<UILabel>();
				
				lable.text = ct.count.ToString();
			}
			
			i++;
			
		}
		
		// Once built, the Panel child at the ystUI's choose_id index is clicked programmatically
		// so a selection is applied.
		if(UISystemManager.uiManager.ystUI != null)
		transform.FindChild("Panel").GetChild(UISystemManager.uiManager.ystUI.hc().choose_id).GetComponent<YSTClick>().OnClick();
	}
	
	/// <summary>
	/// Shows the highlight child if hidden, stores tran as choose_item, and moves choose to tran's
	/// local position with z lowered by 15.
	/// </summary>
	public void SetChooseRolePos(Transform tran)
	{
		if(transform.FindChild(Choose) != null)
		{
			Transform choose2 = transform.FindChild(Choose);

			if(!choose2.GetComponent<UISprite>().enabled)
			{
				choose2.GetComponent<UISprite>().enabled = true;
			}


			Vector3 Pos = tran.localPosition;
			choose_item = tran;
			choose.localPosition = new Vector3(Pos.x, Pos.y, Pos.z-15);
		}
	}

	public void deleterole()
	{
		Transform panel = transform.FindChild("Panel");

		for(int i=0;i<panel.GetChildCount();i++)
		{
			Transform _child = panel.GetChild(i);
			UISystemManager.uiManager.DestroyResources(_child.gameObject);
		}

		if(transform.FindChild(Choose) != null)
		{
			UISystemManager.uiManager.DestroyResources (transform.FindChild(Choose).gameObject);
		}
	}



}
