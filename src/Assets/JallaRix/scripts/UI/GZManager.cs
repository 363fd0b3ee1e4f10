/*
 * Fills two groups of labels. The child named by current and the child named by after each hold
 * four labels, found by the cur_ and aft_ names, and all eight get the same fixed text.
 */
using UnityEngine;

public class GZManager : MonoBehaviour {
	public string current;
	public string after;
	public string cur_gz;
	public string cur_sw;
	public string cur_sx;
	public string cur_jb;
	public string aft_gz;
	public string aft_sw;
	public string aft_sx;
	public string aft_jb;
	// Use this for initialization
	void Start () {
	
	}
	public void AssignmentDes()
	{
		Transform cur = transform.FindChild(current);
		Transform aft = transform.FindChild(after);
		if(cur == null || aft == null)
		{
			Debug.LogError("find gzmananer child is missing");
			return ;
		}
		// Each of the eight names must resolve under its group, because GetComponent is called
		// directly on the lookup result.
		cur.FindChild(cur_gz).GetComponent<UILabel>().text = "LLL";
		cur.FindChild(cur_jb).GetComponent<UILabel>().text = "LLL";
		cur.FindChild(cur_sw).GetComponent<UILabel>().text = "LLL";
		cur.FindChild(cur_sx).GetComponent<UILabel>().text = "LLL";
		aft.FindChild(aft_gz).GetComponent<UILabel>().text = "LLL";
		aft.FindChild(aft_jb).GetComponent<UILabel>().text = "LLL";
		aft.FindChild(aft_sw).GetComponent<UILabel>().text = "LLL";
		aft.FindChild(aft_sx).GetComponent<UILabel>().text = "LLL";
	}
	// Update is called once per frame
	void Update () {
	
	}
}
