/*
 * Drives the lucky tree screen for either the player's own tree or a visited friend's tree, from
 * SFS server replies. SetOneselfLuckTree(ISFSObject) and SetotherLuckTree(ISFSObject) parse a
 * reply into a COnselfLuckyTree or COtherLuckyTree and store its friend array in FriendListInfo.
 * They then call their private overloads, which set type before filling the labels, the gourd, the
 * fruit and the friend list. Later replies go through SetwaterTree and SetgetRuyiguo, which patch
 * the stored tree and its widgets in place. Watering plays two sprite sequences through
 * self-restarting coroutines, and Start launches a polling coroutine for the guide arrow.
 */
using Sfs2X.Entities.Data;
using UnityEngine;
using System.Collections;

public class LuckyTreeManager : MonoBehaviour 
{
	public UILabel level;//等级
	public UILabel jiaoshui_num;
	public UILabel experience;//经验
	public UILabel jiaoshui_havenum;//现有数量

	public UILabel silver_num;//银币奖励
	public UILabel luckyfruit_haveNum;

	public UILabel name;
	public UISprite LuckyFruit;
	public UISprite Gourd;
	public UISprite xingyunguo;
	public LuckyTreeFriendList friendList;
	public Transform bar;
	public CLuckyTreeReward luckyTreeReward;
	public LuckyTreeRecord record;

	public UILabel jintianjiaoshui;

	public UISlicedSprite eff;
	private int effCount;
	[SerializeField] private string effName;
	public UISlicedSprite okEff;
	[SerializeField] private string effokName;
	
	[SerializeField] private string[] jiaoshuiEx;
	
	/// <summary>
	/// Starts at -1 and is set only from the visited-tree reply.
	/// </summary>
	public int save_firendid = -1;
	/// <summary>
	/// Set by the private display overloads; SetLuckyFruit and Setjintianjiaoshui switch on it, and
	/// it also indexes jiaoshuiEx.
	/// </summary>
	public LuckyTreeType type;
	
	public UILabel Line3;
	public UILabel NOFriend;
	public UILabel NOFriendBtn;
	public UILabel Line4;
	public UITexture warmming1;
	public UITexture warmming2;

	public Transform visit;//拜访按钮

	public bool isHaveLuckyFruit;

	/// <summary>
	/// After either parse this refers to the same array as the current tree's friendInfo, so
	/// SetwaterTree searches exactly the rows handed to friendList.
	/// </summary>
	private CFriendInfo[] FriendListInfo;

	public CFriendInfo[] GetFriendListInfo(){return FriendListInfo;}
	#region//自己的招财树
	private COnselfLuckyTree oneselfLuckTree;
	public COnselfLuckyTree GetOneselfLuckTree() 
	{
		return oneselfLuckTree;
	}

	public void SetOneselfLuckTree(ISFSObject _Info)
	{
		oneselfLuckTree = new COnselfLuckyTree();
		oneselfLuckTree.waterReward = _Info.GetInt("waterReward");
		oneselfLuckTree.waterTime = _Info.GetInt("waterTime");
		oneselfLuckTree.experience = _Info.GetInt("experience");
		oneselfLuckTree.maxExperience = _Info.GetInt("maxExperience");
		oneselfLuckTree.level = _Info.GetInt("level");
		oneselfLuckTree.roleName = _Info.GetUtfString("roleName");
		// Hides the visit button; the visited-tree display turns it back on.
		UISystemManager.uiManager.set_enable(visit,false,true);

		//获取招财果信息
		oneselfLuckTree.ruyiguoCount = _Info.GetInt("ruyiguoCount");
		// With fruit waiting, the current rewards come from ruyiguo; with none, ruyiguoNext
		// supplies the next fruit's rewards. Only one of the two arrays is filled, and
		// SetLuckyTreeReward later picks between them by the same count test.
		if(oneselfLuckTree.ruyiguoCount > 0)
		{
			ISFSArray luckyData = _Info.GetSFSArray("ruyiguo");
			oneselfLuckTree.luckyReward = new LuckyTreeReward[luckyData.Count];
			for(int i = 0; i < luckyData.Count; i++)
			{
				oneselfLuckTree.luckyReward[i].count = luckyData.GetSFSObject(i).GetInt("count");
				oneselfLuckTree.luckyReward[i].toolName = luckyData.GetSFSObject(i).GetUtfString("toolName");
				oneselfLuckTree.luckyReward[i].toolIndexName = luckyData.GetSFSObject(i).GetUtfString("toolIndexName");
			}
		}
		else
		{
			ISFSArray luckyData = _Info.GetSFSArray("ruyiguoNext");
			oneselfLuckTree.NextluckyReward = new LuckyTreeReward[luckyData.Count];
			for(int i = 0; i < luckyData.Count; i++)
			{
				oneselfLuckTree.NextluckyReward[i].count = luckyData.GetSFSObject(i).GetInt("count");
				oneselfLuckTree.NextluckyReward[i].toolName = luckyData.GetSFSObject(i).GetUtfString("toolName");
				oneselfLuckTree.NextluckyReward[i].toolIndexName = luckyData.GetSFSObject(i).GetUtfString("toolIndexName");
			}
		}

		//获取浇水记录
		ISFSArray record = _Info.GetSFSArray("waterRecord");
		oneselfLuckTree.record = new string[record.Count];
		for(int i = 0; i < record.Count; i++)
		{
			oneselfLuckTree.record[i] = record.GetUtfString(i);
		}

		//获取好友列表
		ISFSArray friendInfo = _Info.GetSFSArray("friendList");
		oneselfLuckTree.friendInfo = new CFriendInfo[friendInfo.Count];
		FriendListInfo = new CFriendInfo[friendInfo.Count];
		for(int i = 0; i < friendInfo.Count; i++)
		{
			oneselfLuckTree.friendInfo[i] = new CFriendInfo();
			// Slot 0 is always replaced by the local player's own data with user id -1, so the
			// server's first entry contributes nothing; waterAble is not set for it.
			if(i == 0) // 主公
			{
				CMainData mainInfo = _System.gamedate.GetMainDate();
				oneselfLuckTree.friendInfo[i].country = mainInfo.contryId;
				oneselfLuckTree.friendInfo[i].level = mainInfo.level;
				oneselfLuckTree.friendInfo[i].name = "主公";
				oneselfLuckTree.friendInfo[i].userId = -1;
				oneselfLuckTree.friendInfo[i].userRoleId = -1;
				oneselfLuckTree.friendInfo[i].avataId = mainInfo.avataId;
				oneselfLuckTree.friendInfo[i].pickAble = false;
			}
			else
			{
				oneselfLuckTree.friendInfo[i].country = friendInfo.GetSFSObject(i).GetInt("country");
				oneselfLuckTree.friendInfo[i].level = friendInfo.GetSFSObject(i).GetInt("level");
				oneselfLuckTree.friendInfo[i].name = friendInfo.GetSFSObject(i).GetUtfString("name");
				oneselfLuckTree.friendInfo[i].userId = friendInfo.GetSFSObject(i).GetInt("userId");
				oneselfLuckTree.friendInfo[i].userRoleId = friendInfo.GetSFSObject(i).GetInt("userRoleId");
				oneselfLuckTree.friendInfo[i].waterAble = friendInfo.GetSFSObject(i).GetBool("waterAble");
				oneselfLuckTree.friendInfo[i].avataId = System.Convert.ToInt32(friendInfo.GetSFSObject(i).GetUtfString("avataId"));
				oneselfLuckTree.friendInfo[i].pickAble = friendInfo.GetSFSObject(i).GetBool("pickAble");
			}
		}
		FriendListInfo = oneselfLuckTree.friendInfo;

		SetOneselfLuckTree();
		// The no-friend prompt shows only when the server's friend list is empty.
		if(friendInfo.Count > 0)
			SetHaveFriendShow(false);
		else
			SetHaveFriendShow(true);
	}

	private void SetOneselfLuckTree()
	{
		if(oneselfLuckTree == null)
		{
			Debug.LogError("LuckyTreeManager/SetOneselfLuckTree()/oneselfLuckTree is null");
			return;
		}
		// type must be set before SetLuckyFruit and Setjintianjiaoshui run, because both switch on
		// it.
		type = LuckyTreeType.onself;
		name.text = "[C4730A]" + oneselfLuckTree.roleName;
		level.text = "[000000]" + oneselfLuckTree.level.ToString();
		experience.text = "[000000]" + oneselfLuckTree.experience.ToString() + "/" + oneselfLuckTree.maxExperience.ToString();
		experience.enabled = true;
		bar.FindChild("Background").GetComponent<UISprite>().enabled = true;
		Transform bar_sp = bar.FindChild("Foreground");
		bar_sp.GetComponent<UISlicedSprite>().enabled = true;
		// The bar width is 380 times experience over max experience, at a fixed height of 24: 50
		// of 200 gives a width of 95.
		bar_sp.localScale = new Vector3(380*((float)oneselfLuckTree.experience/(float)oneselfLuckTree.maxExperience),24,1);
		
		jiaoshui_havenum.text = "x"+oneselfLuckTree.waterTime.ToString();
		// With waterings left, the gourd turns usable; otherwise the scene's watering effect, if
		// present, and the static LuckyTreeScence flag are also turned off.
		if(oneselfLuckTree.waterTime > 0)
		{
			SetGourd(true);
		}
		else
		{
			if(_System.scence.scenceEffect != null)
			{
				_System.scence.scenceEffect.SetIsWater(false);
			}
			LuckyTreeScence.isWaterAble = false;
			SetGourd(false);
		}
		silver_num.text = oneselfLuckTree.waterReward.ToString();
		SetLuckyFruit();
		Setjintianjiaoshui();
		friendList.SetFriendListInfo(oneselfLuckTree.friendInfo);
	}
	#endregion

	#region//别人的招财树
	private COtherLuckyTree otherLuckyTree;
	public COtherLuckyTree GetotherLuckTree()
	{
		return otherLuckyTree;
	}

	public void SetotherLuckTree(ISFSObject _Info)
	{
		otherLuckyTree = new COtherLuckyTree();
		otherLuckyTree.waterReward = _Info.GetInt("waterReward");
		otherLuckyTree.waterTime = _Info.GetInt("waterTime");
		otherLuckyTree.experience = _Info.GetInt("experience");
		otherLuckyTree.maxExperience = _Info.GetInt("maxExperience");
		otherLuckyTree.level = _Info.GetInt("level");
		otherLuckyTree.roleName = _Info.GetUtfString("roleName");
		otherLuckyTree.waterTimeOtherMax = _Info.GetInt("waterTimeOtherMax");
		otherLuckyTree.waterTimeOther = _Info.GetInt("waterTimeOther");
		save_firendid = _Info.GetInt("UserId");

		//获取好友列表
		ISFSArray friendInfo = _Info.GetSFSArray("friendList");
		otherLuckyTree.friendInfo = new CFriendInfo[friendInfo.Count];
		FriendListInfo = new CFriendInfo[friendInfo.Count];
		for(int i = 0; i < friendInfo.Count; i++)
		{
			otherLuckyTree.friendInfo[i] = new CFriendInfo();
			if(i == 0) // 主公
			{
				CMainData mainInfo = _System.gamedate.GetMainDate();
				otherLuckyTree.friendInfo[i].country = mainInfo.contryId;
				otherLuckyTree.friendInfo[i].level = mainInfo.level;
				otherLuckyTree.friendInfo[i].name = "主公";
				otherLuckyTree.friendInfo[i].userId = -1;
				otherLuckyTree.friendInfo[i].userRoleId = -1;
				otherLuckyTree.friendInfo[i].avataId = mainInfo.avataId;
				otherLuckyTree.friendInfo[i].pickAble = false;
			}
			else
			{
				otherLuckyTree.friendInfo[i].country = friendInfo.GetSFSObject(i).GetInt("country");
				otherLuckyTree.friendInfo[i].level = friendInfo.GetSFSObject(i).GetInt("level");
				otherLuckyTree.friendInfo[i].name = friendInfo.GetSFSObject(i).GetUtfString("name");
				otherLuckyTree.friendInfo[i].userId = friendInfo.GetSFSObject(i).GetInt("userId");
				otherLuckyTree.friendInfo[i].userRoleId = friendInfo.GetSFSObject(i).GetInt("userRoleId");
				otherLuckyTree.friendInfo[i].waterAble = friendInfo.GetSFSObject(i).GetBool("waterAble");
				otherLuckyTree.friendInfo[i].avataId = System.Convert.ToInt32(friendInfo.GetSFSObject(i).GetUtfString("avataId"));
				otherLuckyTree.friendInfo[i].pickAble = friendInfo.GetSFSObject(i).GetBool("pickAble");
			}
		}
		FriendListInfo = otherLuckyTree.friendInfo;

		SetotherLuckTree();
	}

	private void SetotherLuckTree()
	{
		if(otherLuckyTree == null)
		{
			Debug.LogError("LuckyTreeManager/SetotherLuckTree()/otherLuckyTree is null");
			return;
		}

		// This display reverses the own-tree one: it hides the experience text and bar, shows the
		// visit button and hides the fruit hint.
		type = LuckyTreeType.other;
		name.text = "[C4730A]" + otherLuckyTree.roleName;
		level.text = "[000000]" + otherLuckyTree.level.ToString();
		experience.enabled = false;
		bar.FindChild("Background").GetComponent<UISprite>().enabled = false;
		bar.FindChild("Foreground").GetComponent<UISprite>().enabled = false;
		UISystemManager.uiManager.set_enable(visit,true,true);
		warmming2.enabled = false;
		
		jiaoshui_havenum.text = "x"+otherLuckyTree.waterTime.ToString();
		if(otherLuckyTree.waterTime > 0)
		{
			SetGourd(true);
		}
		else
		{
			_System.scence.scenceEffect.SetIsWater(false);
			LuckyTreeScence.isWaterAble = false;
			SetGourd(false);
		}
		silver_num.text = otherLuckyTree.waterReward.ToString();
		SetLuckyFruit();
		Setjintianjiaoshui();
		friendList.SetFriendListInfo(otherLuckyTree.friendInfo);
	}
	#endregion


	#region//浇水
	/// <summary>
	/// Nothing changes unless waterResult is true; a waterUserId of 0 marks the player's own tree,
	/// and any other id marks a friend's tree.
	/// </summary>
	public void SetwaterTree(ISFSObject _Info)
	{
		if(! _Info.GetBool("waterResult"))
		{
			return;
		}
		int userId = _Info.GetInt("waterUserId"); 
		if(userId == 0) // 自己浇水
		{
			// The stored waterTime is decremented before the call: with 3 left, the label becomes
			// x2 and the stored value stays 2 even if the call returns early. From 0 the stored
			// value becomes -1, and the negative count leaves the widgets unchanged.
			SetonselfWarterTime(--oneselfLuckTree.waterTime, _Info.GetInt("level"), _Info.GetInt("experience"));
		}
		else
		{
			if(_Info.GetBool("addMoney") == false)
			{
				UISystemManager.uiManager.Load_Tx_Warming("谢谢好心人，好友招财树经验+5",1);
			}
			// The friend path updates widgets only if waterUserId matches a row in FriendListInfo;
			// an unmatched id skips that update, but the animation below still plays.
			for(int i = 0; i < FriendListInfo.Length; i++)
			{
				if(userId == FriendListInfo[i].userId)
				{
					SetotherWarterTime(0, userId, _Info.GetInt("level"), _Info.GetInt("experience"));
				  	break;
				}
			}
		}

		// The splash animation runs for every successful reply, whether the tree is the player's
		// own or a friend's.
		eff.enabled = true;
		StartCoroutine(SetCurEffect());
	}
	
	private void SetonselfWarterTime(int count, int _level, int _experience)
	{
		if(count < 0)
		{
			return;
		}
		// A level above the stored one sends a fresh request for the main tree info instead of
		// patching these labels; the stored level is not changed here.
		if(_level > oneselfLuckTree.level)
		{
			_System.netWorld.SendQuestionScenceInfo("LuckyTree.getLuckyTreeMainInfo", false);
			return;
		}

		experience.text = _experience.ToString()+"/"+oneselfLuckTree.maxExperience.ToString();
		Transform bar_sp = bar.FindChild("Foreground");
		bar_sp.localScale = new Vector3(380*((float)_experience/(float)oneselfLuckTree.maxExperience),24,1);

		jiaoshui_havenum.text = "x"+count.ToString();
		// Reaching zero greys the gourd and clears the scene's watering flags.
		if(count == 0)
		{
			_System.scence.scenceEffect.SetIsWater(false);
			LuckyTreeScence.isWaterAble = false;
			SetGourd(false);
		}
	}

	/// <summary>
	/// jiaoshuiEx is indexed by the int value of type, so it needs an entry at both enum values.
	/// </summary>
	private void Setjintianjiaoshui()
	{
		switch(type)
		{
		case LuckyTreeType.onself:
			jiaoshui_num.enabled = false;
			jintianjiaoshui.GetComponent<BoxCollider>().enabled = true;
			jintianjiaoshui.text = "[00CC00]" + jiaoshuiEx[(int)type];
			Line3.enabled = true;
			break;
		case LuckyTreeType.other:
			jintianjiaoshui.GetComponent<BoxCollider>().enabled = false;
			jintianjiaoshui.text = "[6C6C6C]" + jiaoshuiEx[(int)type];
			jiaoshui_num.enabled = true;
			// Shows how often others have watered this tree against the cap, for example 2/5.
			jiaoshui_num.text = "[000000]" + otherLuckyTree.waterTimeOther.ToString() + "/" + otherLuckyTree.waterTimeOtherMax.ToString();
			Line3.enabled = false;
			break;
		}
	}

	//好友数量显示
	private void SetotherWarterTime(int count, int userId, int _level, int _experience)
	{
		if(count < 0)
		{
			return;
		}
		level.text = "[000000]"+_level.ToString();
		// The label shows one more watering, but the stored waterTimeOther is not incremented. At
		// the cap nothing changes: 2/3 becomes 3/3, and 3/3 is left as is.
		if(otherLuckyTree.waterTimeOther + 1 <= otherLuckyTree.waterTimeOtherMax)
		{
			jiaoshui_num.text = "[000000]" + (otherLuckyTree.waterTimeOther + 1).ToString() + "/" + otherLuckyTree.waterTimeOtherMax.ToString();
		}

		// The gourd is greyed and the watering flags are cleared, then the matching friend row's
		// watering icon is hidden through its user-id name.
		jiaoshui_havenum.text = "x0";
		_System.scence.scenceEffect.SetIsWater(false);
		LuckyTreeScence.isWaterAble = false;
		SetGourd(false);
		friendList.GetComponent<LuckyTreeFriendList>().SetisHaveWarter(userId);
	}
	#endregion

	#region// 显示金色还是灰色葫芦
	/// <summary>
	/// Gourd_0 is the usable sprite, with its collider and hint on; Gourd_1 is the spent one, with
	/// both off.
	/// </summary>
	private void SetGourd(bool isHave)
	{
		if(isHave)
		{
			Gourd.spriteName = "Gourd_0";
			Gourd.GetComponent<BoxCollider>().enabled = true;
			warmming1.enabled = true;
		}
		else
		{
			Gourd.spriteName = "Gourd_1";
			Gourd.GetComponent<BoxCollider>().enabled = false;
			warmming1.enabled = false;
		}
	}
	#endregion

	#region//招财果
	private void SetLuckyFruit()
	{
		switch(type)
		{
		case LuckyTreeType.onself:
			LuckyFruit.enabled = true;

			// With fruit waiting, the xingynuguo child takes the colour of the jiaoshui child;
			// otherwise it is reset to opaque white.
			if(oneselfLuckTree.ruyiguoCount > 0)
			{
				LuckyFruit.spriteName = "LuckyFruit_0";
				warmming2.enabled = true;
				transform.FindChild("xingynuguo").GetComponent<UISprite>().color = transform.FindChild("jiaoshui").GetComponent<UISprite>().color;
			}
			else
			{
				LuckyFruit.spriteName = "LuckyFruit_1";
				warmming2.enabled = false;
				transform.FindChild("xingynuguo").GetComponent<UISprite>().color = new Color(1f,1f,1f,1f);
			}
			xingyunguo.enabled = true;
			LuckyFruit.GetComponent<BoxCollider>().enabled = true;
			luckyfruit_haveNum.enabled = true;
			luckyfruit_haveNum.text = "x" + oneselfLuckTree.ruyiguoCount.ToString();
			break;
		// A visited tree hides the fruit icon, its count and its collider.
		case LuckyTreeType.other:
			luckyfruit_haveNum.enabled = false;
			xingyunguo.enabled = false;
			LuckyFruit.enabled = false;
			LuckyFruit.GetComponent<BoxCollider>().enabled = false;
			break;
		}
	}
	
	public void SetLuckyTreeReward()
	{
		if(luckyTreeReward == null)
		{
			Debug.LogError("LuckyTreeManager/SetLuckyTreeReward()/luckyTreeReward is null");
			return;
		}
		// A clone of the reward popup template is placed under this object with the template's
		// position and name. It then receives the current or next rewards, chosen by the same
		// ruyiguoCount test as the parse.
		GameObject obj = Instantiate(luckyTreeReward.gameObject) as GameObject;
		obj.transform.parent = transform;
		obj.transform.localPosition = luckyTreeReward.transform.localPosition;
		obj.transform.localScale = Vector3.one;
		obj.name = luckyTreeReward.transform.name;

		CLuckyTreeReward luckyCtrl = obj.transform.GetComponent<CLuckyTreeReward>();
		if(luckyCtrl == null)
		{
			return;
		}
		if(oneselfLuckTree.ruyiguoCount > 0)
		{
			isHaveLuckyFruit = true;
			luckyCtrl.SetLuckTreeRewardInfo(oneselfLuckTree.luckyReward, isHaveLuckyFruit);
		}
		else
		{
			isHaveLuckyFruit = false;
			luckyCtrl.SetLuckTreeRewardInfo(oneselfLuckTree.NextluckyReward, isHaveLuckyFruit);
		}
	}

	public void SetgetRuyiguo(ISFSObject _Info)
	{
		// After a pick reply, this re-reads the fruit data with the same branching as the main
		// parse and then refreshes the fruit widgets. Those widgets follow type, so the own-tree
		// look appears only while type is onself.
		oneselfLuckTree.ruyiguoCount = _Info.GetInt("ruyiguoCount");
		if(oneselfLuckTree.ruyiguoCount > 0)
		{
			ISFSArray luckyData = _Info.GetSFSArray("ruyiguo");
			oneselfLuckTree.luckyReward = new LuckyTreeReward[luckyData.Count];
			for(int i = 0; i < luckyData.Count; i++)
			{
				oneselfLuckTree.luckyReward[i].count = luckyData.GetSFSObject(i).GetInt("count");
				oneselfLuckTree.luckyReward[i].toolName = luckyData.GetSFSObject(i).GetUtfString("toolName");
				oneselfLuckTree.luckyReward[i].toolIndexName = luckyData.GetSFSObject(i).GetUtfString("toolIndexName");
			}
		}
		else
		{
			ISFSArray luckyData = _Info.GetSFSArray("ruyiguoNext");
			oneselfLuckTree.NextluckyReward = new LuckyTreeReward[luckyData.Count];
			for(int i = 0; i < luckyData.Count; i++)
			{
				oneselfLuckTree.NextluckyReward[i].count = luckyData.GetSFSObject(i).GetInt("count");
				oneselfLuckTree.NextluckyReward[i].toolName = luckyData.GetSFSObject(i).GetUtfString("toolName");
				oneselfLuckTree.NextluckyReward[i].toolIndexName = luckyData.GetSFSObject(i).GetUtfString("toolIndexName");
			}
		}
		SetLuckyFruit();
	}
	#endregion


	//奖励说明
	public void SetLuckyTreeExplain()
	{
		if(record == null)
		{
			Debug.LogError("LuckyTreeManager/SetRecord/record is null");
			return;
		}
		// Both popups clone the same record template; this one fills it with the fixed explanation
		// text.
		GameObject obj = Instantiate(record.gameObject) as GameObject;
		obj.transform.parent = transform;
		obj.name = record.name;
		obj.transform.localScale = record.transform.localScale;
		obj.transform.localPosition = record.transform.localPosition;
		LuckyTreeRecord recodeCtrl = obj.GetComponent<LuckyTreeRecord>();
		if(recodeCtrl == null)
		{
			return;
		}
		recodeCtrl.SetLuckyTreeExplain();
	}

	//浇水记录
	public void SetRecord()
	{
		if(record == null)
		{
			Debug.LogError("LuckyTreeManager/SetRecord/record is null");
			return;
		}
		// This popup receives the watering record lines parsed from waterRecord in the main reply.
		GameObject obj = Instantiate(record.gameObject) as GameObject;
		obj.transform.parent = transform;
		obj.name = record.name;
		obj.transform.localScale = record.transform.localScale;
		obj.transform.localPosition = record.transform.localPosition;
		LuckyTreeRecord recodeCtrl = obj.GetComponent<LuckyTreeRecord>();
		if(recodeCtrl == null)
		{
			return;
		}
		recodeCtrl.SetRecord(oneselfLuckTree.record);
	}

	//效果
	IEnumerator SetCurEffect()
	{
		// Each step waits 0.08 s, shows frame effName plus effCount, and starts a fresh coroutine
		// for the next frame. Frames 0 to 11 play: after frame 11 the counter reaches 12, so the
		// sprite hides, the counter resets and the OK sequence starts.
		yield return new WaitForSeconds(0.080f);
        eff.spriteName = effName + effCount;
		effCount = effCount + 1;
		if(effCount > 11)
		{
			eff.enabled = false;
			effCount = 0;
			okEff.enabled = true;
			StartCoroutine(SetOKEffect());
			yield break;
		}
		StartCoroutine(SetCurEffect());
	}
	
	IEnumerator SetOKEffect()
	{
		// Plays frames 0 to 4 of effokName at the same pace, sharing the counter just reset. Once
		// the counter passes 4, the sprite hides and the counter returns to 0 for the next
		// watering.
		yield return new WaitForSeconds(0.080f);
		if(effCount > 4)
		{
			okEff.enabled = false;
			effCount = 0;
			yield break;
		}
		okEff.spriteName = effokName+effCount;
		effCount = effCount + 1;
		StartCoroutine(SetOKEffect());
	}

	private void SetHaveFriendShow(bool isShow)
	{
		// The no-friend text, its button label and the button's collider are toggled together.
		NOFriend.enabled = isShow;
		NOFriendBtn.enabled = isShow;
		NOFriendBtn.GetComponent<BoxCollider>().enabled = isShow;
		Line4.enabled = isShow;
	}

	void Start()
	{
		// Starts the guide poll when this object starts.
		StartCoroutine(SetWeakGuide());
	}


	public IEnumerator SetWeakGuide()
	{
		// Stops unless the weak guide is on and the player is new; otherwise it checks again every
		// 0.5 s by restarting itself.
		if(!WeakGuide.isWeakGuide || !GameDate.isNewPlay)
			yield break;
		yield return new WaitForSeconds(0.5f);

		Transform weak_ = UISystemManager.uiManager.transform.FindChild("WeakGuide");
		WeakGuide w = weak_.GetComponent<WeakGuide>();
		Transform arrack_ = transform.FindChild("InnerCity/Attack");
		switch(WeakGuide.weakType)
		{
		case eWeakGuideType.eWeak_14:
		{
			// A setps of 0 marks the arrow as already placed; it is placed again only if it has
			// been hidden.
			if(setps == 0 && w.arrow.active == true)
				break;

			setps = 0;
			w.SetArrow(transform.FindChild("Ground").position, w.strDes[25], eArrowType.left);

			break;
		}		
		default:
			// Any other guide type ends the poll.
			yield break;
		}


		StartCoroutine(SetWeakGuide());
	}
	private int setps = -1;

}
