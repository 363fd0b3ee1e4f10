/*
 * Fills an inheritance screen for two heroes. SetBeforeDate shows the source hero on the left with
 * its stats and its silver and ingot prices. SetafterDate shows the target hero on the right, with
 * its current stats beside the values from a chuanchengDate. Each side also spawns a role model
 * through djtUI at a fixed position and swaps placeholder widgets for hero widgets. type selects
 * the confirmation text that load_warm_ui puts into a new chuancheng_warm dialog, and Reset_UI
 * returns both sides to placeholders.
 */
using UnityEngine;

public class ChuanchengManager : MonoBehaviour
{
    /// <summary>
    /// The af_ labels show the target hero's current stats; the af_*_ labels beside them show the
    /// chuanchengDate values.
    /// </summary>
    public UILabel af_name;
    public UILabel af_level;
    public UILabel af_level_;
    public UILabel af_atk;
    public UILabel af_atk_;
    public UILabel af_ins;
    public UILabel af_ins_;
    public UILabel af_def;
    public UILabel af_def_;
    public UILabel af_com;
    public UILabel af_com_;
    public UILabel af_lift;
    public UILabel af_lift_;
    public UILabel af_power;
    public UILabel af_power_;



    /// <summary>
    /// The be_ labels show the source hero's stats.
    /// </summary>
    public UILabel be_name;
    public UILabel be_level;
    public UILabel be_atk;
    public UILabel be_ins;
    public UILabel be_def;
    public UILabel be_com;
    public UILabel be_lift;
    public UILabel be_power;


    public UILabel show_yinbi;//银币支付
    public UILabel show_yuanbao;//元宝支付


    public UILabel assets1;//则经验传承银币传承
    public UILabel assets2;
    public UILabel gold1;//则武智统
    public UILabel gold2;
    public TypeBeforeAf typeBA;
    /// <summary>
    /// Monery selects the normal confirmation text; any other value selects the advanced one.
    /// </summary>
    public TypeYuanWu type = TypeYuanWu.Monery;
    public Transform chuancheng_warm;
    public int beforeID = -1;
    public int afterID = -1;

    /// <summary>
    /// Hero id whose model is shown on the target side; -1 means none, so SetafterDate destroys a
    /// model only when this is set.
    /// </summary>
    private int after_id = -1;
    void Awake()
    {
        // These public labels are replaced on Awake by the children of Panel/choose_pay.
        Transform Panel_Tran = transform.FindChild("Panel").FindChild("choose_pay");
        assets1 = Panel_Tran.FindChild("assets01").GetComponent<UILabel>();
        assets2 = Panel_Tran.FindChild("assets02").GetComponent<UILabel>();
        gold1 = Panel_Tran.FindChild("gold1").GetComponent<UILabel>();
        gold2 = Panel_Tran.FindChild("gold2").GetComponent<UILabel>();
    }
    public void SetafterDate(CHero _hero,chuanchengDate _date)
    {   
        heroequip _heroequip = UISystemManager.uiManager.djtUI.getchoosec_heroequip(_hero.id);
        // Fixed position for the target model; the source model uses x -365.6 at the same height.
        Vector3 pos = new Vector3(13.8f,-26.22f,0f);
        // A different hero replaces the shown model: the old one is destroyed by id before the new
        // one appears. With no model shown, the new one is simply shown; the same hero again keeps
        // its model.
        if (_heroequip.heroid != after_id && after_id != -1)
        {
            _System.battle.showRole.DestroyShoeRoleMod(after_id);
            UISystemManager.uiManager.djtUI.ShowRoleMod(_heroequip, pos, false);
        }
        else if (_heroequip.heroid != after_id )
        {
            UISystemManager.uiManager.djtUI.ShowRoleMod(_heroequip, pos, false);
        }

         after_id = _heroequip.heroid;

        string[] color = _System.Instance.GetComponent<PublicElement>().GetCol();
        // The name color comes from the equipment record's 1-based quality, while the quality icon
        // below uses the CHero's quality.
        string _color = color[_heroequip.quality-1];
        af_name.text = _color+_hero.name;

        Transform label_tran = af_name.transform.parent;
        // The choose placeholder, its background, number and prompt are hidden so the hero widgets
        // show.
        label_tran.FindChild("choose_bg").GetComponent<UISlicedSprite>().enabled = false;
        label_tran.FindChild("after").FindChild("Background").GetComponent<UISlicedSprite>().enabled = false;
        label_tran.FindChild("num1").GetComponent<UILabel>().enabled = false;
        label_tran.FindChild("choose").GetComponent<UILabel>().enabled =false;

        UISprite quality = label_tran.FindChild("qaulity").GetComponent<UISprite>();
        quality.spriteName= UISystemManager.uiManager.djtUI.set_quality_icon(_hero.quality);
        quality.enabled = true;

        label_tran.FindChild("weapontype").GetComponent<UILabel>().text = UISystemManager.uiManager.djtUI.change_weapon(_hero.weaponType);

        UILabel _exp = label_tran.FindChild("exp").FindChild("exp").GetComponent<UILabel>();
       _exp.text = "EXP"+_hero.exp+"/"+_hero.maxexp;
       // Float division: for example, exp 30 of maxexp 120 gives a slider value of 0.25, and a
       // zero maxexp throws no exception.
       _exp.transform.parent.GetComponent<UISlider>().sliderValue = (float)_hero.exp / (float)_hero.maxexp;



       this.af_level.text = "Lv" + _hero.level;
       this.af_atk.text = _hero.attack + "";
       this.af_ins.text = _hero.intelligence + "";
       this.af_def.text = _hero.defense + "";
       this.af_com.text = _hero.command+ "";
       this.af_lift.text = _hero.hitPoint + "";
       this.af_power.text = _hero.power + "";

       UISprite α_1 = af_ins.transform.parent.FindChild("light").GetComponent<UISprite>();
       UISprite α_2 = af_power.transform.parent.FindChild("light").GetComponent<UISprite>();

       // _type 2 lights the power row; any other type lights the intelligence row.
       if (_hero._type == 2)
       {
           α_1.enabled = false;
           α_2.enabled = true;
       }
       else
       {
           α_2.enabled = false;
           α_1.enabled = true;
       }
       af_level_.transform.parent.FindChild("next").GetComponent<UILabel>().enabled = true;
       this.af_level_.text = "Lv" + _date.level;

       string s = string.Empty;
       // Each predicted stat is tagged with color 4 when the current value is higher, and with
       // color 1 otherwise. For example, attack 120 against 100 gets color 4, while 100 against
       // 120, or equal values, get color 1.
       if (_hero.attack > _date.attack)
           s = _System.pubElemt.GetCol()[4];
       else
           s = _System.pubElemt.GetCol()[1];
       this.af_atk_.text = s + _date.attack;

        if (_hero.intelligence > _date.intelligence)
            s = _System.pubElemt.GetCol()[4];
        else
            s = _System.pubElemt.GetCol()[1];
       this.af_ins_.text = s + _date.intelligence;

       if (_hero.defense > _date.defense)
           s = _System.pubElemt.GetCol()[4];
       else
           s = _System.pubElemt.GetCol()[1];
       this.af_def_.text = s + _date.defense;
       if (_hero.command > _date.command)
           s = _System.pubElemt.GetCol()[4];
       else
           s = _System.pubElemt.GetCol()[1];
       this.af_com_.text = s + _date.command;

       if (_hero.hitPoint > _date.hitPoint)
           s = _System.pubElemt.GetCol()[4];
       else
           s = _System.pubElemt.GetCol()[1];
       this.af_lift_.text = s + _date.hitPoint;
       if (_hero.power > _date.power)
           s = _System.pubElemt.GetCol()[4];
       else
           s = _System.pubElemt.GetCol()[1];
       this.af_power_.text = s + _date.power;

       // Prices are refreshed through djtUI once the target is filled.
       UISystemManager.uiManager.djtUI.resetmoney();

      
    }

    public void SetafterDateNull()
    {
       
       // This calls the overload without an id rather than destroying by after_id.
       _System.battle.showRole.DestroyShoeRoleMod();

        af_name.text = string.Empty;
        Transform label_tran = af_name.transform.parent;
        label_tran.FindChild("choose_bg").GetComponent<UISlicedSprite>().enabled = true;
        label_tran.FindChild("after").FindChild("Background").GetComponent<UISlicedSprite>().enabled = true;
        label_tran.FindChild("num1").GetComponent<UILabel>().enabled = true;
        label_tran.FindChild("choose").GetComponent<UILabel>().enabled = true;
        label_tran.FindChild("qaulity").GetComponent<UISprite>().enabled = false;
        label_tran.FindChild("weapontype").GetComponent<UILabel>().text = string.Empty ;
        UILabel _exp = label_tran.FindChild("exp").FindChild("exp").GetComponent<UILabel>();
        _exp.text = string.Empty;
        _exp.transform.parent.GetComponent<UISlider>().sliderValue = 0;


        this.af_level.text = string.Empty;
        this.af_atk.text =  string.Empty;
        this.af_ins.text =  string.Empty;
        this.af_def.text =  string.Empty;
        this.af_com.text = string.Empty;
        this.af_lift.text = string.Empty;
        this.af_power.text = string.Empty;

        this.af_level_.text = string.Empty;
        af_level_.transform.parent.FindChild("next").GetComponent<UILabel>().enabled = false;
        this.af_atk_.text = string.Empty;
        this.af_ins_.text =  string.Empty;
        this.af_def_.text =  string.Empty;
        this.af_com_.text = string.Empty;
        this.af_lift_.text = string.Empty;
        this.af_power_.text = string.Empty;
        // Cleared so the next SetafterDate shows its model without destroying one first.
        after_id = -1;
    }

   

    public void SetBeforeDate(CHero _hero)
    {

        heroequip _heroequip = UISystemManager.uiManager.djtUI.getchoosec_heroequip(_hero.id);
        Vector3 pos = new Vector3(-365.6f, -26.22f,0f);
        
        // The source side shows its model without destroying an earlier one.
        UISystemManager.uiManager.djtUI.ShowRoleMod(_heroequip, pos, false);

        string[] color = _System.Instance.GetComponent<PublicElement>().GetCol();
        string _color = color[_heroequip.quality-1];
        be_name.text = _color+_hero.name;

        Transform label_tran = be_name.transform.parent;
        label_tran.FindChild("choose_bg").GetComponent<UISlicedSprite>().enabled = false;
        label_tran.FindChild("before").FindChild("Background").GetComponent<UISlicedSprite>().enabled = false;
        label_tran.FindChild("num1").GetComponent<UILabel>().enabled = false;
        label_tran.FindChild("choose").GetComponent<UILabel>().enabled = false;

        UISprite quality = label_tran.FindChild("qaulity").GetComponent<UISprite>();
        quality.spriteName= UISystemManager.uiManager.djtUI.set_quality_icon(_hero.quality);
        quality.enabled = true;

        label_tran.FindChild("weapontype").GetComponent<UILabel>().text = UISystemManager.uiManager.djtUI.change_weapon(_hero.weaponType);

        UILabel _exp = label_tran.FindChild("exp").FindChild("exp").GetComponent<UILabel>();
        _exp.text = "EXP" + _hero.exp + "/" + _hero.maxexp;
        _exp.transform.parent.GetComponent<UISlider>().sliderValue = (float)_hero.exp / (float)_hero.maxexp;

        this.be_level.text = "Lv" + _hero.level;
        this.be_atk.text = _hero.attack + "";
        this.be_ins.text = _hero.intelligence + "";
        this.be_def.text = _hero.defense + "";
        this.be_com.text = _hero.command + "";
        this.be_lift.text = _hero.hitPoint + "";
        this.be_power.text = _hero.power + "";

        UISprite α_1 = be_ins.transform.parent.FindChild("light").GetComponent<UISprite>();
        UISprite α_2 = be_power.transform.parent.FindChild("light").GetComponent<UISprite>();

        if (_hero._type == 2)
        {
            α_1.enabled = false;
            α_2.enabled = true;
        }
        else
        {
            α_2.enabled = false;
            α_1.enabled = true;
        }

        // Both prices depend only on the source hero's level.
        show_yinbi.text = GetPay(_hero.level, TypeYuanWu.Monery) + "";
        show_yuanbao.text= GetPay(_hero.level, TypeYuanWu.YuanBao) + "";

        // The descriptions move from the first to the second label of each pair; Reset_UI moves
        // them back.
        assets1.text=string.Empty;
        assets2.text="传承100%的经验值";
        gold1.text=string.Empty;
        gold2.text="传承100%的经验和武统智";

    }

    /// <summary>
    /// Silver costs level*350+4000 and ingots cost level*5+30, so level 10 gives 7500 and 80. Any
    /// other type returns 0.
    /// </summary>
    int  GetPay(int _level,TypeYuanWu _type)
    {
        int pay=0;
        switch (_type)
        {
            case TypeYuanWu.Monery:
                 pay = (_level * 350+4000);
                break;
            case TypeYuanWu.YuanBao:
                pay = (_level * 5+30);
                break;
        }

        return pay;

    }

    public string get_chuanchengwarm() {

        string warm = string.Empty;

        // be_name and af_name already begin with a color tag; the [-] after each closes it so the
        // following text keeps its own color.
        if (type == TypeYuanWu.Monery)
        {
            warm = "你确定将【" + be_name.text + "[-]】[00aeef]普通传承[-]给【" + af_name.text + "[-]】?";
        }
        else 
        {
            warm = "你确定将【" + be_name.text + "[-]】[dd23ff]高级传承[-]给【" + af_name.text + "[-]】?";
        }
        return warm;
    }

    public void load_warm_ui()
    {
        
        // The dialog is parented to this object at local origin with unit scale, and its child
        // named warm receives the text from get_chuanchengwarm.
        GameObject warm_prefab = Instantiate(chuancheng_warm.gameObject) as GameObject;
        Transform warm_tran = warm_prefab.transform;
        warm_tran.parent = transform;
        warm_tran.localPosition = new Vector3(0f,0f,0f);
        warm_tran.localScale = new Vector3(1f,1f,1f);
        warm_tran.FindChild("warm").GetComponent<UILabel>().text = get_chuanchengwarm();
      
    }

    public void Reset_UI()
    {
        // The target side is cleared first, which also resets after_id, and then the source side.
        SetafterDateNull();
        be_name.text = string.Empty;
        Transform label_tran = be_name.transform.parent;
        label_tran.FindChild("choose_bg").GetComponent<UISlicedSprite>().enabled = true;
        label_tran.FindChild("before").FindChild("Background").GetComponent<UISlicedSprite>().enabled = true;
        label_tran.FindChild("num1").GetComponent<UILabel>().enabled = true;
        label_tran.FindChild("choose").GetComponent<UILabel>().enabled = true;

        UISprite quality = label_tran.FindChild("qaulity").GetComponent<UISprite>();
        quality.enabled = false;

        label_tran.FindChild("weapontype").GetComponent<UILabel>().text = string.Empty;

        UILabel _exp = label_tran.FindChild("exp").FindChild("exp").GetComponent<UILabel>();
        _exp.text = string.Empty;
        _exp.transform.parent.GetComponent<UISlider>().sliderValue = 0;

        this.be_level.text = string.Empty;
        this.be_atk.text = string.Empty;
        this.be_ins.text = string.Empty;
        this.be_def.text = string.Empty;
        this.be_com.text = string.Empty;
        this.be_lift.text = string.Empty;
        this.be_power.text = string.Empty;

        this.show_yinbi.text = string.Empty;
        this.show_yuanbao.text = string.Empty;

        assets1.text = "传承100%的经验值";
        assets2.text = string.Empty;
        gold1.text ="传承100%的经验和武统智";
        gold2.text = string.Empty;

        // Both ids return to -1, the value they start with.
        this.beforeID = -1;
        this.afterID =-1;
    }
   


}
