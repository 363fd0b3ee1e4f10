/*
 * Builds or refreshes one city node per dungeon slot under this object, places each at a preset
 * position and fills its name, owner label, equipment icon and lock look from the dungeon table
 * and the given arrays. InitChengList can run again on the same object. A node whose name matches
 * a dungeon id is found and reused, so only missing nodes are instantiated. Slots beyond the
 * number of preset positions are skipped. When a sweep city is recorded in UISystemManager and
 * SaoDang allows it, the attack marker on the grandparent's duplicateBGInfo moves to that city's
 * preset position.
 */
using UnityEngine;
using System.Collections.Generic;

public class DuplicateChengList : MonoBehaviour
{
    /// <summary>
    /// Local positions for city nodes, indexed like _status. Its length caps how many slots are
    /// shown.
    /// </summary>
    [SerializeField]
    private Vector3[] pos;
    /// <summary>
    /// Template cloned for each city node. It must have children named texture, Name, master, tool
    /// and isSheng.
    /// </summary>
    [SerializeField]
    private Transform cheng;
    private void Start()
    {
    }

    /// <summary>
    /// The arrays are read in parallel by index: _status[i] is the lock state and _dungenons[i] the
    /// dungeon id of slot i, so _dungenons must cover every shown slot. _curfight is not read here.
    /// masterMap maps a dungeon id to the owner name shown on its node.
    /// </summary>
    public void InitChengList(int[] _status, int[] _dungenons, int _curfight, Dictionary<int, string> masterMap)
    {
        var dungeonMap = _System.dateBase.duplicate;
        for (int i = 0; i < _status.Length; i++)
        {
            if (i < pos.Length)
            {
                // Nodes are named by dungeon id, so a repeat call finds the existing node and only
                // updates its display.
                Transform t = isInit(_dungenons[i].ToString());
                if (null == t)
                {
                    var obj = Instantiate(cheng.gameObject) as GameObject;
                    obj.name = _dungenons[i].ToString();
                    obj.transform.parent = transform;
                    t = obj.transform;
                    // Position and scale are set only when the node is created. A reused node
                    // keeps its transform.
                    t.localPosition = pos[i];
                    t.localScale = Vector3.one;
                }
                if (WeakGuide.isWeakGuide)
                    t.GetComponent<UIDragPanelContents>().enabled = false;
                Transform texture = t.FindChild("texture");
                UISprite spriteobj = texture.GetComponent<UISprite>();
                UILabel uilabel = t.FindChild("Name").GetComponent<UILabel>();
                uilabel.text = dungeonMap[_dungenons[i]][0].dupName;
                UILabel masterLabel = t.FindChild("master").GetComponent<UILabel>();
                // Only the first two slots show an equipment icon: slot 0 gets the weapon sprite
                // and slot 1 the other one. Later slots hide the icon.
                if (i < 2)
                {
                    UISprite toolSp = t.FindChild("tool").GetComponent<UISprite>();
                    if (0 == i)
                    {
                        toolSp.spriteName = "icon_weapon";
                    }
                    else
                    {
                        toolSp.spriteName = "icon_arom";
                    }
                    toolSp.enabled = true;
                }
                else
                {
                    t.FindChild("tool").GetComponent<UISprite>().enabled = false;
                }

                // Owner names are wrapped in brackets. Dungeons absent from masterMap clear the
                // label, so a reused node shows no stale owner.
                if (masterMap.ContainsKey(_dungenons[i]))
                {
                    masterLabel.text = "【" + masterMap[_dungenons[i]] + "】";
                }
                else
                {
                    masterLabel.text = string.Empty;
                }

                // Status 0 leaves the sprite untouched, 1 sets the city sprite, and 2 also enables
                // the isSheng marker. Other values change nothing.
                switch (_status[i])
                {
                    case 0:
                        break;
                    case 1:
                        spriteobj.spriteName = "icon_city0";
                        break;
                    case 2:
                        spriteobj.spriteName = "icon_city0";
                        Transform score = t.FindChild("isSheng");
                        UISprite img = score.GetComponent<UISprite>();
                        img.enabled = true;
                        break;
                }
                // InnerCity_ChengID is a 1-based city id, with -1 meaning none is recorded. For
                // example, id 3 moves the marker to pos[2].
                if(UISystemManager.uiManager.InnerCity_ChengID != -1)
                {
                    if(SaoDang.time_can_go)
                    {
                        transform.parent.parent.GetComponent<duplicateBGInfo>().SetAtkTexturePos(pos[UISystemManager.uiManager.InnerCity_ChengID - 1]);
                    }

                }
            }

        }
    }
    /// <summary>
    /// Looks up a direct child by name and returns null when there is none, which tells
    /// InitChengList to create the node.
    /// </summary>
    private Transform isInit(string childName)
    {
        return transform.FindChild(childName);
    }
}
