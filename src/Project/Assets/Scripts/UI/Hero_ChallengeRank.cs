/*
 * Drives a ranking panel with a row of tier buttons. On Start, the player's level picks a tier.
 * Set_choose highlights that tier's button and sends a "HeroQuest.getRanking" request. Set_ui
 * takes a result carrying rankingList and myRanking and fills up to ten rows, reusing the list's
 * first child as the row template. It stores reward text for the top three rows, which Set_windows
 * later shows in a popup that hides itself after two seconds.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;


public class Hero_ChallengeRank : MonoBehaviour {

    [SerializeField] UILabel myranking;
    [SerializeField] Transform btn_list;
    [SerializeField] Transform _list;
    UISlicedSprite choose_btn;
    [SerializeField] UISlicedSprite[] btns;
    [SerializeField] Transform window;
    /// <summary>
    /// Scroll position and clip offset that Set_ui restores on every refresh, so a new tier starts
    /// scrolled to the top.
    /// </summary>
    Vector3 list_pos = new Vector3(-103.6f, 130.7f, 0);
    float clip_pos = -156.5f;
    int maxnum = 10;
    /// <summary>
    /// Reward text per row, filled only for ranks 1 to 3 and read back by Set_windows as boxs[id -
    /// 1].
    /// </summary>
    string[] boxs = new string[3];

    void Start()
    {
        int level = _System.gamedate.GetMainDate().level;
        send(level);
    }

    /// <summary>
    /// Maps level to a 1-based tier. Below 31 it is always 1. Otherwise (level - 21) / 10 + 1
    /// applies, so level 31 gives 2 and level 45 gives 3 (24 / 10 = 2, plus 1).
    /// </summary>
    void send(int level)
    {
        int num = 0;
        if (level < 31)
            num = 1;
        else
        {
            num = ((level - 21) / 10) + 1;
        }
        Set_choose(num);
    }

    public void Set_choose(int num)
    {
        // num is 1-based, so btns[0] is tier 1.
        int btn_num = num - 1;
        UISlicedSprite temp_btn = btns[btn_num];
        // Re-choosing the current tier returns here, so no duplicate ranking request is sent.
        if (choose_btn == temp_btn)
            return;
        if (choose_btn != null)
        {
            choose_btn.spriteName = "btn1";
            temp_btn.spriteName = "btn2";
        }
        else
        {
            temp_btn.spriteName = "btn2";
        }
        choose_btn = temp_btn;

        SFSObject so = new SFSObject();
        so.PutInt("type", num);
        _System.netWorld.Sendqestion("HeroQuest.getRanking", so, false);
    }

    public void Set_ui(ISFSObject result)
    {
        ISFSArray list = result.GetSFSArray("rankingList");
        int count = list.Count;
        int myrank = result.GetInt("myRanking");
        if (myrank == 0)
        {
            myranking.text = "未上榜";
        }
        else
            myranking.text = myrank.ToString();

        _list.localPosition = list_pos;
        _list.GetComponent<UIPanel>().clipRange = new Vector4(0, clip_pos, 0, 423.2f);
        // Child 0 is the row template. It is reused as row 0 and cloned when more rows are needed
        // than the list holds.
        Transform item_Transform = _list.GetChild(0);
        for (int i = 0; i < maxnum; i++)
        {
            // The list ran out before ten rows, so set_less clears every leftover row from index i
            // onward.
            if (i + 1 > count)
            {
                set_less(_list, i);
                break;
            }
            ISFSObject item_info = list.GetSFSObject(i);
            Transform item = item_Transform;
            if (i > 0)
            {
                // Clone only when the list has no child at index i yet, so rows from an earlier
                // refresh are reused.
                if (i + 1 > _list.GetChildCount())
                {
                    GameObject obj = Instantiate(item_Transform.gameObject) as GameObject;
                    obj.transform.parent = item_Transform.parent;
                    obj.transform.localScale = item_Transform.localScale;
                    obj.transform.localPosition = item_Transform.localPosition;
                    item = obj.transform;
                }
                else
                    item = _list.GetChild(i);
            }
            Transform rank_trans = item.FindChild("rank");
            // Clears whatever digit objects the previous fill left under "rank" before ImageNumber
            // draws the new number.
            for (int k = rank_trans.GetChildCount() - 1; k > -1; k--)
            {
                Destroy(rank_trans.GetChild(k).gameObject);
            }

            ImageNumber rank = item.FindChild("rank").GetComponent<ImageNumber>();
            rank.enabled = true;
            int ranknum = item_info.GetInt("rank");
            rank.SetNum(ranknum);
            UISprite box = item.FindChild("box").GetComponent<UISprite>();
            if (ranknum > 3)
            {
                box.enabled = false;
                box.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                // Ranks 1 to 3 get sprites box4, box3 and box2. For rank 1, that is 5 - 1 = 4. The
                // click id is the rank, which Set_windows turns back into an index.
                box.spriteName = "box" + (5 - ranknum);
                box.GetComponent<BoxCollider>().enabled = true;
                box.GetComponent<Hero_ChallengeClick>().id = ranknum;
                boxs[i] = item_info.GetUtfString("rewString");
            }
            item.FindChild("name").GetComponent<UILabel>().text = item_info.GetUtfString("roleName");
            item.FindChild("level").GetComponent<UILabel>().text = "Lv" + item_info.GetInt("level");
            string legion = item_info.GetUtfString("legionName");
            UILabel legion_label = item.FindChild("legion").GetComponent<UILabel>();
            if (legion == string.Empty)
            {
                legion_label.text = "-";
            }
            else
                legion_label.text = legion;
            item.FindChild("maxStar").GetComponent<UILabel>().text = item_info.GetInt("maxStar").ToString();
            UISprite guo = item.FindChild("country").GetComponent<UISprite>();
            int country = item_info.GetInt("countryId");
            // Unrecognised country ids leave the sprite unchanged, so a reused row can keep its
            // previous flag.
            set_guo(guo, country);
            if (i == 0)
            {
                // Row 0 may have been disabled by set_less on an earlier refresh, so it is
                // re-enabled here.
                UISystemManager.uiManager.set_enable(item, true, true);
            }
        }
        UIGrid grid = _list.GetComponent<UIGrid>();
        grid.cellHeight = 74;
        grid.Reposition();

    }

    /// <summary>
    /// The template at index 0 is only disabled, never destroyed, so later refreshes can still
    /// clone it. Every other row from num upward is destroyed.
    /// </summary>
    void set_less(Transform _list, int num)
    {
        int max = _list.GetChildCount();
        for (int k = num; k < max; k++)
        {
            if (k == 0)
                UISystemManager.uiManager.set_enable(_list.GetChild(k), false, true);
            else
                Destroy(_list.GetChild(k).gameObject);
        }
    }

    void set_guo(UISprite guo, int i)
    {
        if (i == 1)
        {
            guo.spriteName = "shu";
        }
        else if (i == 2)
        {
            guo.spriteName = "wei";
        }
        else if (i == 3)
        {
            guo.spriteName = "wu";
        }
    }

    public void Set_windows(int id)
    {
        UILabel label = window.FindChild("Label").GetComponent<UILabel>();
        label.text = boxs[id - 1];
        UISystemManager.uiManager.set_enable(window, true, false);
        // Stopping first restarts the two-second timer when another box is clicked while the popup
        // is open.
        StopCoroutine("windows_go");
        StartCoroutine("windows_go");
    }

    IEnumerator windows_go()
    {
        yield return new WaitForSeconds(2f);
        UISystemManager.uiManager.set_enable(window, false, false);
    }
}
