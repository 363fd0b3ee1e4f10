/*
 * Fills the battle result panel from _System.battle.battleReward. SetBattleRewardInfo runs as a
 * coroutine and first caches the icon atlases for the reward goods. It then sets the win or lose
 * background, the three star sprites, a one-line summary of the gains and a row of item cells.
 * When the result is not 1 in modes 2 or 6, it replaces the summary with a hint and a centred row
 * of building shortcuts. Child lookups go through the transform cached in Start, and the item row
 * reuses the yuanbao atlas cached earlier. Close hands control back to the UI manager and destroys
 * the panel.
 */
using UnityEngine;
using System.Collections;

public class BattleRewardManager :MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so GetChild and every lookup by child name depend on Start having run
	/// before the reward info is set.
	/// </summary>
	private Transform onself;
	
	/// <summary>
	/// Parent grid for the building shortcut cells built on a loss; the cellWidth of its UIGrid
	/// drives the centring offset.
	/// </summary>
	[SerializeField]
	private Transform lose;
	
	//战斗奖励背景
	[SerializeField]
	private string rewaed;
	[SerializeField]
	private UILabel rewardTips;
	//战斗奖励描述
	[SerializeField]
	private string Des;
	//物品奖励背景
	[SerializeField]
	private string ItemRewardBG;
	/// <summary>
	/// Three star sprites indexed 0 to 2, and all three are written when the score is within 0 to
	/// 3.
	/// </summary>
	[SerializeField]
	private UISprite[] m_spriteScores;
	[SerializeField]
	private Transform m_tranDes;
	[SerializeField]
	private UILabel specialDesc;


	[SerializeField]
	private Transform item;
	/// <summary>
	/// Atlas prefabs loaded by SetItemIcon: yuanbao holds the type 5 atlas that InitItem reuses,
	/// and ItemIcon holds the last other type loaded.
	/// </summary>
	private GameObject ItemIcon;
	private GameObject yuanbao;
	/// <summary>
	/// Shortcut lists for ShowLoseTips, chosen by whether the player level is below 30; both lists
	/// share the DJT_PY and DJT_LH entries.
	/// </summary>
	private jump_type[] m_tipsUnder30={jump_type.GD_BZ,jump_type.SBF_QH,jump_type.DJT_PY,jump_type.DJT_LH};
	private jump_type[] m_tipsOver30={jump_type.SBF_FM,jump_type.YST_XQ,jump_type.DJT_PY,jump_type.DJT_LH};
	// Use this for initialization
	void Start ()
	{
		onself=transform;
	}

	private Transform GetChild(string _childName)
	{
		return onself.FindChild(_childName);
	}

	/// <summary>
	/// Returns without touching the UI when there is no reward. Yielding the bool from SetItemIcon
	/// only makes Unity resume the coroutine on the next frame, and the reward is checked again
	/// after that wait.
	/// </summary>
	public IEnumerator SetBattleRewardInfo()
	{
		if(_System.battle.battleReward == null) yield break;
		yield return SetItemIcon(_System.battle.battleReward.GetCReward().goodsindex);

		if(_System.battle.battleReward != null)
		{
			SetBattleRewardInfo(_System.battle.battleReward.GetCReward(),_System.battle.battleReward.GetResult());
		}

	}

	/// <summary>
	/// An entry is skipped only when its type equals the type loaded just before it, so types 1,1,2
	/// load two atlases while 1,2,1 loads three.
	/// </summary>
	private bool SetItemIcon(string[] goodsindex)
	{
		if(goodsindex != null && goodsindex.Length > 0)
		{
			int _iconType_temp = -1;
			for(int i=0;i<goodsindex.Length;i++)
			{
				Tools tool = _System.dateBase.toolinfo[goodsindex[i]];
				if(tool.type == _iconType_temp)
				{
					continue;
				}

				if(tool == null)
				{
					return false;
				}

				_iconType_temp = tool.type;
				switch(_iconType_temp)
				{
				case 5:
					yuanbao = SetAtlas(_iconType_temp);
					break;
				default:
					Debug.Log(_iconType_temp);
					ItemIcon = SetAtlas(_iconType_temp);
					break;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Maps goods types 1 to 5 to a prefab under Resources/ItemIcon; any other type gives null.
	/// </summary>
	private GameObject SetAtlas(int index)
	{
		switch(index)
		{
			case 1:
				return Resources.Load("ItemIcon/item") as GameObject;
			case 2:
				return Resources.Load("ItemIcon/equipment") as GameObject;
			case 3:
				return Resources.Load("ItemIcon/cailiao") as GameObject;
			case 4:
				return Resources.Load("ItemIcon/baoshi") as GameObject;
			case 5:
				return Resources.Load("ItemIcon/yuanbao") as GameObject;
			default:
				return null;
		}
	}

	private void SetBattleRewardInfo(BattleReward.CReward _reward,int _result)
	{


		//设置战斗奖励背景
		SetRewardBG(_result);

		//输赢特殊处理
		if(_reward.score>=0 && _reward.score <=3)
		{
			int i=0;
			for(;i<_reward.score;i++)
			{
				m_spriteScores[i].enabled = true;
				m_spriteScores[i].spriteName = "icon_star0";
			}

			for(;i<3;i++)
			{
				m_spriteScores[i].enabled = true;
				m_spriteScores[i].spriteName = "icon_star1";
			}
		}
		else
		{
			m_tranDes.localPosition = new Vector3(0,14.8f,-1);
		}


		// Each nonzero amount adds a label, a plus sign, the amount and a trailing space, so exp
		// 150 and asset 200 with the rest at zero give two entries; zero amounts are left out.
		string _des = string.Empty;
		//设置奖励描述
		if(_reward.exp!=0)
		{
			string _exp = "经验+" + _reward.exp.ToString()+ " ";
			_des+=_exp;

		}
		if(_reward.asset!=0)
		{
			string _money = "银两+"+ _reward.asset.ToString() + " ";
			_des+=_money;
		}

		if(_reward.reputation!=0)
		{
			string _reputation = "声望+"+ _reward.reputation.ToString() + " ";
			_des+=_reputation;
		}

		if(_reward.jianghun!=0)
		{
			string _jianghun = "将魂+"+ _reward.jianghun.ToString() + " ";
			_des+=_jianghun;
		}

		// ShowLoseTips runs later and may overwrite this same label, so this order decides which
		// text stays on a loss.
		SetRewardInfo(_des);
		//设置物品奖励
		if(_reward.goodsindex!=null && _reward.goodsindex.Length>0)
		{
			SetRewardItem(_reward.goodsindex,_reward.goodscount);
		}

		// An empty string leaves the label with its existing text.
		if(_reward.specialDesc != string.Empty)
		{
			specialDesc.text = _reward.specialDesc;
		}
		if(_reward.rewardTips!= string.Empty)
		{

			rewardTips.enabled =true;
			rewardTips.text = _reward.rewardTips;
		}
		if(_result!=1)
		{
			ShowLoseTips();
		}
	}
	/// <summary>
	/// Sprite names for the shortcut cells; any type outside the six listed gives an empty name.
	/// </summary>
	private string GetBuildingSpriteName(jump_type type)
	{
		switch(type)
		{
		case jump_type.GD_BZ:
			return "icon_bz"	;
		case jump_type.SBF_QH:
			return "icon_zb";
		case jump_type.DJT_PY:
			return "icon_py";
		case jump_type.DJT_LH:
			return "icon_lh"	;
		case jump_type.SBF_FM:
			return "icon_fm"	;
		case jump_type.YST_XQ:
			return "icon_xq"	;
		default:
			return string.Empty;
		}
	}
	/// <summary>
	/// Only types that JumpManager reports as open get a cell, named after the enum value and
	/// placed under lose. The grid then shifts left by half a cell for each extra cell to centre
	/// it: with cellWidth 100 and three cells, x becomes -100. With no open type the grid keeps its
	/// position.
	/// </summary>
	private void SetBuildingShowList(jump_type[] builds)
	{
		int count=0;
		for(int i=0;i<builds.Length;i++)
		{
			if(JumpManager.CheckIfOpen(builds[i]))
			{
				Transform t= UIManager.CreateAssestUnique("UI/BattleReward/BuildingItem",builds[i].ToString(),lose);
				t.GetComponent<UISprite>().spriteName=GetBuildingSpriteName(builds[i]);
				t.GetComponent<JumpClick>().jumtype=builds[i];
				count++;
			}
		}
		if(count > 0)
		{
			lose.GetComponent<UIGrid>().Reposition();
			Vector3 pos= lose.transform.localPosition;
			pos.x = -lose.GetComponent<UIGrid>().cellWidth/2*(count-1);
			lose.transform.localPosition =pos;
		}
	}

	/// <summary>
	/// Only modes 2 and 6 get tips and other modes keep the normal summary; mode 6 shows the longer
	/// failure text.
	/// </summary>
	private void ShowLoseTips()
	{
		if(StartBattart.pvType ==2 || StartBattart.pvType ==6 )
		{
			int level =_System.gamedate.GetMainDate().level;
			if(level <30)
			{
				SetBuildingShowList(m_tipsUnder30);
			}
			else
			{
				SetBuildingShowList(m_tipsOver30);
			}

			if(StartBattart.pvType ==6)
			{
				SetRewardInfo("闯关失败！您可以通过以下途径提升实力");
			}
			else
			{
				SetRewardInfo("您可以通过以下途径提升实力");
			}

		}
	}

	/// <summary>
	/// Sets two fixed icons and jump targets on the icon1 and icon2 children of lose, chosen by
	/// level, then enables lose through the UI manager.
	/// </summary>
	private void set_lose()
	{
		if(StartBattart.pvType ==2 || StartBattart.pvType ==6 )
		{
			Debug.Log(StartBattart.pvType );
			UISprite t1=lose.FindChild("icon1").GetComponent<UISprite>();
			UISprite t2=lose.FindChild("icon2").GetComponent<UISprite>();
			int level =_System.gamedate.GetMainDate().level;
			if(level <30)
			{
				t1.spriteName="icon_bz";
				t2.spriteName="icon_zb";
				t1.transform.GetComponent<JumpClick>().jumtype=jump_type.GD_BZ;
				t2.transform.GetComponent<JumpClick>().jumtype=jump_type.GD_WJ;
			}
			else
			{
				t1.spriteName="icon_fm";
				t2.spriteName="icon_xq";	
				t1.transform.GetComponent<JumpClick>().jumtype=jump_type.SBF_FM;
				t2.transform.GetComponent<JumpClick>().jumtype=jump_type.YST_XQ;
			}
			UISystemManager.uiManager.set_enable(lose,true,false);
		}
	}
	//设置战斗奖励背景
	private void SetRewardBG(int _result)
	{
		// A result of 1 selects the Win sprite, and any other value selects Lose.
		Transform _child = GetChild(rewaed);
		if(_child == null)
		{
			Debug.LogError("rewaed is null");
			return;
		}

		UISprite _sprite = _child.GetComponent<UISprite>();
		if(_result==1)
		{
			_sprite.spriteName="Win";
		}
		else
		{
			_sprite.spriteName="Lose";
		}
	}

	/// <summary>
	/// Clears the stored reward on the battle object and expects battleReward to be non-null.
	/// </summary>
	public void SetCRewardNull()
	{
		BattleReward _br = _System.battle.battleReward;
		_br.SetCRewardNull();
	}

	private void SetRewardInfo(string _des)
	{
		Transform _child = GetChild(Des);
		if(_child == null)
		{
			Debug.LogError("des is null");
			return;
		}

		UILabel _uilabel = _child.GetComponent<UILabel>();
		_uilabel.text = _des;
	}

	/// <summary>
	/// Shows the bg sprite under the item child and starts InitItem on its list child as a separate
	/// coroutine, so the cells appear after this method returns.
	/// </summary>
	private void SetRewardItem(string[] _goodsindex,int[] _goodscount)
	{
		Transform _child = GetChild(ItemRewardBG);
		if(_child == null)
		{
			Debug.LogError("ItemRewardBG is null");
			return;
		}

		Transform _bgChild = _child.FindChild("bg");
		_bgChild.GetComponent<UISlicedSprite>().enabled = true;
		Transform _itemList = _child.FindChild("list");
		StartCoroutine(InitItem(_itemList,_goodsindex,_goodscount));
	}

	IEnumerator InitItem(Transform _parent,string[] _goodsindex,  int[] _goodscount)
	{
		if(item == null)
		{
			Debug.LogError("item is null");
			yield break;
		}
		// Cells sit at y -70 and alternate right and left of centre, 100 apart. For an even count
		// x runs 50, -50, 150, -150; for an odd count it runs 0, -100, 100, -200, 200.
		Vector3 pos = new Vector3(0,-70,0);
		int count = _goodsindex.Length;
		bool numbers = count%2==1?false: true;
		for(int i = 0;i<count;i++)
		{
			//判断符号
			int _s = i;
			int _d = _s/2;
			if(numbers)
			{
				if(_s%2 == 1)
				{
					_s = -_s;
					_d = - _d;
				}
				pos.x = (_s - _d)*100+50;
			}
			else
			{
				if(_s%2 == 1)
				{
					_d = -_d;
					_s=-_s;
				}
				pos.x = (_s - _d)*100;
			}

			Tools tools;
				tools= _System.dateBase.toolinfo[_goodsindex[i]];
			int index =tools.type;
			if(tools == null)
			{
				Debug.LogError("tools  no find"+_goodsindex[i]);
				yield break;
			}
			GameObject o=Instantiate(item.gameObject) as GameObject;
			o.transform.parent= _parent;
			o.transform.localScale = Vector3.one;
			o.transform.localPosition = pos;

			Transform _item = o.transform.FindChild("item");
			UISprite p = _item.GetComponent<UISprite>();
				// Type 5 reuses the yuanbao atlas cached by SetItemIcon, so that method must run
				// first; every other type loads its prefab again for each cell.
				switch(index)
				{
					case 5:
						p.atlas=yuanbao.GetComponent<UIAtlas>();
						break;
				default:
						p.atlas=SetAtlas(index).GetComponent<UIAtlas>();
						break;
				}
			p.spriteName=tools.tu_name;
			Transform la = o.transform.FindChild("Label");
			// goodscount is indexed in step with goodsindex, so it must be at least as long.
			la.GetComponent<UILabel>().text=tools.name+"x"+_goodscount[i];
		}
	}
	/// <summary>
	/// Shows a pending level-up panel and clears its flag, then calls re_warm before this panel is
	/// destroyed.
	/// </summary>
	public void Close()
	{
		if(_System.gamedate.level_up)
		{
			UISystemManager.uiManager.load_level_up();
			_System.gamedate.level_up=false;
		}
		UISystemManager.uiManager.re_warm();
		Destroy(transform.gameObject);
	}
}
