/*
 * Shows the cost of an extra challenge, requested on Awake, beside RankManager's remaining
 * plus_num.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
public class querenManager : MonoBehaviour
{
	public UILabel yuanbao;
	public UILabel times;
	private void Awake()
	{
		_System.netWorld.SendQuestionScenceInfo ("Challenge.getAddChangeCost");
	}

	public void set_info(ISFSObject result)
	{
		yuanbao.text = result.GetInt ("cost").ToString();
		times.text=UISystemManager.uiManager.rankingUI.plus_num.ToString();
	}

	void Start () {
	
	}
	
	void Update () {
	
	}
}
