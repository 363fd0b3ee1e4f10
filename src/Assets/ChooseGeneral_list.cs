/*
 * Fills a grid of hero slots under list_panel from a hero dictionary and records each hero id's
 * slot in a map the caller owns. Short lists use six fixed slots, and longer ones add clones of
 * the copy template. It also tracks the highlighted slot and can destroy a slot by hero id, then
 * re-lay out the grid and click the first entry. The new_list flag marks the first fill, which
 * assumes list_panel starts with exactly six slots.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChooseGeneral_list : MonoBehaviour 
{  
    public Transform list_panel;
    public Transform copy;

    Transform choose = null;
    /// <summary>
    /// True until the first Set_List; the first fill neither blanks spare slots nor subtracts
    /// existing clones.
    /// </summary>
    bool new_list;
	
	void Awake () 
    {
        new_list = true;
	}

    public void Set_List(Dictionary<int, CHero> _list, Dictionary<int, Transform> mapIdTran)
    {
        int count = _list.Count;

        if (count == 0)
            return;

        string[] color = _System.Instance.GetComponent<PublicElement>().GetCol();

        // Up to six heroes use the fixed slots; list_panel must have at least count children here.
        if (count < 7) 
        {
            int i = 0;

            foreach (CHero c1 in _list.Values )
            {
                Transform child = list_panel.GetChild(i);
                mapIdTran[c1.id] = child;
                UISprite sp1 = child.FindChild("head").FindChild("head").GetComponent<UISprite>();
                UISprite sp2 = child.FindChild("no_man").GetComponent<UISprite>();
                UILabel lb1= child.FindChild("name").GetComponent<UILabel>();
                DJTClick mb = child.GetComponent<DJTClick>();
                mb.SetId(c1.id);

                sp1.spriteName = c1.head;
                sp1.enabled = true;
                sp2.enabled = false;
                // Quality is 1-based: quality 1 reads color[0], so it must lie between 1 and the
                // color array length.
                string _color = color[c1.quality-1];
                lb1.text = _color + c1.name;
                lb1.enabled =true;

                // Hero id 0 is renamed to a fixed name and shows the head for the main data's
                // avataId instead of its own.
                if (c1.id == 0)
                {
                    c1.name = "主公";
                    sp1.spriteName = _System.pubElemt.GetHeadName(_System.gamedate.GetMainDate().avataId);
                }
                i = i + 1;
            }

            // On the first fill, the remaining authored slots are left untouched.
            if (new_list == true)
            {
                new_list = false;
                return;
            }

            // Later fills blank slots i through 5: id -1, empty name, head hidden and the no_man
            // placeholder shown.
            for (; i < 6; i++)
            {
                Transform child = list_panel.GetChild(i);
                UISprite sp3 = child.FindChild("head").FindChild("head").GetComponent<UISprite>();
                UISprite sp4 = child.FindChild("no_man").GetComponent<UISprite>();
                UILabel lb2= child.FindChild("name").GetComponent<UILabel>();
                DJTClick mb = child.GetComponent <DJTClick>();
                mb.SetId(-1);
                lb2.text = string.Empty;

                sp3.enabled = false;
                sp4.enabled = true;

            }

            int child_count = list_panel.childCount;

            if (child_count == 6)
                return;

            i = child_count - 1;
            // Clones left from an earlier long list are destroyed from the last index down to 6.
            // For example, 8 children and 4 heroes fill slots 0 to 3, blank 4 and 5, and destroy 7
            // and 6. Destroy takes effect at frame end, so indices stay valid during the loop.
            for (; i > 5;i--) 
            {
                Destroy(list_panel.GetChild(i).gameObject);
            }

        }
        else 
        {
            int i = 0;
            int length = 0;

            if (new_list == false)
            {
                // Excess children from index count upward are destroyed. Because Destroy is
                // deferred, childCount still includes them, so length becomes zero or negative and
                // no clones are made; for example, 11 children and 9 heroes give length -2.
                for (int j = list_panel.childCount - 1; j >= count; j--)
                    Destroy(list_panel.GetChild(j).gameObject);
                length = count - list_panel.childCount;
            }
            else 
            {
                new_list = false;
                // The first fill assumes six authored slots, so 9 heroes add 3 clones.
                length = count - 6;
            }
            i = 0;
            for (; i < length; i++) 
            {
                GameObject go = Instantiate(copy.gameObject) as GameObject;
                // Each clone gets layer 8 and the template's scale, position and name;
                // UIGrid.Reposition below sets its final place.
                go.layer = 8;
                go.transform.parent = list_panel;
                go.transform.localScale = copy.localScale;
                go.transform.localPosition = copy.localPosition ;
                go.transform.name = copy.name;
            }

            i = 0;
            foreach (CHero c1 in _list.Values)
            {
                Transform child = list_panel.GetChild(i);
                mapIdTran[c1.id] = child;
                UISprite sp1 = child.FindChild("head").FindChild("head").GetComponent<UISprite>();
                UISprite sp2 = child.FindChild("no_man").GetComponent<UISprite>();
                UILabel lb1 = child.FindChild("name").GetComponent<UILabel>();
                DJTClick mb = child.GetComponent <DJTClick>();
                mb.SetId(c1.id);

                sp1.spriteName = c1.head;
                sp1.enabled = true;
                sp2.enabled = false;
                string _color = color[c1.quality-1];
                lb1.text = _color + c1.name;
                lb1.enabled =true;

                if (c1.id == 0)
                {
                    c1.name = "主公";
                    sp1.spriteName = _System.pubElemt.GetHeadName(_System.gamedate.GetMainDate().avataId);
                }

                i = i + 1;
            }

            list_panel.GetComponent<UIGrid>().Reposition();
        }
    }

    //更新头像选中状态
    public void Set_Head_Choose(Transform tran)
    {
        // Choosing the already highlighted slot changes nothing; otherwise the new slot gets
        // head_choose1 and the previous one gets head_choose0.
        if (tran == choose)
            return;

        tran.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = "head_choose1";
        if (choose != null)
            choose.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = "head_choose0";
        choose = tran;
    }

    /// <summary>
    /// Returns the copy template to the empty-slot look, with its GDClick id set to -1.
    /// </summary>
    private void Reset_copy()
    {
        UISprite sp3 = copy.FindChild("head").FindChild("head").GetComponent<UISprite>();
        UISprite sp4 = copy.FindChild("no_man").GetComponent<UISprite>();
        UILabel lb2 = copy.FindChild("name").GetComponent<UILabel>();
        GDClick gd = copy.GetComponent <GDClick>();
        gd.SetId(-1);
        lb2.text = string.Empty;

        sp3.enabled = false;
        sp4.enabled = true;
    }

    public void DeleteRole(int id)
    {
        for (int i = 0; i < list_panel.GetChildCount(); i++)
        {
            Transform tran = list_panel.GetChild(i);
            Debug.Log(id);
            // Only the first slot whose DJTClick id matches is destroyed.
            if (tran.GetComponent<DJTClick>().GetId()== id )
            {
                Destroy(tran.gameObject);
                break;
            }
        }
      StartCoroutine("repos");

    }

    IEnumerator repos()
    {
        // Waiting until frame end lets the destroyed slot disappear before Reposition; after a
        // second frame end, it clicks the first child of this object's Panel child.
        yield return new WaitForEndOfFrame();
        list_panel.GetComponent<UIGrid>().Reposition();
        yield return new WaitForEndOfFrame();
        transform.FindChild("Panel").GetChild(0).GetComponent<DJTClick>().OnClick();

    }


}
