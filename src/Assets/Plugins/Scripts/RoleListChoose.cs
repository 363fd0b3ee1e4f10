/*
 * Builds a vertical list of hero rows and a single selection frame from prefabs loaded by path in
 * Awake. SetHeroCount runs as a coroutine. For each hero it clones the row prefab under Panel,
 * places it, gives the hero id to its three click components, then yields before filling the
 * portrait, coloured name and in-war marker. It then replaces any existing Choose frame with a new
 * one at the first row's position. SetRolePos moves that frame to the row whose DJTClick id
 * matches, and DeleteRole destroys every row that carries a DJTClick.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RoleListChoose : MonoBehaviour
{
    [SerializeField]Transform choose;
    [SerializeField]string Choose;
    [SerializeField]Transform role;
    [SerializeField]string sRole;
    [SerializeField]Transform panel;
    [SerializeField]string path;
    float yValue;
    [SerializeField]Vector3 rolePos;
    Vector3 one_pos = new Vector3(0, 0, 0);

    void Awake()
    {
        // The prefab name is path plus the serialized name. The loaded assets themselves are kept,
        // and instances are made later in SetHeroCount.
        GameObject o = (GameObject)Resources.Load(path + Choose);
        choose = o.transform;
        choose.name = Choose;
        GameObject e = (GameObject)Resources.Load(path + sRole);
        role = e.transform;
        role.localPosition = rolePos;
		
        choose.localPosition = rolePos;
    }
	
    public IEnumerator SetHeroCount(Dictionary<int, CHero> _list)
    {
        int _MaxCount = _list.Count;
        int i = 0;
		string[] col_ = _System.Instance.GetComponent<PublicElement>().GetCol();
        Transform parent = this.transform.FindChild("Panel");
        foreach (CHero value in _list.Values)
        {
            
            GameObject o = (GameObject)Instantiate(role.gameObject);
            o.transform.parent = parent;
            o.transform.localScale = role.localScale;
            Vector3 pos = rolePos;
            // Rows are spaced 114 units apart, starting 38 above rolePos. For example, with
            // rolePos.y 0, rows 0, 1 and 2 sit at y 38, -76 and -190.
            pos.y = -i * 3 * 38 + 1 * 38 + pos.y;
            o.transform.localPosition = pos;
            // Records the first row's position for the selection frame. The test treats a
            // component sum of zero as unset.
            if (one_pos.x + one_pos.y + one_pos.z == 0)
                one_pos = pos;
            o.transform.name = role.name;
            DJTClick d = o.GetComponent<DJTClick>();
            d.SetId(value.id);
            GDClick g = o.GetComponent<GDClick>();
            g.SetId(value.id);
            SBFClick sr = o.GetComponent<SBFClick>();
            sr.SetId(value.id);
            Transform head = o.transform.FindChild("head");
            if (head.parent.FindChild("level"))
            {
                UILabel level = head.parent.FindChild("level").GetComponent<UILabel>();
                level.text = "Lv" + value.level.ToString();
            }
            // Yielding pauses the coroutine until the next frame before the row's portrait and
            // name are filled.
            yield return head;

            if (head != null)
            {
                Transform _head = head.FindChild("general");
                UISprite _general = _head.GetComponent<UISprite>();
                _general.spriteName = value.head;
                Transform la = o.transform.FindChild("Label");
                // Quality is 1-based, so quality 1 uses col_[0].
                string _col = col_[value.quality - 1];
                string name = value.name;
                // Id 0 is the player's own character, which gets a fixed name and the player's
                // avatar sprite instead of value.head.
                if (value.id == 0)
                {
                    name = "主公";
                    _general.spriteName = _System.pubElemt.GetHeadName(_System.gamedate.GetMainDate().avataId);
                }
                _general.enabled = true;
                if (value.inWar)
                {
                    o.transform.FindChild("ChuZhan").GetComponent<UISprite>().enabled = true;
                }
                la.GetComponent<UILabel>().text = _col + name;
            }
            ++i;

        }
        // Destroys any earlier frame first, so only one Choose object stays under Panel.
        if (_MaxCount > 0)
        {
            if (this.transform.FindChild("Panel").FindChild("Choose"))
            {
                UISystemManager.uiManager.DestroyResources(this.transform.FindChild("Panel").FindChild("Choose").gameObject);
            }
            GameObject _o = (GameObject)Instantiate(choose.gameObject);
            _o.transform.parent = parent;
            _o.transform.localScale = choose.localScale;
            _o.transform.name = Choose;
            _o.transform.localPosition = one_pos;
            // From here on, choose refers to the live instance, so SetChooseRolePos moves the
            // visible frame.
            choose = _o.transform;
            choose.name = Choose;
            choose.GetComponent<UISprite>().enabled = true;
        }

        Transform _tran = this.transform.FindChild("Panel");
        int count = _tran.childCount;
        for (int k = 0; k < count; k++)
        {
            Transform tran = _tran.GetChild(k);
            if (tran.name == Choose) continue;
            string name =  tran.FindChild("Label").GetComponent<UILabel>().text;
            
        }
    }

    void Setpanel(int _count, int _maxCount, Vector3 _pos)
    {
        // Sizes the panel's collider to span the rows. The first row's y is stored, and at the
        // last row the collider height becomes the distance between them. For example, first y 38
        // and last y -190 give a size of 228 and a centre y of -57.
        if (_count == 0)
            yValue = _pos.y;
        if (_count == _maxCount - 1)
        {
            yValue -= _pos.y;
            if (panel == null)
                return;
            BoxCollider boxcoll = panel.GetComponent<BoxCollider>();
            Vector3 center = boxcoll.center;
            center.y = -yValue / 4;
            boxcoll.center = center;
            Vector3 size = boxcoll.size;
            size.y = yValue;
            boxcoll.size = size;

        }
    }

	public void SetChooseRolePos(Vector3 _pos)//设置选中框
	{
        // Only the position update is guarded. The sprite is enabled on the next line either way.
        if (choose != null)
		{			
			choose.localPosition = _pos;
		}
		choose.GetComponent<UISprite>().enabled = true; //显示选中框
	}
	
	public void SetRolePos(int _id)//设置当前选择英雄
	{
        for (int i = 0; i < this.transform.FindChild("Panel").GetChildCount(); i++)
        {
            Transform role = this.transform.FindChild("Panel").GetChild(i);
            DJTClick hero = role.GetComponent<DJTClick>();
            // Rows without DJTClick, such as the Choose frame, are skipped. If several rows share
            // the id, the frame ends on the last one.
            if(hero == null)
                continue;
            
            
            if (_id == hero.GetId())
            {
                SetChooseRolePos(role.localPosition);
            }
            
        }
	}

    public void DeleteRole()
    {
        // Treats the first child as the panel holding the rows.
        Transform panel = this.transform.GetChild(0);
        for (int i = 0; i < panel.GetChildCount(); i++)
        {
            Transform tran = panel.GetChild(i);
            DJTClick hero = tran.GetComponent<DJTClick>();
            if (hero == null)
                continue;
			UISystemManager.uiManager.DestroyResources(tran.gameObject);
        }
    }
}
