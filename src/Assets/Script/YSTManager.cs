/*
 * Keeps the shared data and mode for a set of panels and switches between them. Server data is
 * handed in through the set_ methods and read back by click handlers through the getters and the
 * id lookups. ui_type records the active mode; the Click_ methods change it, request the matching
 * tool list, remove every child except Main_UI and load the new panel, while dk(), bb(), xq() and
 * hc() find a panel by its child name. Start requests the jewel tool list, shows four currency
 * labels and starts a guide coroutine that polls every half second.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
using System.Collections.Generic;
using Sfs2X.Entities;
public class YSTManager : MonoBehaviour {

    //头像列表
    private Dictionary<int, CHero> hero_list = new Dictionary<int, CHero>();
    //更换装备--某个角色的装备信息
    private Dictionary<int, heroequip> eq_list = new Dictionary<int, heroequip>();
    //拥有装备
    private Dictionary<int, CitemInfo> have_equip = new Dictionary<int, CitemInfo>();
    //拥有玉石
    private Dictionary<int, CitemInfo> have_jewel = new Dictionary<int, CitemInfo>();
    //可镶嵌玉石列表
    private Dictionary<int, CitemInfo> num_jewel = new Dictionary<int, CitemInfo>();
    //ui类型
    public yst_ui_type ui_type;

	public UILabel gold;
	public UILabel assets;
    public UILabel jianghun;
    public UILabel reputation;
    /// <summary>
    /// -1 while the guide prefab has not been placed under XQ_UI; 0 once it has.
    /// </summary>
    private int setps = -1;
    //判断是镶嵌装备 还是 更换装备 1  --镶嵌   2 --更换
    public int xiangqian_param;
    public CitemInfo equip_save;

    public void set_herolist(Dictionary<int, CHero> list)
    {
        // Stores the caller's dictionary itself, not a copy, so later changes through either
        // reference are shared; the other setters do the same.
        hero_list = list;
    }
    public Dictionary<int, CHero> get_herolist()
    {
        return hero_list;
    }
    public void set_eqlist(Dictionary<int, heroequip> list)
    {
        eq_list = list;
    }
    public Dictionary<int, heroequip> get_eqlist()
    {
        return eq_list;
    }
    public void set_have_equip(Dictionary<int, CitemInfo> list)
    {
        have_equip = list;
    }
    public Dictionary<int, CitemInfo> get_have_equip()
    {
        return have_equip;
    }
    public void set_jewellist(Dictionary<int, CitemInfo> _list)
    {
        have_jewel = _list;
    }
    public Dictionary<int, CitemInfo> get_jewellist()
    {
        return have_jewel;
    }

    public void set_numjewellist(Dictionary<int, CitemInfo> _list)
    {
        num_jewel = _list;
    }
    public Dictionary<int, CitemInfo> get_numjewellist()
    {
        return num_jewel;
    }

    public void set_ui(ISFSObject result)
    {
        // Only dk and xq modes refresh their panel; other modes ignore the call.
        switch (ui_type)
        {
            case yst_ui_type.dk:
                dk().Set_main();
                break;
            case yst_ui_type.xq:
                xq().Set_Start();
                break;
        }
    }
    public CitemInfo getitem_equip(int _id)
    {
        // Linear search by myToolId over the owned equipment; returns null when nothing matches,
        // as getchoosec_heroequip and getitem_yushi do for their dictionaries.
        foreach (CitemInfo item in have_equip.Values)
        {
            if (item.myToolId == _id)
                return item;
        }
        return null;
    }
    public int get_bb_equip_type(CitemInfo item)
    {
        // Maps subtype to slot numbers: below 8 gives 1, 8 and 9 give 2, 10 gives 3, 11 gives 4,
        // and 12 or more gives 0.
        if (item.subtype < 8)
            return 1;
        if (item.subtype < 10)
            return 2;
        if (item.subtype == 10)
            return 3;
        if (item.subtype == 11)
            return 4;
        return 0;
    }
	// Use this for initialization
	void Start () {
        Sendtooltype("TOOL_TYPE_JEWEL");
        set_money();
        StartCoroutine(SetWeakGuide());
	}

    public IEnumerator SetWeakGuide()
    {
        // Continues only while both guide flags are set; a guide type other than eWeak_11 also
        // ends the coroutine.
        if (!WeakGuide.isWeakGuide|| !GameDate.isNewPlay) { yield break; }
        yield return new WaitForSeconds(0.5f);
        Transform weak_ = UISystemManager.uiManager.transform.FindChild("WeakGuide");
        WeakGuide w = weak_.GetComponent<WeakGuide>();
        Debug.Log("start weak guide yst:: current step = " + WeakGuide.weakType);
        Debug.Log("current step ::" + setps);
        switch (WeakGuide.weakType)
        {
            case eWeakGuideType.eWeak_11:
                Transform dk_ = transform.FindChild("XQ_UI");
                if (dk_ != null)
                {
                    // The guide prefab is placed under XQ_UI only once, keeping the prefab's scale
                    // and position; when XQ_UI is gone setps returns to -1, so the guide is placed
                    // again when the panel reappears.
                    if (setps == -1)
                    {
                        GameObject fengmoGuide = Resources.Load("Guide/WeakGuide/XianQianGuide") as GameObject;
                        GameObject oFMG = null;
                        oFMG = Instantiate(fengmoGuide) as GameObject;
                        oFMG.transform.parent = dk_;
                        oFMG.name = fengmoGuide.name;
                        oFMG.transform.localScale = fengmoGuide.transform.localScale;
                        oFMG.transform.localPosition = fengmoGuide.transform.localPosition;
                        setps = 0;
                    }
                }
                else { setps = -1; }
                break;
            default:
                yield break;
        }
        // Each run starts a fresh copy of itself instead of looping, so the check repeats about
        // every 0.5 seconds while the guide type stays eWeak_11.
        StartCoroutine(SetWeakGuide());
        yield break;
    }
    //发送请求数据
    public void Sendtooltype(string tooltype)
    {
        SFSObject o = new SFSObject();
        int _tooltype = 1;
        // Maps the type name to the number sent as toolType; any name not listed falls back to 1.
        switch (tooltype)
        {
            case "TOOL_TYPE_COMMON":
                _tooltype = 1;
                break;
            case "TOOL_TYPE_EQUIPMENT":
                _tooltype = 2;
                break;
            case "TOOL_TYPE_MATERIAL":
                _tooltype = 3;
                break;
            case "TOOL_TYPE_JEWEL":
                _tooltype = 4;
                break;
        }
        o.PutInt("toolType", _tooltype);
        _System.netWorld.Sendqestion("Jade.getToolList", o, false);

    }
    public void set_money()
    {
        _System.gamedate.SetMoney(jianghun, _System.gamedate.GetMainDate().jianghun);
        _System.gamedate.SetMoney(reputation, _System.gamedate.GetMainDate().reputation);
        _System.gamedate.SetMoney(assets, _System.gamedate.GetMainDate().assets);
        _System.gamedate.SetMoney(gold, _System.gamedate.GetMainDate().gold);
    }
    public DKManager dk()
    {
        Transform tranf = transform.FindChild("DK_UI");
        // These four lookups return null when the named panel is not currently a child of this
        // object.
        if (tranf != null)
            return tranf.GetComponent<DKManager>();
        return null;
    }
    public BBManager bb()
    {
        Transform tranf = transform.FindChild("BB_UI");
        if (tranf != null)
            return tranf.GetComponent<BBManager>();
        return null;
    }
    public XQManager xq()
    {
        Transform tranf = transform.FindChild("XQ_UI");
        if (tranf != null)
            return tranf.GetComponent<XQManager>();
        return null;
    }
    public HCManager hc()
    {
        Transform tranf = transform.FindChild("HC_UI");
        if (tranf != null)
            return tranf.GetComponent<HCManager>();
        return null;
    }

    public heroequip getchoosec_heroequip(int _id)
    {
        foreach (heroequip he in eq_list.Values)
        {
            if (he.heroid == _id)
                return he;
        }
        return null;
    }
    public CitemInfo getitem_yushi(int _id)
    {
        foreach (CitemInfo he in have_jewel.Values)
        {
            if (he.myToolId == _id)
                return he;
        }
        return null;
    }
    public void SetBBDate(Dictionary<int, CitemInfo> _list)
    {
        // An empty dictionary changes nothing, not even have_equip; otherwise BB_UI must already
        // be a child, dk's hero_id is reset to -1, and only dk and xq modes refresh the bag count.
        if (_list.Count > 0)
        {
            BBManager bm = transform.FindChild("BB_UI").GetComponent<BBManager>();
            if (dk() != null)
                dk().hero_id = -1;
            have_equip = _list;
            switch (ui_type)
            {
                case yst_ui_type.dk:
                case yst_ui_type.xq:
                    bm.SetBBCount(_list);
                    break;
            }
        }
    }
    //界面点击转换
    public void Click_DK()
    {
        // Reselecting the active mode does nothing. Old panels are destroyed before the new one is
        // loaded, so DeleteObject cannot remove it; only this mode also requests the hero list.
        if (ui_type == yst_ui_type.dk)
            return;
        ui_type = yst_ui_type.dk;
        UISystemManager.uiManager.ystUI.Sendtooltype("TOOL_TYPE_EQUIPMENT");
        UISystemManager.uiManager.ystUI.DeleteObject();
        _System.netWorld.SendQuestionScenceInfo("Jade.getHeroList", false);
        UISystemManager.uiManager.GetLoadUI("YST", transform, "DK_UI", false);
    }
    public void Click_XQ()
    {
        if (ui_type == yst_ui_type.xq)
            return;
        ui_type = yst_ui_type.xq;
        UISystemManager.uiManager.ystUI.Sendtooltype("TOOL_TYPE_JEWEL");
        UISystemManager.uiManager.ystUI.DeleteObject();
        UISystemManager.uiManager.GetLoadUI("YST", transform, "XQ_UI", false);
    }
    public void Click_HC()
    {
        if (ui_type == yst_ui_type.hc)
            return;
        ui_type = yst_ui_type.hc;
        UISystemManager.uiManager.ystUI.Sendtooltype("TOOL_TYPE_JEWEL");
        UISystemManager.uiManager.ystUI.DeleteObject();
        UISystemManager.uiManager.GetLoadUI("YST", transform, "HC_UI", false);
    }
    public void DeleteObject()
    {
        // Every child except Main_UI is destroyed through the UI manager.
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (t.name == "Main_UI")
                continue;
            UISystemManager.uiManager.DestroyResources(t.gameObject);
        }
    }
    public string sub_plus(string des)
    {
        if (des == string.Empty || des == null)
            return string.Empty;
        // Colours from the first "+" to the end with NGUI tags: "Attack+5" becomes
        // "Attack[00aeef]+5[-]". Null or empty gives an empty string, and text without "+" is
        // returned as is.
        int cha = des.IndexOf("+");
        if (cha < 0)
            return des;
        string p = des;
        p = p.Insert(cha, "[00aeef]") + "[-]";
        return p;
    }
    public string yushi_subtype(string indexname)
    {
        string name;
        // Looks up the Tools entry by its key and returns its tu_name.
        Tools tool = _System.dateBase.toolinfo[indexname];
        name = tool.tu_name;
        return name;
    }
}
