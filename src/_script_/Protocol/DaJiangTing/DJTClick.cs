/*
 * Click handler shared by many buttons of the hero hall panels. OnClick picks an action from the
 * clicked object's name; most actions either reach a panel a fixed number of parents up or send a
 * request through _System.netWorld. For inheritance, the before/after buttons open the hero list
 * and record the side, and the list's card clicks store the source or target id on
 * ChuanchengManager. The start, yes and no buttons then confirm the choice and send
 * hero.confirmHeritage. Hero ids reach each button through SetId from the lists that build them.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

public class DJTClick : MonoBehaviour
{

    /// <summary>
    /// Static so that the side chosen by the before/after button is visible to the card buttons of
    /// the list it opens, which are other instances.
    /// </summary>
    private static string sIndex;

    /// <summary>
    /// -1 means no hero assigned; the recruit branch of ChooseRole ignores clicks while it is still
    /// -1.
    /// </summary>
    int id = -1;

    public void SetId(int _id)
    {
        id = _id;
    }

    public int GetId()
    {
        return id;
    }

    static Dictionary<string, int> tm;

    public void OnClick()
    {
        string button_name = transform.name;
        // Nothing happens while the hall screen is not registered, since almost every action goes
        // through djtUI.
        if (UISystemManager.uiManager.djtUI != null)
        {


            switch (button_name)
            {
                case "buy_general":
                    SendBuyHero();

                    break;
                case "Baochi_btn":
                    LiHunTB(1);

                    break;
                case "LianHun_Btn":
                    LianHunBtn();
                    break;
                case "Tihuan_btn":
                    LiHunTB(0);
                    break;
                case "kaishichancheng":
                    SenStartChuancheng();     
                    break;
                case "after":
                    ClickBeforeorAfter(button_name);
                    break;
                case "before":
                    ClickBeforeorAfter(button_name);
                    break;
                    
                case "pay_in_jianghun":
                    SetLiHunType(TypeYuanWu.WuHun);
                    break;
                case "pay_in_monery":
                    SetLiHunType(TypeYuanWu.Monery);
                    break;
                case "pay_in_yuanbao":
                    SetLiHunType(TypeYuanWu.YuanBao);
                    break;
                case "RoleHead":
                    ChooseRole();

                    break;

                case "head":
                    ClickRole();

                    break;
                case "BG":
                    CloseChuanchengRoleList();
                    break;
                case "yes":
                    SenStartChuancheng(true);
                    break;
                case "no":
                    SenStartChuancheng(false);
                    break;

                case "Peiyang_Btn":
                    PeiYang();
                    break;
                case "ok" :
                    Destroy(transform.parent.gameObject);
                    break;


            }
        }
    
    }

    void SendBuyHero()
    {
        // Takes the id from the recruit panel's current choice, overwriting this button's own id,
        // before sending hero.recruitHero.
        ChooseGeneralUI g = transform.parent.parent.parent.GetComponent<ChooseGeneralUI>();
        id = g.GetChooseID();

        ISFSObject o = new SFSObject ();

        o.PutInt("heroId",id);

        _System.netWorld.Sendqestion("hero.recruitHero", o, false);
    }



    void ChooseRole()
    {
        // The panel is recognised by the name of the great-grandparent, so these buttons must sit
        // exactly three levels below the panel root.
        if (transform.parent.parent.parent.name == "Choose_general_UI")
        {
            if (id == -1)
            {
                return;
            }




            ChooseGeneral_list r = transform.parent.parent.GetComponent<ChooseGeneral_list>();

            if (r == null)
            {
                Debug.LogError("r is null");
                return;
            }

            r.Set_Head_Choose(transform);


            // The recruit branch reads the DJTManeger's candidate list, while the LianHun and
            // PeiYang branches read the owned list.
            CHero h = UISystemManager.uiManager.djtUI.GetChooseCHero(id);

            ChooseGeneralUI c = transform.parent.parent.parent.GetComponent<ChooseGeneralUI>();

            c.SetValue(h);



        }
        else if (transform.parent.parent.parent.name == "LianHun_UI")
        {
            CHero h = UISystemManager.uiManager.djtUI.GetGenHave(id);
            LianHun l = transform.parent.parent.parent.GetComponent<LianHun>();
            l.SetValue(h);

            transform.parent.parent.GetComponent<WJ_head_List>().Set_Head_Choose(transform);

            heroequip he = UISystemManager.uiManager.djtUI.getchoosec_heroequip(id);

            UISystemManager.uiManager.djtUI.ShowRoleMod(he);


        }
        else if (transform.parent.parent.parent.name == "PeiYang_UI")
        {
            CHero h = UISystemManager.uiManager.djtUI.GetGenHave(id);
            PeiYang l = transform.parent.parent.parent.GetComponent<PeiYang>();
            l.SetValue(h);
            l.peiyang_id = id;
            transform.parent.parent.GetComponent<WJ_head_List>().Set_Head_Choose(transform);

            heroequip he = UISystemManager.uiManager.djtUI.getchoosec_heroequip(id);

            UISystemManager.uiManager.djtUI.ShowRoleMod(he);

            // Only the PeiYang branch asks the server for foster info. The peiyang_id set above is
            // what PeiYang() later sends.
            SFSObject t = new SFSObject();

            t.PutInt("heroId", id);
            _System.netWorld.Sendqestion("Hero.getHeroFosterInfo", t, false);
        }
    
    
    }



    void LianHunBtn()
    {
        // Half-second debounce shared with LiHunTB through djtUI.click_wait: a press 0.3 s after
        // either button is dropped.
        if (Time.time - UISystemManager.uiManager.djtUI.click_wait < 0.5f)
        {
            return;
        }
        UISystemManager.uiManager.djtUI.click_wait = Time.time;
        LianHun h = transform.parent.parent.parent.GetComponent<LianHun>();
        if (h == null)
        {
            Debug.LogError("LianHun class no find");
            return;
        }

        int type = (int)h.GetLiHunType();

        // Type value 2 with no free uses left opens a gold confirmation box naming Gold_case on
        // the LianHun object; every other case calls Gold_case directly.
        if (type == 2 && h.free_time == 0)
        {
            UISystemManager.uiManager.GoldUseMessageBox(h.transform, "lianhun", 10, "Gold_case","你确定花费",@"元宝进行高级炼魂",40);
            return;
        }
        else
        {
          h.Gold_case();
        }
    }



    /// <summary>
    /// Applies the payment type to whichever panels are open. The LianHun panel gets it directly.
    /// The inheritance manager stores it and, once both sides are chosen, sends hero.heritage again
    /// with the new type.
    /// </summary>
    void SetLiHunType(TypeYuanWu _type)
    {
        DJTManeger d = UISystemManager.uiManager.djtUI;

            Transform lh = d.GetChildLianHun();

            if (lh != null)
            {
                LianHun h = transform.parent.parent.parent.GetComponent<LianHun>();
                if (h == null)
                {
                    Debug.LogError("h is null");
                    return;
                }
                h.SetLiHunType(_type);

            }



        Transform child_chuancheng = d.GetChildChuancheng();

        if (child_chuancheng != null)
        {
            ChuanchengManager cc = transform.parent.parent.parent.GetComponent<ChuanchengManager>();
            cc.type = _type;
            if (cc.beforeID != -1 && cc.afterID != -1)
            {
                Sendheritage(cc, "hero.heritage");
                return;
            }

        }
    
    
    }



    /// <summary>
    /// Sends hero.conFirmLianHun for the LianHun panel's chosen hero, with action 1 from Baochi_btn
    /// and 0 from Tihuan_btn. Nothing is sent when no hero is chosen, and only action 1 calls
    /// ShowType(true).
    /// </summary>
    void LiHunTB(int _action)
    {
        if (Time.time - UISystemManager.uiManager.djtUI.click_wait < 0.5f)
        {
            return;
        }
        UISystemManager.uiManager.djtUI.click_wait = Time.time;

        LianHun h = transform.parent.parent.parent.GetComponent<LianHun>();
        if (h == null)
        {
            Debug.LogError("h is null");
            return;
        }
        if (h.chooseId == -1)
        {
            return;
        }
        ISFSObject o = new SFSObject ();

        o.PutInt("heroId", h.GetChooseId());
        o.PutInt("action", _action);
        _System.netWorld.Sendqestion("hero.conFirmLianHun",o,false);

        if (_action == 1)
        {
            h.ShowType(true);
        }
       
    }


    /// <summary>
    /// Opens the hero list popup and records which side it serves, both in sIndex for ClickRole and
    /// as typeBA on ChuanchengManager. ChuanchengUI.Start reads typeBA to filter the list, so it
    /// must be set before that Start runs.
    /// </summary>
    void ClickBeforeorAfter(string _name)
    {
        DJTManeger d = UISystemManager.uiManager.djtUI;

        string name = d.ChuanchengList;
        Transform parent = d.transform;

        UISystemManager.uiManager.GetLoadUI(parent.name, parent, name, false);

        sIndex = _name;

        Transform c = d.GetChildChuancheng();
        ChuanchengManager m = c.GetComponent<ChuanchengManager>();
        if (sIndex == "before")
        {
            m.typeBA = TypeBeforeAf.be;
        }

        else if (sIndex == "after")
        {
            m.typeBA = TypeBeforeAf.af;
        }
    }

    /// <summary>
    /// Handles a card click in the list. For before, it clears the target, stores the source hero
    /// and id, and resets afterID. For after, it needs a chosen source and a target whose level
    /// does not exceed the source's; a source at 20 and target at 25 returns with the list still
    /// open. Otherwise it stores the target and sends hero.heritage. Every path that does not
    /// return early closes the list popup.
    /// </summary>
    void ClickRole()
    {

        DJTManeger d = UISystemManager.uiManager.djtUI;
        Transform c = d.GetChildChuancheng();
        ChuanchengManager cc = c.GetComponent<ChuanchengManager>();
        if (sIndex == "before")
        {
            // The argument-less close_show only switches the battle camera off and does not call
            // DestroyShoeRoleMod.
            d.close_show();
            cc.SetafterDateNull();



            CHero h = d.GetGenHave(id);//获取当前选择的武将信息

            cc.SetBeforeDate(h);

            cc.beforeID = id;
            cc.afterID = -1;
        }

        else if (sIndex == "after")
        {
            if (cc.beforeID == -1)
            {
                return;
            }

            CHero beforehero = d.GetGenHave(cc.beforeID);

            CHero afterhero = d.GetGenHave(id);
            if (beforehero.level < afterhero.level)
            {
                return;
            }

            cc.afterID = id;

            Sendheritage(cc,"hero.heritage");

        }


        string s = d.ChuanchengList;
        d.DeleteObject(s);
    }

    /// <summary>
    /// The source id goes under heritagedHeroId, the target under heritageHeroId and the payment
    /// type as its int value; both hero.heritage and hero.confirmHeritage use this layout.
    /// </summary>
    void Sendheritage(ChuanchengManager c,string _name)
    {
        ISFSObject o = new SFSObject ();

        o.PutInt("heritagedHeroId", c.beforeID);

        o.PutInt("heritageHeroId", c.afterID);

        o.PutInt("type", (int)c.type);

        _System.netWorld.Sendqestion(_name,o,false);
    
    }

    /// <summary>
    /// Start button: with both sides chosen it opens the confirmation dialog through load_warm_ui,
    /// otherwise it shows a warning instead.
    /// </summary>
    void SenStartChuancheng()
    {
        ChuanchengManager c = transform.parent.parent.GetComponent<ChuanchengManager>();
        if (c.afterID != -1 && c.beforeID != -1)
        {
            c.load_warm_ui();      
        }
        else
        {
            UISystemManager.uiManager.Load_Tx_Warming("请选择传承者/继承者", 2);
        }
    }


    /// <summary>
    /// Yes/no buttons of that dialog, whose ChuanchengManager is two levels up. Yes sends
    /// hero.confirmHeritage before removing the dialog; no only removes it.
    /// </summary>
    void SenStartChuancheng(bool chuan)
    {
        if (chuan)
        {
            ChuanchengManager c = transform.parent.parent.GetComponent<ChuanchengManager>();
            Sendheritage(c, "hero.confirmHeritage");
            Destroy(transform.parent.gameObject);
        }
        else
        {
            Destroy(transform.parent.gameObject);
        }

    }

    void CloseChuanchengRoleList()
    {
        DJTManeger d = UISystemManager.uiManager.djtUI;
        
        string chuanlist = d.ChuanchengList;
        d.DeleteObject(chuanlist);
    }


    /// <summary>
    /// Sends Hero.fosterHero for the hero last selected through ChooseRole's PeiYang branch.
    /// </summary>
    void PeiYang()
    {
        PeiYang p = transform.parent.parent.GetComponent<PeiYang>();

        ISFSObject o = new SFSObject();

        o.PutInt("heroId",p.peiyang_id);

        _System.netWorld.Sendqestion("Hero.fosterHero",o,false);

    }


}
