/*
 * Builds the friend rows of the lucky tree screen from a template row, one clone per CFriendInfo.
 * Each row is named by its user id, so SetisHaveWarter can find it later and hide its watering
 * icon.
 */
using UnityEngine;

public class LuckyTreeFriendList : MonoBehaviour {
	/// <summary>
	/// Template row cloned for each friend; it needs children named name, head, shui, pickHand,
	/// level and city.
	/// </summary>
	[SerializeField] private Transform child = null;
	public LuckyTreeFriendList()
	{
	}

	#region//友谊列表
	public void SetFriendListInfo(CFriendInfo[] friendInfo)
	{
		if(child == null)
		{
			Debug.LogError("LuckyTreeFriendList/child is null");
			return;
		}
		// Destroy only takes effect at the end of the frame, so the old rows still exist while the
		// new ones are added.
		ClearFriendList();
		Vector3 localFriend = child.localPosition;
		for(int i = 0; i <friendInfo.Length; i++)
		{
			GameObject obj = Instantiate(child.gameObject) as GameObject;
			obj.transform.parent = transform;
			// Rows stack downward 90 units apart from the template's position: with the template
			// at y 0, rows land at 0, -90 and -180.
			if(i > 0)
				localFriend.y -= 90;
			obj.transform.localPosition = localFriend;
			obj.transform.localScale = Vector3.one;
			// The user id in the row name is what SetisHaveWarter parses back; LuckyTreeManager
			// gives its first entry -1 here.
			obj.transform.name = friendInfo[i].userId.ToString();
			obj.transform.FindChild("name").GetComponent<UILabel>().text = "[C4730A]" + friendInfo[i].name;
			obj.transform.FindChild("head").GetComponent<UISprite>().spriteName = _System.pubElemt.GetHeadName(friendInfo[i].avataId);
			obj.transform.FindChild("shui").GetComponent<UISprite>().enabled = friendInfo[i].waterAble;
			obj.transform.FindChild("pickHand").GetComponent<UISprite>().enabled = friendInfo[i].pickAble;
			obj.transform.FindChild("level").GetComponent<UILabel>().text = friendInfo[i].level.ToString();
			obj.transform.FindChild("city").GetComponent<UISprite>().spriteName = _System.pubElemt.GetRoleCity(friendInfo[i].country);
		}
	}

	public void SetisHaveWarter(int userId)
	{
		for(int i = 0; i < transform.GetChildCount(); i++)
		{
			Transform isHave = transform.GetChild(i);
			if(userId == System.Convert.ToInt32(isHave.name))
			{
				isHave.FindChild("shui").GetComponent<UISprite>().enabled = false;
				// Only the first row whose name matches is changed.
				break;
			}
		}
	}

	private void ClearFriendList()
	{
		Transform tran = transform;
		int count = tran.GetChildCount();
		for(int i = 0; i < count; i++)
		{
			Destroy(tran.GetChild(i).gameObject);
		}
	}
	#endregion



}
