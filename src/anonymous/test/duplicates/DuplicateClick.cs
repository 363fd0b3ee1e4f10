/*
 * Routes clicks on the dungeon map UI. For general buttons, the GameObject's own name picks the
 * action: the named buttons go back, open or close the hero dungeon page, attack, or open the hero
 * quest screen. Any other name is parsed as a city number to enter. Entering a city checks the
 * duInfo status array of the shared Duplicate view. It then either requests the sweep page for the
 * city already being swept, or loads the InnerCity UI and asks the server for that city's
 * stronghold page. Item buttons pass their name to the DupHeroManager two levels up.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class DuplicateClick : MonoBehaviour {

    /// <summary>
    /// Set in the inspector. It decides whether OnClick dispatches by name or forwards to the hero
    /// dungeon list.
    /// </summary>
    public ClickType m_type = ClickType.others;

    private static Dictionary<string, int> nt;

    public enum ClickType
    {
        others,
        heroDungeonsItem
    }

    public void OnClick()
    {      
        if (ClickType.others == m_type)
        {
            switch (transform.name)
            {
                case "Back":
                    ClickBack();
                    break;
                case "HeroDungeons":
                    ClickHeroDungeonsEntry();
                    break;
                case "HeroClose":
                    ClickHeroDungeonsClose();
                    break;
                case "HeroAttack":
                    transform.parent.GetComponent<DupHeroManager>().ClickAttack();
                    break;
                case "Hero_Challenge":
                    // Shows the loading screen with its close counter set, then asks the server
                    // for the hero quest data.
                    UISwitchLoading.g_bNotCloseOnce = 2;
                    UISwitchLoading.StartLoading();
                    _System.netWorld.SendQuestionScenceInfo("HeroQuest.getMainData", false);
                    break;
                default:
                    // Any unmatched name must be a numeric city id, otherwise Convert.ToInt32
                    // throws.
                    ClickComeIn(transform.name);
                    break;
            }
        }
        else if(ClickType.heroDungeonsItem == m_type)
        {
            // Item buttons sit two levels below the DupHeroManager, and their names identify the
            // item.
            transform.parent.parent.GetComponent<DupHeroManager>().ClickItem(transform.name);
        }
    }

    /// <summary>
    /// If the inner city UI is open as a child of the Duplicate view, this destroys it and shows
    /// the hero entries again. Otherwise it leaves the dungeon screen by requesting the main data
    /// scene.
    /// </summary>
    void ClickBack()
    {
        Duplicate duplicate = UISystemManager.uiManager.duplicate;
        Transform g = duplicate.transform.FindChild(duplicate.strInnerCity);

        if(null != g)
        {
            UISystemManager.uiManager.DestroyResources(g.gameObject);
            duplicate.ShowHeroDungeonsEntry(true);
            duplicate.ShowHeroQuestEntry(true);
        }
        else
        {
            Transform t = duplicate.gameObject.transform;
            if (null != t)
            {
                _System.netWorld.SendQuestionScenceInfo("User.mainData");
            }
                
        }

      
        
    }

    void ClickComeIn(string name)
    {
        Duplicate duplicate = UISystemManager.uiManager.duplicate;
        // Button names are 1-based city numbers while the status array is 0-based, hence fightNum
        // - 1. For example, city 3 reads status[2].
        int fightNum = System.Convert.ToInt32(name);
        // A city beyond the current progress whose status is 1 is refused with a warning. Status 0
        // is refused for any city, and the warning shows the level from that city's first dungeon
        // table entry.
        if (duplicate.duInfo.curfight < fightNum)
        {
            if (duplicate.duInfo.status[fightNum - 1] == 1)
            {
                UISystemManager.uiManager.Load_Tx_Warming("需要通关前一副本", 2);
                return;
            }
        }
        if (duplicate.duInfo.status[fightNum - 1] == 0)
        {
            UISystemManager.uiManager.Load_Tx_Warming("需要等级" + _System.dateBase.duplicate[fightNum][0].level.ToString(), 2);
            return;
        }
        // Kept statically so the inner city's owner requests know which city was clicked.
        Duplicate.ClickChengID = fightNum;
        // Clicking the city currently being swept skips the city page and goes straight to the
        // sweep page.
        if (fightNum == UISystemManager.uiManager.InnerCity_ChengID)
        {
            InnerCity.ChengID = fightNum;
            Set_con_battle();
        }
        else
        {
            Transform g = duplicate.transform;
            // Shows loading and builds the InnerCity UI under the Duplicate view, then requests
            // the stronghold page for fightNum.
            _System.netWorld.SetLoading(true);
            UISystemManager.uiManager.GetLoadUI("Duplicate", g, "InnerCity");
            SFSObject data = new SFSObject();
            data.PutInt("mainid", fightNum);
            _System.netWorld.Sendqestion("Dungeons.getStrongHoldPage", data);
        }
    }

    /// <summary>
    /// Refuses with a warning when a sweep is recorded for a city other than InnerCity.ChengID.
    /// Otherwise it requests the sweep page with the recorded sweep city and sub-level ids.
    /// </summary>
    void Set_con_battle()
    {
        Debug.Log(UISystemManager.uiManager.InnerCity_ChengID);
        if (UISystemManager.uiManager.InnerCity_ChengID != -1)
        {
            if (InnerCity.ChengID != UISystemManager.uiManager.InnerCity_ChengID)
            {
                UISystemManager.uiManager.Load_Tx_Warming("正在扫荡中", 2);
                return;
            }
        }
        SFSObject data = new SFSObject();
        data.PutInt("mainId", UISystemManager.uiManager.InnerCity_ChengID);
        data.PutInt("subId", UISystemManager.uiManager.InnerCity_ChooseID);
        _System.netWorld.Sendqestion("Dungeons.getStrongHoldClearPage", data, true);
    }

    /// <summary>
    /// Both hero dungeon buttons only switch pages by asking the server for the matching scene
    /// data.
    /// </summary>
    void ClickHeroDungeonsEntry()
    {
        _System.netWorld.SendQuestionScenceInfo("Dungeons.getHeroDungeonsPage", true);
    }

    void ClickHeroDungeonsClose()
    {
        _System.netWorld.SendQuestionScenceInfo("Dungeons.getDungeonsPage", true);
    }
}
