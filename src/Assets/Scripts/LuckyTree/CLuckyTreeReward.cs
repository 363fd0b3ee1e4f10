/*
 * Fills the reward popup. It picks the title according to whether fruit is held, clones the
 * template label once per reward, then destroys the template.
 */
using UnityEngine;

//招财果奖励弹窗：列出现有招财果（没有时是下一个招财果）里的道具，按钮 btn 见 LuckyTreeClick
public class CLuckyTreeReward : MonoBehaviour {
	[SerializeField] private UILabel child = null;//一行道具（模板）
	[SerializeField] private UILabel title = null;
	[SerializeField] private string haveTitle;//有招财果：可领取
	[SerializeField] private string nextTitle;//没有：下一个招财果的奖励

	public void SetLuckTreeRewardInfo(LuckyTreeReward[] rewards, bool have)
	{
		if(child == null)
		{
			Debug.LogError("CLuckyTreeReward/SetLuckTreeRewardInfo/child is null");
			return;
		}
		if(title != null)
			title.text = have ? haveTitle : nextTitle;

		Vector3 a = child.transform.localPosition;
		for(int i = 0; i < rewards.Length; i++)
		{
			GameObject obj = Instantiate(child.gameObject) as GameObject;
			obj.transform.parent = child.transform.parent;
			obj.transform.localPosition = a;
			// Each clone sits 40 units below the previous one; a template at y = 0 gives rows at
			// 0, -40 and -80.
			a.y -= 40;
			obj.transform.localScale = child.transform.localScale;
			// Each row reads like "name x3", and the clone is named after the tool's index name.
			obj.GetComponent<UILabel>().text = rewards[i].toolName + " x" + rewards[i].count.ToString();
			obj.name = rewards[i].toolIndexName;
		}
		// The template is destroyed even when rewards is empty, so the popup then shows only its
		// title.
		UISystemManager.uiManager.DestroyResources(child.gameObject);
	}
}
