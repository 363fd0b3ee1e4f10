/*
 * Fills a popup's list child from a label template, either with one label per watering record line
 * or with a single explanation text, then removes the template.
 */
using UnityEngine;

public class LuckyTreeRecord : MonoBehaviour {
	[SerializeField] private UILabel child;
	[SerializeField] private string explain;

	public LuckyTreeRecord()
	{
	}
	public void SetRecord(string[] list)
	{
		if(child == null)
		{
			Debug.LogError("LuckyTreeRecord/SetRecord/child is null");
			return;
		}
		
		Vector3 a = child.transform.localPosition;
		for(int i = 0; i < list.Length; i++)
		{
			GameObject obj = Instantiate(child.gameObject) as GameObject;
			// Each copy goes under the list child, 65 units below the previous one, and is named
			// by its index.
			obj.transform.parent = transform.FindChild("list");
			obj.transform.localPosition = a;
			a.y -= 65;
			// Each copy's scale is set to 31 directly rather than copied from the template.
			obj.transform.localScale = new Vector3(31,31,1);
			obj.GetComponent<UILabel>().text = list[i];
			obj.name = i.ToString();
		}
		// The template is removed once every line has been cloned.
		UISystemManager.uiManager.DestroyResources(child.transform.gameObject);
	}


	public void SetLuckyTreeExplain()
	{
		GameObject obj = Instantiate(child.gameObject) as GameObject;
		obj.transform.parent = transform.FindChild("list");
		obj.transform.localPosition = child.transform.localPosition;
		obj.transform.localScale = new Vector3(31,31,1);
		obj.GetComponent<UILabel>().text = explain;
		UISystemManager.uiManager.DestroyResources(child.transform.gameObject);
	}
}
