/*
 * Builds a text panel under this object. LoadGZ_BG loads a prefab from Resources at path, parents
 * a copy here and has that copy's GZManager fill its labels. AssignmentDes separately finds five
 * children by the configured names and writes fixed text into each one's UILabel.
 */
using UnityEngine;

public class GLManager : MonoBehaviour {
	public string path;
	public string gz_gz;
	public string gz_sw;
	public string lq_jb;
	public string qz_jb;
	public string sm_;
	public void LoadGZ_BG()
	{
		GameObject gz = Resources.Load(path) as GameObject;
		GameObject go = Instantiate (gz) as GameObject;
		go.transform.parent = transform;
		// Instantiate gives the copy a "(Clone)" suffix, and copying the prefab's name removes it.
		go.transform.name = gz.name;
		// Setting parent keeps the world scale, so the local scale is reset to one after the copy
		// is placed at local z -15.
		go.transform.localPosition = new Vector3(0,0,-15);
		go.transform.localScale = Vector3.one;
		go.GetComponent<GZManager>().AssignmentDes();
	}
	public void AssignmentDes()
	{
		Transform gz_gz_tran = transform.FindChild(gz_gz);
		Transform gz_sw_tran = transform.FindChild(gz_sw);
		Transform lq_jb_tran = transform.FindChild(lq_jb);
		Transform qz_jb_tran = transform.FindChild(qz_jb);
		Transform sm_tran = transform.FindChild(sm_);
		if(gz_gz_tran == null || gz_sw_tran == null || lq_jb_tran == null || qz_jb_tran == null || sm_tran == null)
		{
			Debug.LogError("--find glmanager child fiad-");
		}
		gz_gz_tran.GetComponent<UILabel>().text = "XXXXX";
		gz_sw_tran.GetComponent<UILabel>().text = "XXXXX";
		lq_jb_tran.GetComponent<UILabel>().text = "XXXXX";
		qz_jb_tran.GetComponent<UILabel>().text = "XXXXX";
		sm_tran.GetComponent<UILabel>().text = "XXXXX";
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
