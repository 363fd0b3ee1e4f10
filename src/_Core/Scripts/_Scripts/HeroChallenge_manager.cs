/*
 * Fills the challenge entry labels from a server object: the description, remaining attempts out
 * of the total, and the best level and star.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class Hero_Challenge : MonoBehaviour {
	[SerializeField] private UILabel info;
	[SerializeField] private UILabel times;
	[SerializeField] private UILabel stage;
	public void Set_ui(ISFSObject result)
	{
		info.text = result.GetUtfString("desc");
		times.text = "可挑战次数:" + result.GetInt("challgeneCount") + "/" + result.GetInt("totalCount");
		stage.text = "闯关 " + result.GetInt("maxLevel") + ",将星 " + result.GetInt("maxStar");
	}
}
