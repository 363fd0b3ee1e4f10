using UnityEngine;
using System.Collections.Generic;

public class BBManager : UnityEngine.MonoBehaviour 
{
	/// <summary>
	/// Fills the EquipListChoose on child "BB_list". The coroutine runs on this object, so
	/// disabling it stops the build.
	/// </summary>
	public void SetBBCount(Dictionary<int, CitemInfo> _list)
	{
		UnityEngine.Transform _parent = transform.FindChild("BB_list");
		
		if(_parent == null)
		{
			Debug.Log("no BB_list");
			return;
		}

		StartCoroutine(_parent.GetComponent<EquipListChoose>().SetEquipCount(_list));
	}
    	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
