/*
 * Builds the hero-dungeon boss list from a server reply and handles selecting and attacking a
 * boss. SetDataFromSfs parses each entry of the "list" array and calls UpdateShowData.
 * UpdateShowData creates one item per entry, named with ITEM_PREP plus its index, decorates it by
 * status, lays out the grid and selects the remembered index. ClickItem parses that index back out
 * of an item name, so names and list order must stay in step. ClickAttack keeps the selection in
 * static g_selected, so the same boss is selected when the list is rebuilt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;

public class DupHeroManager : MonoBehaviour
{


    /// <summary>
    /// One boss entry as read from the server; tran stays null until UpdateShowData creates the
    /// item.
    /// </summary>
    public class HeroMonsterInfo
    {
        public int id;
        public string model;
        public string name;
        public string drop;
        public int status;
        public Transform tran;
    }

    /// <summary>
    /// Values of status; any other value gets no overlay at all.
    /// </summary>
    public const int STATUS_NOTOPEN = 0;
    public const int STATUS_OPENED = 1;
    public const int STATUS_KILLED = 2;

    public Transform m_tranList;
    public UIAtlas m_atlasHeroDungeons;
    private List<HeroMonsterInfo> m_heroMonsterList = new List<HeroMonsterInfo>();
    public string ITEM_PREP = "item_";
    /// <summary>
    /// Index of the highlighted item, or -1 when none is highlighted.
    /// </summary>
    private int m_curSelected = -1;
    private int m_startSelected = -1;
    /// <summary>
    /// Static, so it outlives this component and carries the attacked boss's index to the next time
    /// the list is shown; -1 means start at item 0.
    /// </summary>
    public static int g_selected = 0;
    /// <summary>
    /// The list is cleared before it is filled, and server order becomes each item's index.
    /// </summary>
    public void SetDataFromSfs(ISFSObject result)
    {
        ISFSArray list = result.GetSFSArray("list");
        m_heroMonsterList.Clear();
        for (int i = 0; i < list.Count; ++i)
        {
            ISFSObject obj = list.GetSFSObject(i);
            HeroMonsterInfo info = new HeroMonsterInfo();
            info.id = obj.GetInt("id");
            info.model = obj.GetUtfString("model");
            info.name = obj.GetUtfString("name");
            info.drop = obj.GetUtfString("drop");
            info.status = obj.GetInt("status");

            m_heroMonsterList.Add(info);
        }

        UpdateShowData();
    }

    /// <summary>
    /// Adds a child sprite named boss at z -1 on layer 8; its depth 3 keeps it below the killed
    /// stamp at depth 4.
    /// </summary>
    private void CreateBossShow(string showName, Transform parent)
    {
        GameObject gobj = new GameObject();
        UISprite sprite = gobj.AddComponent<UISprite>();
        sprite.atlas = m_atlasHeroDungeons;
        sprite.spriteName = showName;
        Transform bossTran = gobj.transform;
        gobj.layer = 8;
        gobj.name = "boss";
        bossTran.name = "boss";
        bossTran.parent = parent;
        bossTran.localPosition = new Vector3(0, 0, -1);
        bossTran.localScale = new Vector3(192, 344, 1);
        sprite.depth = 3;
    }

    public void UpdateShowData()
    {
        for (int i = 0; i < m_heroMonsterList.Count; ++i)
        {
            HeroMonsterInfo info = m_heroMonsterList[i];
            // The prefix plus index (item_0, item_1, …) is the name ClickItem later parses.
            Transform newItem = UIManager.CreateAssestUnique("UI/Duplicate/HeroItem", ITEM_PREP + i, m_tranList);
            info.tran = newItem;

            // Quality 1 picks the first colour from GetCol, quality 2 the second, and so on. The
            // drop label starts hidden and is shown only while its item is selected.
            Tools tmp_tool = _System.dateBase.toolinfo[m_heroMonsterList[i].drop];
            string tmp_name = tmp_tool.name;
            string color_str = _System.pubElemt.GetCol()[0 + (tmp_tool.quality - 1)];
            newItem.FindChild("DropText").GetComponent<UILabel>().text = "[000000]掉落："+color_str + tmp_name;
            newItem.FindChild("DropText").GetComponent<UILabel>().enabled = false;
            switch (info.status)
            {
                // Unopened bosses show only a question mark; killed ones show the boss with a
                // killed stamp on top.
                case STATUS_NOTOPEN:
                    {
                        GameObject newObj = new GameObject();
                        UISprite spriteQuestion = newObj.AddComponent<UISprite>();
                        spriteQuestion.atlas = m_atlasHeroDungeons;
                        spriteQuestion.spriteName = "icon_question";
                        newObj.layer = 8;
                        Transform tranQuestion = newObj.transform;
                        newObj.name = "question";
                        tranQuestion.name = "question";
                        tranQuestion.parent = newItem;
                        tranQuestion.localPosition = new Vector3(0, 0, -1);
                        tranQuestion.localScale = new Vector3(168, 203, 1);
                        spriteQuestion.depth = 3;
                    }
                    break;
                case STATUS_OPENED:
                    {
                        CreateBossShow(info.model, newItem);
                    }
                    break;
                case STATUS_KILLED:
                    {
                        CreateBossShow(info.model, newItem);
                        GameObject newObj = new GameObject();
                        UISprite spriteQuestion = newObj.AddComponent<UISprite>();
                        spriteQuestion.atlas = m_atlasHeroDungeons;
                        spriteQuestion.spriteName = "killed";
                        Transform tranQuestion = newObj.transform;
                        newObj.layer = 8;
                        newObj.name = "killed";
                        tranQuestion.name = "killed";
                        tranQuestion.parent = newItem;
                        tranQuestion.localPosition = Vector3.zero;
                        tranQuestion.localScale = new Vector3(191, 162, 1);
                        spriteQuestion.depth = 4;
                    }
                    break;
                default:
                    break;
            }
        }

        //reset grid
        m_tranList.GetComponent<UIGrid>().Reposition();

        //set position
        for (int i = 0; i < m_heroMonsterList.Count; ++i )
        {
            // Even indices move to y -10 and odd ones to y 6.5, which staggers the row; this has
            // to follow Reposition, which places the children.
            Transform tran = m_heroMonsterList[i].tran;
            Vector3 trans = tran.localPosition;

            tran.localPosition = (i % 2 == 0) ? new Vector3(trans.x, -10, trans.z) : new Vector3(trans.x, 6.5f, trans.z);
        }

        // If the stored index is out of range for the new list, ClickItem returns early and
        // nothing is selected.
        if (g_selected == -1)
        {
            m_startSelected = 0;
        }
        else
        {
            m_startSelected = g_selected;     
        }
        ClickItem(ITEM_PREP + m_startSelected);
    }

    public void ClickItem(string name)
    {
        // Takes the text after the prefix as the index, so item_3 gives 3; a tail that is not a
        // number makes Convert.ToInt32 throw.
        int index = System.Convert.ToInt32(name.Substring(ITEM_PREP.Length));
        if (index < 0 || index >= m_heroMonsterList.Count)
        {
            return;
        }

        // Re-clicking the selected item does nothing; otherwise the new item is highlighted before
        // the old one is cleared.
        if (index == m_curSelected)
        {
            return;
        }

        HeroMonsterInfo info = m_heroMonsterList[index];
        SetItemSelected(info.tran, true);
        if (m_curSelected != -1)
        {
            SetItemSelected(m_heroMonsterList[m_curSelected].tran, false);
        }
        m_curSelected = index;
    }

    /// <summary>
    /// Selecting shows the drop label, swaps the frame sprite and enlarges the frame from 202 by
    /// 352 to 220 by 366.
    /// </summary>
    private void SetItemSelected(Transform tran, bool selected)
    {
        tran.FindChild("DropText").GetComponent<UILabel>().enabled = selected;
        Transform tranFrame = tran.FindChild("frame");
        tranFrame.GetComponent<UISprite>().spriteName = (selected) ? "frame_selected" : "frame";
        tranFrame.localScale = (selected) ? new Vector3(220, 366, 1) : new Vector3(202, 352,1); 
    }

    /// <summary>
    /// Does nothing until an item is selected; the jump target and InnerCity fields are set before
    /// the request is sent.
    /// </summary>
    public void ClickAttack()
    {
        if (m_curSelected == -1)
        {
            return;
        }

        ISFSObject outSfs = new SFSObject();
        outSfs.PutInt("id", m_heroMonsterList[m_curSelected].id);
        UIManager um = UISystemManager.uiManager;
        um.jump_ui = "heroDungeons_out";
        g_selected = m_curSelected;
        InnerCity.ChengID = m_heroMonsterList[m_curSelected].id;
        InnerCity.ChooseID = 7;
        _System.netWorld.Sendqestion("Dungeons.attackHeroDungeons", outSfs, true);
    }

    public void SetStartSelected(int select)
    {
        m_startSelected = select;
    }
    /// <summary>
    /// 0 while the arrow points at the attack button, -1 otherwise, so SetArrow runs only once each
    /// time item 0 becomes selected.
    /// </summary>
    private int setps = -1;
    void Start()
    {
        StartCoroutine(SetWeakGuide());
    }

    /// <summary>
    /// While the weak guide is on with type eWeak_6, checks every half second. With item 0 selected
    /// it points at HeroAttack; otherwise it hides the arrow. It stops once the guide is off or the
    /// type changes.
    /// </summary>
    public IEnumerator SetWeakGuide()
    {

        if (!WeakGuide.isWeakGuide)
        {
            yield break;
        }
        yield return new WaitForSeconds(0.5f);



        Transform weak_ = UISystemManager.uiManager.transform.FindChild("WeakGuide");

        WeakGuide w = weak_.GetComponent<WeakGuide>();


        switch (WeakGuide.weakType)
        {
            case eWeakGuideType.eWeak_6:
                if (m_curSelected == 0)
                {
                   if (setps != 0)
                    {
                        w.SetArrow(this.transform.FindChild("HeroAttack").position, w.strDes[3], eArrowType.right);
                        setps = 0;
                    }
                }else
                {
                    w.SetArrowEnable(false);
                    setps = -1;
                }
                break;
            default:
                yield break;
        }
        
        // Each pass starts a fresh coroutine, whose half-second wait spaces out the checks.
        StartCoroutine(SetWeakGuide());
    }

}
