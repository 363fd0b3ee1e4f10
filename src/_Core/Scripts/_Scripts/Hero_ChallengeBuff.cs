/*
 * Fills the buff screen from a server object: progress and star labels, one option per dum1, dum2…
 * child of choose_buff, and one row under buff for each buff value above zero. less_star is kept
 * so that Hero_ChallengeClick can check stars before requesting a buff.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class Hero_ChallengeBuff : MonoBehaviour {
	[SerializeField] private UILabel pass;//已经闯过关
	[SerializeField] private UILabel star;//将星
	[SerializeField] private UILabel leftstar;//剩余星
	[SerializeField] private Transform choose_buff;
	[SerializeField] private Transform buff;
	
	public int less_star;
	
	public void Set_ui(ISFSObject result)
	{
		pass.text = "已闯过[00CC00]" + result.GetInt("currentLevel") + "关";
		star.text = result.GetInt("totalStar").ToString();
		less_star = result.GetInt("leftStar");
		leftstar.text = less_star.ToString();
		
		ISFSArray chooseBufflist = result.GetSFSArray("chooseBuffList");
		int count = chooseBufflist.Count;
		for (int i = 0; i < count; i++) {
			ISFSObject obj = chooseBufflist.GetSFSObject(i);
			// Each option is found as dumN and then renamed "dum" so that Hero_ChallengeClick
			// routes it. Its id i+1 is the number that chooset_buff prices.
			Transform  chosebuff = choose_buff.FindChild("dum" + (i + 1).ToString());
			// buffValue is a fraction shown as a percentage, for example 0.05 becomes "+5%".
			chosebuff.FindChild("num").GetComponent<UILabel>().text = "+" + (obj.GetFloat("buffValue") * 100) + "%";
			chosebuff.FindChild("star").GetComponent<UILabel>().text = obj.GetInt("cost").ToString();
			UISprite u = chosebuff.FindChild("gu").FindChild("type").GetComponent<UISprite>();
			string name = obj.GetUtfString("buffName");
			set_dum(u, name);
			chosebuff.GetComponent<Hero_ChallengeClick>().id = i+1;
			chosebuff.name  = "dum";
		}
		
		
		// u1 indexes buff's children in order, and only values above zero take a row, so rows fill
		// from index 0 without gaps. A key not listed below still takes a row but keeps that row's
		// old label and icon.
		int u1 = 0;
		ISFSObject buffs = result.GetSFSObject("buffList");
		foreach (string s in buffs.GetKeys()) {
			var v = buffs.GetFloat(s);
			if (v > 0.0f) {
				Transform t = buff.GetChild(u1);
				UILabel vlue = t.FindChild("vlue").GetComponent<UILabel>();
				UILabel atrib = t.FindChild("atribility").GetComponent<UILabel>();
				UISprite us = t.FindChild("icon").GetComponent<UISprite>();
				switch (s) {
				case "attack":
					atrib.text = "攻击+";
					us.spriteName = "icon_atk";
					break;
				case "critRate":
					atrib.text = "暴击+";
					us.spriteName = "icon_critrate";
					break;
				case "defense":
					atrib.text = "防御+";
					us.spriteName = "icon_def";
					break;
				case "hitRate":
					atrib.text = "命中+";
					us.spriteName = "icon_hitrare";
					break;
				case "hitPoint":
					atrib.text = "生命+";
					us.spriteName = "icon_life";
					break;
				case "dodgeRate":
					atrib.text = "躲闪+";
					us.spriteName = "icon_miss";
					break;
				case "hurtAdd":
					atrib.text = "伤害+";
					us.spriteName = "icon_hurt";
					break;
				}
				us.enabled = true;
				vlue.text = v * 100 + "%";
				u1++;
			}
		}
	}
	
	void set_dum(UISprite u, string name)
	{
		string icon = string.Empty;
		switch (name) {
		case "hitPoint":
			icon = "life";
			break;
		case "attack":
			icon = "atk";
			break;
		case "defense":
			icon = "def";
			break;
		case "critRate":
			icon = "critrate";
			break;
		case "dodgeRate":
			icon = "miss";
			break;
		case "hitRate":
			icon = "hitrare";
			break;
		case "hurtAdd":
			icon = "hurt";
			break;
		}
		u.spriteName = icon;
		u.enabled = true;
		u.MakePixelPerfect();
	}
}
