/*
 * Fills a scrolling bag grid with one slot per item. Each slot gets its item's id on its GDClick
 * and the item's icon sprite; slots with no item get id -1 and a hidden icon. Each fill first
 * scrolls the panel back to the position and clip range saved in Start. Fewer than nine items
 * reuse a fixed set of eight slots. Larger bags resize the grid to a multiple of four, using
 * clones of the copy_amt template.
 */
using UnityEngine;
using System.Collections.Generic;

public class WJ_Bag_List_Manager : MonoBehaviour {
    //背包选中框体
    public UISprite bag_choose;
    //背包拖拽，更换装备拖拽
    [SerializeField]
    private Transform list_panel;
    [SerializeField]
    private Transform copy_amt;
    /// <summary>
    /// Stays true until the first Set_bg_list call. On that first call, the small case skips
    /// clearing slots and the large case skips Reset_copy.
    /// </summary>
    private bool new_list;
    private Vector3 list_pos;
    private Vector4 panel_pos;

    /// <summary>
    /// Saves the starting scroll position and clip range so each later fill can return the list to
    /// the top. Start must run before Set_bg_list.
    /// </summary>
    void Start()
    {
        new_list = true;
        list_pos = transform.localPosition;
        panel_pos = transform.GetComponent<UIPanel>().clipRange;
    }

    //初始化背包列表
    public void Set_bg_list(Dictionary<int, CitemInfo> _list)
    {
        int num = _list.Count;
        bag_choose.transform.localPosition = new Vector3(0, 0, 0);
        bag_choose.enabled = false;
        TweenScale ts = bag_choose.transform.GetComponent<TweenScale>();
        ts.enabled = false;
        transform.localPosition = list_pos;
        transform.GetComponent<UIPanel>().clipRange = panel_pos;
        // This branch indexes the children directly, so list_panel must already hold at least as
        // many children as there are items (up to eight).
        if (num < 9)
        {
            int count = list_panel.GetChildCount();
            int i = 0;
            foreach (CitemInfo value in _list.Values)
            {
                Transform item_t = list_panel.GetChild(i);
                UISprite weapon = item_t.FindChild("equip").FindChild("equip").GetComponent<UISprite>();
                GDClick eq = item_t.GetComponent<GDClick>();
                eq.SetId(value.myToolId);
                Tools t = _System.dateBase.toolinfo[value.toolIndexName];
                weapon.spriteName = t.tu_name;
                weapon.enabled = true;
                i++;
            }
            //列表中只有八个位置
            if (new_list)
            {
                new_list = false;
                return;
            }
            // Example: with 5 items, slots 5 to 7 get id -1 and a hidden icon. Then any children
            // past index 7, left over from an earlier large bag, are destroyed, counting down from
            // the last one.
            for (; i < 8; i++)
            {
                Transform item_t = list_panel.GetChild(i);
                UISprite weapon = item_t.FindChild("equip").FindChild("equip").GetComponent<UISprite>();
                GDClick eq = item_t.GetComponent<GDClick>();
                eq.SetId(-1);
                weapon.enabled = false;
            }
            
            if (count == 8)
            {
                return;
            }

            for (i = count - 1; i > 7; i--)
            {
                Destroy(list_panel.GetChild(i).gameObject);

            }

        }
        else
        {
            if (!new_list)
            {
                Reset_copy();
            }
            else
            {
                new_list = false;
            }
            int count = list_panel.GetChildCount();
            // Rounds the slot count up to a multiple of four. Example: 10 gives 4 - 2 = 2, so 12
            // slots. 12 gives 4 - 0 = 4, which fails the test, so it stays 12.
            if ((4 - (num % 4)) < 4)
            {
                num = (4 - (num % 4) + num);
            }
            int i = 0;
            int n = 0;
            if (count > num)
            {
                for (i = count - 1; i > num - 1; i--)
                {
                    Destroy(list_panel.GetChild(i).gameObject);
                }
                
            }
            else if (count < num)
            {
                n = num - count;
                for (i = 0; i < n; i++)
                {
                    // Each clone copies copy_amt's scale, local position and name, is put on layer
                    // 8 and is parented under list_panel. Reset_copy has already cleared the
                    // template, except on the very first fill.
                    GameObject hero = Instantiate(copy_amt.gameObject) as GameObject;

                    hero.layer = 8;
                    hero.transform.parent = list_panel;
                    hero.transform.localScale = copy_amt.localScale;
                    hero.transform.localPosition = copy_amt.localPosition;
                    hero.transform.name = copy_amt.name;
                }
            }
            // Unity's Destroy takes effect at the end of the frame, so destroyed children can
            // still be reached by index here. The clearing loop stops at the old count, which
            // means new clones past the items stay as they were copied from the template.
            i = 0;
            
            //序列表初始化
            
            foreach (CitemInfo value in _list.Values)
            {
                Transform item_t = list_panel.GetChild(i);
                UISprite weapon = item_t.FindChild("equip").FindChild("equip").GetComponent<UISprite>();
                GDClick eq = item_t.GetComponent<GDClick>();
                eq.SetId(value.myToolId);
                Tools t = _System.dateBase.toolinfo[value.toolIndexName];
                weapon.spriteName = t.tu_name;
                weapon.enabled = true;
                i++;
            }
            for (; i < count; i++)
            {
                Transform item_t = list_panel.GetChild(i);
                UISprite weapon = item_t.FindChild("equip").FindChild("equip").GetComponent<UISprite>();
                weapon.enabled = false;
                GDClick eq = item_t.GetComponent<GDClick>();
                eq.SetId(-1);
            }
            // Re-lays out the grid after children were added or removed.
            list_panel.GetComponent<UIGrid>().Reposition();
        }
    }
    //设置选中框
    public void Set_Bag_Choose(Vector3 pos)
    {
        // Forces z to -10 for the frame, then shows it and starts its scale tween.
        pos = new Vector3(pos.x, pos.y, -10);
        bag_choose.transform.localPosition = pos;
        bag_choose.enabled = true;
        TweenScale ts = bag_choose.transform.GetComponent<TweenScale>();
        ts.enabled = true;
    }

    private void Reset_copy()
    {
        // Clears the template's icon and id so that clones made from it start as empty slots.
        UISprite weapon = copy_amt.FindChild("equip").FindChild("equip").GetComponent<UISprite>();
        weapon.enabled = false;
        GDClick eq = copy_amt.GetComponent<GDClick>();
        eq.SetId(-1);
    }

    /// <summary>
    /// Hides the icons of the first eight slots but leaves their GDClick ids unchanged, and
    /// destroys every slot after them. It always returns true.
    /// </summary>
    public bool Reset_List()
    {
        int count = list_panel.GetChildCount();
        int i = 0;
        for (; i < count; i++)
        {
            Transform item_t = list_panel.GetChild(i);
            if (i < 8)
            {
                UISprite weapon = item_t.FindChild("equip").FindChild("equip").GetComponent<UISprite>();
                weapon.enabled = false;
                continue;
            }
            else
            {
                Destroy(item_t.gameObject);
            }
        }
        return true;
    }
}
