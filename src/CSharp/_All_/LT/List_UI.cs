/*
 * Draws the list FriendManager hands over as one row per entry and opens an option box when a row
 * is clicked. SetList must run before UpdateShowList, because the rows come from the stored list.
 * Row objects are named Item_ plus their index, and ClickItem parses that index back to find the
 * entry and pass its position on to the option box.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class List_UI : MonoBehaviour {

    public static string OPTION_BOX_REQUEST_PATH = "UI/Friend/Option_Box_Request";
    public static string OPTION_BOX_FRIEND_PATH = "UI/Friend/Option_Box_Friend";

    public static string LIST_UI_LIST = "List"; 
    public static string ITEM_PATH = "UI/Friend/Item";
    public static string ITEM_PRE = "Item_";

	// Use this for initialization
	void Start () {
	    
	}

    /// <summary>
    /// Shared reference to one of FriendManager's lists; positions here equal positions there.
    /// </summary>
    ArrayList list;
    FriendManager.List_Type type;

    public void SetList(ArrayList list, FriendManager.List_Type type)
    {
        this.list = list;
        this.type = type;

        UIPanel panel = transform.FindChild("List").GetComponent<UIPanel>();
        Vector4 clip = panel.clipRange;
        // Request and recommend lists get a shorter clip area, for example (x, y, z, 490) becomes
        // (x, y + 26.9, z, 429.4); the else branch reverses it. The height check makes each change
        // happen only once, so repeated calls do not keep shifting y.
        if (type == FriendManager.List_Type.request || type == FriendManager.List_Type.recommend)
        {
            if (Mathf.Abs(clip.w - 490) < 1)
            {
                panel.clipRange = new Vector4(clip.x, clip.y + 26.9f, clip.z, 429.4f);
            }
         
        }
        else
        {
            if (Mathf.Abs(clip.w - 490) >= 1)
           {
               panel.clipRange = new Vector4(clip.x, clip.y - 26.9f, clip.z, 490);
           }
        }
    }

    /// <summary>
    /// Clears old rows, loads the Item prefab once, then instantiates one row per entry in list
    /// order.
    /// </summary>
    public void UpdateShowList()
    {
        Transform list_Transform = transform.FindChild(LIST_UI_LIST);
        if (list_Transform == null)
        {
            return;
        }

        DeleteAllChild(list_Transform);

        GameObject o = Resources.Load(ITEM_PATH) as GameObject;

        for (int i = 0; i < list.Count; ++i)
        {
            CreateChildItem(i, (FriendManager.Friend_Info)list[i], o, list_Transform);
        }

        // Asks the grid to lay out the new rows on its next update.
        list_Transform.GetComponent<UIGrid>().repositionNow = true;
    }

    private void CreateChildItem(int pos, FriendManager.Friend_Info itemInfo, GameObject o, Transform parent)
    {
        GameObject target = Instantiate(o) as GameObject;
        // This name is what ClickItem later parses, so it must keep the ITEM_PRE prefix.
        target.name = ITEM_PRE + pos;
        Transform t = target.transform;
        t.parent = parent;
        t.localScale = Vector3.one;
        t.localPosition = new Vector3(0, 0, -1);

        // 初始化
        UISprite head = t.FindChild("Head").FindChild("Head").GetComponent<UISprite>();
        UILabel name = t.FindChild("Name").GetComponent<UILabel>();
        UILabel level = t.FindChild("Level").GetComponent<UILabel>();
        UILabel occupation = t.FindChild("Occupation").GetComponent<UILabel>();
        UISprite sex = t.FindChild("Sex").GetComponent<UISprite>();
        UISprite country = t.FindChild("Country").GetComponent<UISprite>();

        head.spriteName = _System.pubElemt.GetHeadName(itemInfo.head);
        country.spriteName = _System.pubElemt.GetCountryName(itemInfo.countryId);
        // Recommendations always use the normal black name; in other lists offline entries are
        // grey and get an offline suffix.
        if (itemInfo.isOnlined || type == FriendManager.List_Type.recommend)
        {
            name.text = "[000000]" + itemInfo.name;
        }
        else
        {
            name.text = "[808080]" + itemInfo.name + "(离线)";
        }
        
        level.text = string.Empty + itemInfo.level;
        occupation.text = GetOccupation(itemInfo.type);
        sex.spriteName = GetSex(itemInfo.sex);
    }

    /// <summary>
    /// Type 1 gets the first label; every other value gets the second.
    /// </summary>
    private string GetOccupation(int type)
    {
        if (type == 1) 
            return "军师";
        return "剑客";
    }

    private string GetSex(int sex)
    {
        // Only 1 maps to the boy sprite; all other values map to the girl sprite.
        if (sex == 1)
            return "sex_boy";
        return "sex_girl";
    }

    public void DeleteAllChild(Transform tran)
    {
        for (int i = 0; i < tran.childCount; ++i)
        {
            Transform t = tran.GetChild(i);
            UISystemManager.uiManager.DestroyResources(t.gameObject);
        }
    }

    public void ClickItem(string name)
    {
        // For example "Item_3" loses the five-character prefix, leaving "3", which becomes index
        // 3; a name without a numeric tail makes Convert.ToInt32 throw.
        string temp = name.Substring(ITEM_PRE.Length);
        int pos = System.Convert.ToInt32(temp);
        if (pos < 0 || pos >= list.Count)
        {
            return;
        }

        string suffix = string.Empty;

        GameObject go = null;
        // Recommend and request rows share the request box; friend rows get the friend box; any
        // other type opens nothing.
        if (type == FriendManager.List_Type.recommend || 
            type == FriendManager.List_Type.request)
        {
            go = Resources.Load(OPTION_BOX_REQUEST_PATH) as GameObject;
            suffix = "还不是你的好友!";
        }
        else if (type == FriendManager.List_Type.friend)
        {
            go = Resources.Load(OPTION_BOX_FRIEND_PATH) as GameObject;
            suffix = "已经是你的好友!";
        }

        if (go == null)
        {
            return;
        }

        GameObject target = Instantiate(go) as GameObject;
        Transform t = target.transform;
        t.parent = transform;
        // The box keeps the prefab's own scale and position under this panel.
        t.localScale = go.transform.localScale;
        t.localPosition = go.transform.localPosition;

        FriendManager.Friend_Info info = (FriendManager.Friend_Info)list[pos];

        t.GetComponent<Option_Box>().SetTarget(info.name, info.userId, info.roleId, suffix, pos);
    }

}
