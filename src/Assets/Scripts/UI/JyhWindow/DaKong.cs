/*
 * Drives the equipment hole-drilling window. A hero is picked from the head list, and setequipment
 * shows that hero's four equipment slots. choose_eq or a slot click leads to SetHoles, which
 * redraws the hole row and asks the server for drilling info. set_drillinfo fills the cost area
 * from a reply and stores the owned drill count and gold price. once_dk and maxdk use those two
 * values to decide whether to ask for a gold purchase first. clear_hole resets both to -1, which
 * those methods treat as "no info loaded" and send at once. hero_id, a public field, and equip_id,
 * set by SetHoles, go into every drilling request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DKManager : MonoBehaviour {
    [SerializeField]
    public WJ_head_List general_list;
    [SerializeField]
    private Transform holes;

    /// <summary>
    /// Icons for equipment indexes 1 to 4 in the order weapon, fangju, jewelry1, jewelry2; each
    /// icon's parent holds a Choose sprite that serves as its selection mark.
    /// </summary>
    public UISprite weapon;
    public UISprite fangju;
    public UISprite jewelry1;
    public UISprite jewelry2;
    
    [SerializeField]
    private UISprite icon;
    [SerializeField]
    private UILabel icon_count;

    [SerializeField]
    private UILabel assets;
    [SerializeField]
    private UILabel gold;
    [SerializeField]
    private UILabel gold_label;

    [SerializeField]
    private UILabel icon_name;

    /// <summary>
    /// Marker placed over the next hole that can be drilled.
    /// </summary>
    [SerializeField]
    private UISprite choose;
    /// <summary>
    /// Equipment index 1–4 of the selected slot, or 0 when choose_eq finds no equipment.
    /// </summary>
    public int choose_eq_type=0;

    [SerializeField]
    private Transform one_time;
    [SerializeField]
    private Transform max_time;

    [SerializeField]
    private UILabel random_type;

    [SerializeField]
    private Transform drill_info;

    [SerializeField]
    private UILabel warm_tx;

    public int hero_id = -1;
    public int equip_id = -1;

    /// <summary>
    /// Static, so every DKManager shares it; max_con_dk only sends another drill request while it
    /// is true.
    /// </summary>
    public static bool max_dk=false;
    /// <summary>
    /// Owned drill count from the last set_drillinfo; -1 after clear_hole means no cost info is
    /// loaded yet.
    /// </summary>
    int drill_count = 0;
    /// <summary>
    /// Gold price of one drill, only updated by set_drillinfo when no drills are owned.
    /// </summary>
    int use_golde = 0;
    private string iconName;

    public void Set_main()
    {
        // Fills the head list, then simulates a click on the first head so the window opens with a
        // hero selected; the list must have at least one entry.
        general_list.Set_head_List(UISystemManager.uiManager.ystUI.get_herolist());
        general_list.transform.GetChild(0).GetChild(0).GetComponent<YSTClick>().OnClick();
    }
    /// <summary>
    /// 选择类型
    /// </summary>
    /// <param name="h"></param>
    public void choose_eq(heroequip h)
    {
        // Picks the lowest filled index 1–4; e.g. no weapon but armour in slot 2 gives type 2. If
        // all four are empty, type stays 0 and the hole view is left as it was.
        int type = 0;
        int hids=hero_id;

        if (h.equipments[1] != null)
        {
            type = 1;
        }
        else if (h.equipments[2] != null)
        {
            type = 2;
        }
        else if (h.equipments[3] != null)
        {
            type = 3;
        }
        else if (h.equipments[4] != null)
        {
            type = 4;
        }
        choose_eq_type = type;
        if (type != 0)
        {
            choose_eq_type = type;
            SetHoles(h.equipments[type],  hids);
            eq_choose(type);
        }

    }
    /// <summary>
    /// 设置装备
    /// </summary>
    /// <param name="eq"></param>
    public void setequipment(heroequip eq)
    {

        // Each of the four slots follows the same pattern. A filled slot shows its tool picture
        // from toolinfo and tags its click handler with hero_id. An empty slot hides its sprite
        // and disables its collider so it can't be clicked.
        if (eq.equipments[1] != null)
        {
            weapon.enabled = true;
            weapon.transform.collider.enabled = true;
            Tools t1 = _System.dateBase.toolinfo[eq.equipments[1].toolIndexName];
            weapon.spriteName = t1.tu_name;
            YSTClick y1 = weapon.transform.GetComponent<YSTClick>();
            y1.SetId(hero_id);
        }
        else
        {
            weapon.enabled = false;
            weapon.transform.collider.enabled = false;
            
        }
        if (eq.equipments[2] != null)
        {
            fangju.enabled = true;
            fangju.transform.collider.enabled = true;
            Tools t1 = _System.dateBase.toolinfo[eq.equipments[2].toolIndexName];
            fangju.spriteName = t1.tu_name;
            YSTClick y1 = fangju.transform.GetComponent<YSTClick>();
            y1.SetId(hero_id);
        }
        else
        {
            fangju.enabled = false;
            fangju.transform.collider.enabled = false;
        }
        if (eq.equipments[3] != null)
        {
            jewelry1.enabled = true;
            jewelry1.transform.collider.enabled = true;
            Tools t1 = _System.dateBase.toolinfo[eq.equipments[3].toolIndexName];
            jewelry1.spriteName = t1.tu_name;
            YSTClick y1 = jewelry1.transform.GetComponent<YSTClick>();
            y1.SetId(hero_id);
        }
        else
        {
            jewelry1.enabled = false;
            jewelry1.transform.collider.enabled = false;
        }
        if (eq.equipments[4] != null)
        {
            jewelry2.enabled = true;
            jewelry2.transform.collider.enabled = true;
            Tools t1 = _System.dateBase.toolinfo[eq.equipments[4].toolIndexName];
            jewelry2.spriteName = t1.tu_name;
            YSTClick y1 = jewelry2.transform.GetComponent<YSTClick>();
            y1.SetId(hero_id);
        }
        else
        {
            jewelry2.enabled = false;
            jewelry2.transform.collider.enabled = false;
        }
    }
    
    /// <summary>
    /// 打孔信息显示
    /// </summary>
    /// <param name="item"></param>
    public void SetHoles(CitemInfo item, int heroid)
    {
        // Everything is switched off first, because the loops below only switch sprites on.
        clear_hole();
        clear_info();
        int max = holes.childCount;
        int quality = item.quality;
        int okhole = 0;
        int nowhole = item.holeCount;

        // Quality sets how many holes may be opened: 1→1, 2→2, 3→4, 4→6; any other quality leaves
        // 0.
        switch (quality)
        {
            case 1:
                okhole = 1;
                break;
            case 2:
                okhole = 2;
                break;
            case 3:
                okhole = 4;
                break;
            case 4:
                okhole = 6;
                break;
        }
        // Example with six hole children, quality 3 and holeCount 2. Holes 0–1 show as opened with
        // their gem, 2–3 as locked but drillable, and 4–5 as not activated. The marker goes to
        // hole 2.
        for (int i = 0; i < nowhole; i++)
        {
            Transform h = holes.GetChild(i);
            h.FindChild("lock_off").GetComponent<UISprite>().enabled = true;

            UISprite y = h.FindChild("baoshi").FindChild("tx").GetComponent<UISprite>();
            // An opened hole with no gem in it shows no icon.
            CitemInfo t = item.holes[i];
            if (t != null)
            {
                y.spriteName = UISystemManager.uiManager.ystUI.yushi_subtype(t.toolIndexName);
                y.enabled = true;
            }
            else
            {
                
                y.enabled = false;

                
            }
        }
        for (int i = nowhole; i < okhole; i++)
        {
            holes.GetChild(i).FindChild("lock_on").GetComponent<UISprite>().enabled = true;
        }
        for (int i = okhole; i < max; i++)
        {
            holes.GetChild(i).FindChild("nonactivated").GetComponent<UISprite>().enabled = true;
        }
        // When drillable holes remain, the marker moves to the first undrilled one (holes offset
        // plus child offset) and the cost area is shown.
        if (okhole > nowhole)
        {
            Vector3 v3 = holes.localPosition + holes.GetChild(nowhole).localPosition;
            choose.transform.localPosition = v3;
            choose.enabled = true;
    
            UISystemManager.uiManager.set_enable(drill_info,true);
        }
        else if (okhole == nowhole)
        {
           // All holes this quality allows are drilled. The cost area is hidden, and the text
           // names the next quality tier, or gives the all-drilled message at six.
           UISystemManager.uiManager.set_enable(drill_info, false);
            string str=string.Empty;
            switch (okhole)
            {
                case 1:
                    str = "需要[00CC00]优秀品质[-]装备\n开启[00CC00]孔2";
                    
                    break;
                case 2:
                    str = "需要[00aeef]传说品质[-]装备\n开启[00aeef]孔3,孔4";
                    break;
                case 4:
                    str = "需要[ff3380]史诗品质[-]装备\n开启[ff3380]孔5，孔6";
                    break;
                case 6:
                    str = "[c4730a]恭喜！\n装备已全部打孔";
                    break;
            }

            warm_tx.text = str;
        }


        //打孔id
        int okid=item.myToolId;
        // Both drill buttons are tagged with the hero id and this item's myToolId; equip_id keeps
        // the same id for dk, ke and maxdk_mothen.
        YSTClick yst = one_time.GetComponent<YSTClick>();
        yst.SetId(heroid);
        yst.equipid = okid;
        yst = max_time.GetComponent<YSTClick>();
        yst.SetId(heroid);
        yst.equipid = okid;
        equip_id = okid;

        // Requests drilling info for this item, sending only myToolId.
        Sfs2X.Entities.Data.SFSObject sfso = new Sfs2X.Entities.Data.SFSObject();
        sfso.PutInt("myToolId", item.myToolId);
        _System.netWorld.Sendqestion("Jade.getMakeHoleInfo", sfso);
    }
    /// <summary>
    /// 设置下方的信息
    /// </summary>
    /// <param name="result"></param>
    public void set_drillinfo(Sfs2X.Entities.Data.ISFSObject result)
    {
        // Money is refreshed before the key check, so it updates even when the reply has no tool.
        UISystemManager.uiManager.ystUI.set_money();

        // Without toolIndexName the cost area stays as clear_info left it, and drill_count keeps
        // its earlier value, -1 after SetHoles.
        if (!result.ContainsKey("toolIndexName"))
        {
            return;
        }
        Tools temp = _System.dateBase.toolinfo[result.GetUtfString("toolIndexName")];
        int type = result.GetInt("randomType");
        // randomType 1, 2 and 3 pick the three labels; any other value leaves random_type
        // unchanged.
        switch (type)
        {
            case 1:
                random_type.text = "高";
                break;
            case 2:
                random_type.text = "中";
                break;
            case 3:
                random_type.text = "低";
                break;
        }

        iconName = _System.pubElemt.GetQuali_Color(temp.quality) + temp.name;
        icon_name.text = iconName;
        drill_count=result.GetInt("ownStoneCount");
        assets.text="银两"+result.GetInt("costAssets");
        // With owned drills, the icon and count are shown and the gold text hidden. Otherwise the
        // price goes into use_golde for the purchase prompts and is shown instead.
        if (drill_count>0)
        {
            icon.spriteName = temp.tu_name;
            icon_count.text=drill_count.ToString();
            icon.enabled=true;
            gold_label.enabled = false;
            gold.enabled = false;
        }
        else
        {
            use_golde = result.GetInt("costGold");
            gold.text = use_golde + "元宝购买打孔钻";
            icon_count.text = string.Empty;
            gold_label.enabled=true;
            gold.enabled = true;
            icon.enabled = false;
        }
    }
    /// <summary>
    /// 清空打孔状态
    /// </summary>
    public void clear_hole()
    {
        int max = holes.childCount;
        // -1 marks the cost info as not loaded, so once_dk and maxdk send without a gold prompt.
        drill_count = -1;
        use_golde = -1;
        for (int i = 0; i < max; i++)
        {
            Transform h = holes.GetChild(i);
            h.FindChild("lock_off").GetComponent<UISprite>().enabled = false;
            h.FindChild("lock_on").GetComponent<UISprite>().enabled = false;
            h.FindChild("nonactivated").GetComponent<UISprite>().enabled = false;
            h.FindChild("baoshi").FindChild("tx").GetComponent<UISprite>().enabled = false;
        }
        choose.enabled = false;
    }
    /// <summary>
    /// 清空下方的信息
    /// </summary>
    public void clear_info()
    {
        icon_name.text = string.Empty;
        assets.text = string.Empty;
        icon_count.text = string.Empty;
        gold_label.enabled = false;
        icon.enabled = false;
        gold.enabled = false;
        random_type.text = string.Empty;
        warm_tx.text = string.Empty;
    }

    /// <summary>
    /// 清除选中状态
    /// </summary>
    public void clear_choose_tx()
    {
        UISprite wapen = weapon.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite ff = fangju.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite jy1 = jewelry1.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite jy2 = jewelry2.transform.parent.FindChild("Choose").GetComponent<UISprite>();

        wapen.enabled = false;
        ff.enabled = false;
        jy1.enabled = false;
        jy2.enabled = false;
    }
    /// <summary>
    /// 选择装备小图标
    /// </summary>
    /// <param name="type"></param>
    public void eq_choose(int type)
    {
        UISprite wapen = weapon.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite ff = fangju.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite jy1 = jewelry1.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        UISprite jy2 = jewelry2.transform.parent.FindChild("Choose").GetComponent<UISprite>();
        // Nothing changes when the requested slot is already marked. Otherwise all four marks are
        // cleared and only the requested one is set; a type outside 1–4 just clears them.
        if (type == 1 && wapen.enabled || (type == 2 && ff.enabled || type == 3 && jy1.enabled || type == 4 && jy2.enabled))
            return;
        wapen.enabled = false;
        ff.enabled = false;
        jy1.enabled = false;
        jy2.enabled = false;

        switch (type)
        {
            case 1:
                wapen.enabled = true;
                break;
            case 2:
                ff.enabled = true;
                break;
            case 3:
                jy1.enabled = true;
                break;
            case 4:
                jy2.enabled = true;
                break;
        }
    }
    /// <summary>
    /// 整理一键打孔的状态
    /// </summary>
    public void max_con_dk()
    {
        // Only continues while the static max_dk is true; otherwise it logs and returns.
        if(!max_dk)
        {
            print("asdf");
            return;
        }
        StartCoroutine(ke());
    }
    IEnumerator ke()
    {
        // The Jade.makeHole request goes out after a 0.01 second wait, not in the frame that
        // called max_con_dk.
        yield return new WaitForSeconds(0.01f);
        Sfs2X.Entities.Data.SFSObject sfso = new Sfs2X.Entities.Data.SFSObject();
        sfso.PutInt("myToolId", equip_id);
        sfso.PutInt("heroId", hero_id);
        print(equip_id + "__" + hero_id);
        _System.netWorld.Sendqestion("Jade.makeHole", sfso);
    }
    private void maxdk_mothen()
    {
        Sfs2X.Entities.Data.SFSObject sfso = new Sfs2X.Entities.Data.SFSObject();
        sfso.PutInt("myToolId", equip_id);
        sfso.PutInt("heroId", hero_id);
        // useGold is false only with owned drills; a drill_count of 0 or -1 both ask to pay gold.
        if (drill_count>0)
        {
            sfso.PutBool("useGold", false);
        }
        else
        {
            sfso.PutBool("useGold", true);
        }
        _System.netWorld.Sendqestion("Jade.oneKeyMakeHole", sfso);
    }
    private void maxdk()
    {
        // With no cost info loaded (-1), the request is sent without a confirmation box.
        if (drill_count == -1)
        {
            maxdk_mothen();
            return;
        }

        if (drill_count < 1)
        {
            // With no owned drills, a gold confirmation opens with use_golde as the price and the
            // method name maxdk_mothen passed as a string.
            UISystemManager.uiManager.GoldUseMessageBox(transform, "max_dk", use_golde, "maxdk_mothen", "你确定使用", "元宝/个 购买\n" + iconName + "[-]进行一键打孔?",28);
        }
        else
        {
            maxdk_mothen();
        }
    }
    /// <summary>
    /// 正常打孔
    /// </summary>
    private void once_dk()
    {
        // Same decision as maxdk, but for a single drill sent through dk as Jade.makeHole.
        if (drill_count == -1)
        {
            dk();
            return;
        }
        if (drill_count < 1)
        {
            UISystemManager.uiManager.GoldUseMessageBox(transform, "once_dk",use_golde, "dk", "你确定使用", "元宝 购买\n" + iconName + "[-]进行打孔?", 28);
        }
        else
        {
            dk();
        }
    }
    private void dk()
    {
        Sfs2X.Entities.Data.SFSObject sfso = new Sfs2X.Entities.Data.SFSObject();
        sfso.PutInt("myToolId", equip_id);
        sfso.PutInt("heroId", hero_id);
        _System.netWorld.Sendqestion("Jade.makeHole", sfso);
    }
    /// <summary>
    /// 打孔动画
    /// </summary>
    /// <param name="hole"></param>
    public void show_dk_ef(int hole)
    {
        // Loads the effect, finds it by name under the UI manager, and places it over the given
        // hole index the same way SetHoles places the marker.
        UISystemManager.uiManager.GetLoadWondows("Effect_UI/Effect_dk");

        Transform ef=UISystemManager.uiManager.transform.FindChild("Effect_dk");
        ef.localPosition = holes.localPosition + holes.GetChild(hole).localPosition;
    }
}
