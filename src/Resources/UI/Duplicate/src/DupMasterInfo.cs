/*
 * Shows one master's details in a panel: name, wins, income, a timer that counts up, and one item
 * per hero with a 3D model of the selected hero. Start reads the MasterInfo that
 * Duplicate.SetInnerCityMasterInfo builds, creates the hero items named ITEM_PREP plus their
 * index, selects index 0 and starts the timer. DupMasterInfoClick forwards clicks here. Item
 * clicks reach ClickItem, which parses the index back out of the item name, and the buttons call
 * Battle and Close. ChangeHeroShow turns the battle camera on and close_show turns it off, so
 * Close and GotoBattle both call close_show first.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class DupMasterInfo : MonoBehaviour
{
    public UILabel m_labelRoleName;
    public UILabel m_labelTime;
    public UILabel m_labelWins;
    public UILabel m_labelReward;
    public UISprite m_spriteAtk;
    public UILabel m_labelShowRoleName;
    public Transform m_showList;
    public UILabel m_labelLevel;
    public Transform m_tranChoose;
    /// <summary>
    /// Refers to the shared MasterInfo object rather than a copy, and Start reads it once.
    /// </summary>
    private Duplicate.MasterInfo m_info;
    /// <summary>
    /// Seconds shown by time_go; it starts from MasterInfo.time and grows by one each second.
    /// </summary>
    private int m_lastTime;
    /// <summary>
    /// Counter for AtkChange; only its value modulo 2 is used.
    /// </summary>
    private int m_atkChangeValue;


    public string ITEM_PREP = "item_";
    private int m_curSelected = -1;
    private List<Transform> m_tranHeroList = new List<Transform>();

    void Start()
    {
        m_info = UISystemManager.uiManager.duplicate.m_masterInfo;

        m_labelRoleName.text = m_info.roleName;
        m_lastTime = m_info.time;
        m_labelWins.text = "[000000]" + m_info.wins + "连胜";
        m_labelReward.text = "[000000]" + m_info.coinPerHour + "/小时";

        GameObject itemObj = Resources.Load("UI/Duplicate/MasterInfoItem") as GameObject;

        for (int i = 0; i < m_info.heros.Count; i++)
        {
            VisitManager.HeroInfo info = m_info.heros[i];
            
            GameObject obj = GameObject.Instantiate(itemObj) as GameObject;
            Transform tran = obj.transform;
            // ClickItem parses the index in this name, so item i maps back to heros[i]; for
            // example item_3 gives 3.
            obj.name = ITEM_PREP + i;
            tran.name = ITEM_PREP + i;
            tran.parent = m_showList;
            tran.localPosition = itemObj.transform.localPosition;
            tran.localScale = itemObj.transform.localScale;

            // Hero id 0 is the master: its head field holds a number that GetHeadName turns into a
            // sprite name, while other heroes give the sprite name directly. Convert.ToInt32
            // throws FormatException on non-numeric text.
            if (info.id == 0)//------主公头像
            {
                tran.FindChild("Head").FindChild("head").GetComponent<UISprite>().spriteName = _System.pubElemt.GetHeadName(Convert.ToInt32(info.head));
            }
            else
            {
                tran.FindChild("Head").FindChild("head").GetComponent<UISprite>().spriteName = info.head;
            }
            m_tranHeroList.Add(tran);
        }

        // Selects the first hero; this indexes heros[0] and m_tranHeroList[0], so the list must
        // not be empty.
        ChangeHeroShow(0);
        m_curSelected = 0;
        m_showList.GetComponent<UIGrid>().repositionNow = true;
        // Stops any earlier coroutine so that only one time_go chain updates the label.
        StopAllCoroutines();
        StartCoroutine(time_go());
    }

    IEnumerator AtkChange()
    {
        // Keeps the value at 0 or 1, so the sprite alternates between icon_challenge_0 and
        // icon_challenge_1 once per second.
        m_atkChangeValue = m_atkChangeValue % 2;
        string spriteName = "icon_challenge_" + m_atkChangeValue;
        m_spriteAtk.spriteName = spriteName;
        yield return new WaitForSeconds(1.0f);
        m_atkChangeValue++;
        StartCoroutine(AtkChange());
    }

    IEnumerator time_go()
    {
        // Splits the seconds into hours, minutes and seconds: 3725 gives 1, 2 and 5, shown as
        // 01:02:05. D2 pads to two digits but does not cap, so 100 hours shows as 100.
        int hour = m_lastTime / 3600;
        int minute = (m_lastTime - hour * 3600) / 60;
        int second = m_lastTime - hour * 3600 - minute * 60;

        string formatTime = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
        m_labelTime.text = "[00CC00]" + formatTime;
        yield return new WaitForSeconds(1);
        m_lastTime++;
        // Each tick starts a fresh coroutine instead of looping; Unity ends the chain when this
        // GameObject is destroyed, as Close does.
        StartCoroutine(time_go());
    }

    public void close_show()
    {
        _System.battle.showRole.DestroyShoeRoleMod();
        _System.Instance.SetBattleCamera(false);
    }
    void ChangeHeroShow(int pos)
    {
        // Reparenting makes the selection marker follow the chosen item's place in the grid.
        m_tranChoose.parent = m_tranHeroList[pos];
        m_tranChoose.localPosition = new Vector3(0, 0, -10);

        Vector3 pos_ = new Vector3(-202f, -85.7f, 0f);
        Vector3 scal_ = new Vector3(0.9f, 0.9f, 0f);
        VisitManager.HeroInfo curInfo = m_info.heros[pos];

        if (curInfo.id == 0)
        {
            m_labelShowRoleName.text = "主公";
        }
        else
        {
            m_labelShowRoleName.text = curInfo.name;
        }

        m_labelLevel.text = "Lv " + curInfo.level;

        // The master (id 0) is built from the sex and type stored on MasterInfo plus its armor and
        // weapon; other heroes are looked up by id with their weapon only.
        if (curInfo.id == 0)
        {
            _System.battle.showRole.SetHeroShow(m_info.sex, m_info.type, curInfo.armor, curInfo.weapon, pos_, scal_);
        }
        else
        {
            _System.battle.showRole.SetRoleShow(curInfo.id, curInfo.weapon, pos_, scal_);
        }
        _System.Instance.SetBattleCamera(true);
    }

    public void Close()
    {
        close_show();
        // Destroy is deferred to the end of the frame, so transform.parent is still valid on the
        // lines below. The parent must carry InnerCity.
        Destroy(this.transform.gameObject);
        Resources.UnloadUnusedAssets();
        this.transform.parent.GetComponent<InnerCity>().SetMaster(m_info.roleName);
    }

    public void Battle()
    {
        // Duplicate keeps curRation from the latest server reply; at zero or less a warning shows
        // and nothing is sent.
        if (UISystemManager.uiManager.duplicate.curRation <= 0)
        {
            UISystemManager.uiManager.Load_Tx_Warming("军粮不足", 2);
            return;
        }

        SFSObject _pObject = new SFSObject();
        _pObject.PutInt("mainId", Duplicate.ClickChengID);
        _System.netWorld.Sendqestion("Dungeons.checkHaveOwnCity", _pObject, false);
    }

    public void GotoBattle()
    {
        close_show();
        UISystemManager.uiManager.jump_ui = "fuben";
        UISystemManager.uiManager.GetLoadUI(UISystemManager.uiManager.transform, "Loading_atk", false);
        SFSObject _pObject = new SFSObject();
        _pObject.PutInt("mainId", Duplicate.ClickChengID);
        // The attack request carries giveupOwn true, which the checkHaveOwnCity request in Battle
        // does not.
        _pObject.PutBool("giveupOwn", true);
        _System.netWorld.Sendqestion("Dungeons.attackMaster", _pObject, false);
    }
    public void ClickItem(string itemName)
    {
        int pos = Convert.ToInt32(itemName.Substring(itemName.IndexOf(ITEM_PREP) + ITEM_PREP.Length));
        // Clicking the item that is already selected does nothing, so the model is not rebuilt.
        if (pos != m_curSelected)
        {
            ChangeHeroShow(pos);
            m_curSelected = pos;
        }
    }

}
