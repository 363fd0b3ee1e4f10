/*
 * Shows a popup for each newly received hero, one at a time. The server's hero list is kept in
 * sfsList. ShowNextHero skips every hero whose per-account PlayerPrefs key is already set, creates
 * one New_hero popup for the first hero that remains, and fills it through Set_ui. Set_ui reads
 * the hero's fields and looks up its role and skill data. SetNoTips writes that hero's key, and
 * the close and go buttons call it, so each hero is shown only until it is dismissed. Start counts
 * the popups shown in new_num and sets UIManager.isClickScreen to false.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class New_Hero : MonoBehaviour {

	[SerializeField]
	UILabel name;
	[SerializeField]
	UILabel info;
	[SerializeField]
	UILabel skill_name;
	[SerializeField]
	UILabel skill;
	[SerializeField]
	UISprite icon;
	[SerializeField]
	UITexture hero;
	[SerializeField]
	UISprite bg;
	[SerializeField]
	UISprite quality;
	/// <summary>
	/// Holds -1 until Set_ui runs; SetNoTips and GetHeroId read it afterwards.
	/// </summary>
	private int heroid = -1;
	//显示出的次数
	public static int new_num;
	//发送过来的信息|显示武将列表
	public static ISFSArray sfsList;

	//前缀
	public static string g_prepHeroNotShow = "newHeroNotTip_";

	//显示下一个武将
	public static void ShowNextHero()
	{
		//所有武将中被判断掉的
		string userAccount = _System.gamedate.GetMainDate().userAccount;
		if (sfsList != null) {
			for (int i = 0; i < sfsList.Count; i++) {
				ISFSObject temp = sfsList.GetSFSObject (i);
				int curid = temp.GetInt ("heroId");
				// The key is account, then prefix, then id: for account "a" and hero 12 it is
				// "anewHeroNotTip_12". Any stored value counts, so a hero is skipped once
				// SetNoTips has run for it.
				if (PlayerPrefs.HasKey (userAccount + g_prepHeroNotShow+curid)) {
					//如果设置了就不显示
					continue;
				}
				Transform trans = UIManager.CreateAssestUnique ("UI/New_hero", string.Empty,UISystemManager.uiManager.transform);
				New_Hero nh = trans.GetComponent<New_Hero> ();	
				nh.Set_ui (temp,i);
				// Only the first hero that is not skipped gets a popup; the next one appears when
				// the close button calls ShowNextHero again.
				break;
			}
		}
	}

	private void Start()
	{
		new_num++;
		UIManager.isClickScreen = false;
	}

	public void Set_ui (ISFSObject result,int num)
	{
		Vector3 tran = transform.localPosition;
		transform.localPosition = new Vector3 (tran.x,tran.y,tran.z);
		int quali = result.GetInt("quality");
		string _ = _System.pubElemt.GetQuali_Color(quali);
		name.text = _ + result.GetUtfString ("name");
		info.text = result.GetUtfString ("desc");
		heroid = result.GetInt ("heroId");
		RoleInfo _roleInfo = _System.dateBase.roleInfo [heroid];
		// The skill is reached through the role entry's skillId, not through the server object.
		SkillInfo _skillInfo = _System.dateBase.skillInfo [_roleInfo.skillId];
		skill_name.text = _skillInfo.skillName;
		skill.text = _skillInfo.des;
		icon.spriteName = _skillInfo.texture;
		quality.spriteName = set_quality_icon(quali);
		string q = "quality" + quali.ToString ();	
		// For quality 3 the path is "General_show/quality3/<headName>". If that asset does not
		// load, the "no_show" image under quality1 is used.
		if (Resources.Load("General_show/"+q+"/"+_roleInfo.headName) != null) {
			set_show (hero, q, _roleInfo.headName);
		} else {
			set_show (hero, "quality1", "no_show");
		}
	}

	void set_show(UITexture uit,string quality,string name)
	{
		uit.material.mainTexture = Resources.Load ("General_show/" + quality + "/" + name) as Texture2D;
	}

	string set_quality_icon (int quality)
	{
		// Quality 2 gives the sprite name "icon_quality2".
		string icons = "icon_quality";
		icons += quality.ToString ();
		return icons;
	}
	/// <summary>
	/// 设置今后不再显示此武将
	/// </summary>
	public void SetNoTips()
	{
		string userAccount = _System.gamedate.GetMainDate().userAccount;
		PlayerPrefs.SetInt (userAccount + g_prepHeroNotShow + heroid, 1);
	}

	/// <summary>
	///  此武将id
	/// </summary>
	/// <returns>The hero identifier.</returns>
	public int GetHeroId()
	{
		return heroid;
	}
}
