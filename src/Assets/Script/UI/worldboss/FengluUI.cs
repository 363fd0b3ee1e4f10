/*
 * Holds the panel data in two nested classes and shows it in FengluUI: FLDate carries the full
 * panel state and QZDate the refreshed costs. SetUI fills the currency, coin, reputation, position
 * and availability indicators, and it resets the batch size to 1. More_Qiangzheng opens a
 * confirmation box for the current qiangzhengTimes of 1, 10 or 20 and names Qiangzheng or
 * Qiangzheng_n as the callback. Each callback checks the cost against current gold, then either
 * warns or sends "Palace.getForceReplyBatch" with the batch count. SetQZUI then updates the costs.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class FLManager : MonoBehaviour
{
    /// <summary>
    /// UseGold, UseGold10 and UseGold20 are the costs for batches of 1, 10 and 20.
    /// </summary>
    public class FLDate
    {
        public string Postion;
        public int CurReputation;
        public bool CanGetSalary;
        public bool CanForce;
        public int Coin;
        public int Jianghun;
        public int UseGold;
        public int UseGold10;
        public int UseGold20;
        public string Event;
        public int qiangzheng_money;
    }

    public class QZDate
    {
        public int UseGold;
        public int UseGold10;
        public int UseGold20;
        public bool CanForce;
        public string Event;
    }



}

public class FengluUI : MonoBehaviour
{

    public UILabel effect_explain;
    public UILabel fenglu_yingliang;
    public UILabel qiangzheng_yuanbao;

    public int qiangzheng_money_1;
    public int qiangzheng_money_10;
    public int qiangzheng_money_20;

    /// <summary>
    /// Batch size for the next request; the code acts on 1, 10 and 20, and SetUI resets it to 1.
    /// </summary>
    public int qiangzhengTimes = 1;

    private int fenglu;
    /// <summary>
    /// Per-time amount that set_qiangzhenguse multiplies by the batch size, so 50 shows as 500 for
    /// a batch of 10.
    /// </summary>
    private int qiangzheng_money;
    public UILabel shengwang;
    public UILabel zhiwei;

    public Transform lingqu;
    public UIImageButton qiangzheng;
    public UILabel qiangzheng_assets;

    public UILabel assets;
    public UILabel gold;
    public UILabel reputation;
    public UILabel jianghun;

    public UITexture warmming1;
    public UITexture warmming2;

    void Start()
    {
    }
    /// <summary>
    /// Called first by both SetUI and SetQZUI, so the four balance labels follow the latest main
    /// data.
    /// </summary>
    public void Setmoney()
    {
        CMainData md = _System.gamedate.GetMainDate();

        _System.gamedate.SetMoney(assets, md.assets);
        _System.gamedate.SetMoney(gold, md.gold);
        _System.gamedate.SetMoney(reputation, md.reputation);
        _System.gamedate.SetMoney(jianghun, md.jianghun);
    }

    public void SetUI(FLManager.FLDate _DATE)
    {
        qiangzhengTimes = 1;
        Setmoney();
        fenglu_yingliang.text = _DATE.Coin.ToString();
        fenglu = _DATE.Coin;

        qiangzheng_money = _DATE.qiangzheng_money;
        bool lq = _DATE.CanGetSalary;
        bool qz = _DATE.CanForce;
        // When qz is false the cost fields keep their earlier values and only the cost label
        // changes, to a fixed message.
        if (qz)
        {
            qiangzheng_money_1 = _DATE.UseGold;
            qiangzheng_money_10 = _DATE.UseGold10;
            qiangzheng_money_20 = _DATE.UseGold20;
            qiangzheng_yuanbao.text = _DATE.UseGold.ToString();
            qiangzheng_assets.text = qiangzheng_money.ToString();

            effect_explain.text = _DATE.Event.ToString();
        }
        else
        {
            qiangzheng_yuanbao.text = "当日强征次数已用完";
        }
        // g is compared with the player's reputation h. For g=300 and h=500 the label is green and
        // warmming1 is shown, while for h=200 it is red and hidden. With g=0 warmming1 keeps
        // whatever state it had.
        int g = _DATE.CurReputation;
        int h = _System.gamedate.GetMainDate().reputation;

        if (g == 0)
        {
            shengwang.text = "[00CC00]" + "已达最高官职";
        }
        else if (g <= h)
        {
            shengwang.text = "[00CC00]" + g.ToString();
            warmming1.enabled = true;
        }
        else
        {
            shengwang.text = "[ff2222]" + g.ToString();
            warmming1.enabled = false;
        }
        zhiwei.text = _DATE.Postion.ToString();

        if (lq)
        {
            warmming2.enabled = true;
        }
        else
        {
            warmming2.enabled = false;
        }
        SetLingqu(lq);
    }

    public void SetLingqu(bool lq)
    {
        // Only the false case does anything: it turns off the collider and sets both the normal
        // sprite and the Background sprite to btn_grey.
        if (!lq)
        {
            lingqu.transform.collider.enabled = false;
            UISlicedSprite sprite = lingqu.transform.FindChild("Background").GetComponent<UISlicedSprite>();
            lingqu.GetComponent<UIImageButton>().normalSprite = "btn_grey";
            sprite.spriteName = "btn_grey";
        }
    }

    private void SetButton(bool lq, bool qz)
    {
        // Greys the Background sprite and turns off the collider when qz is false.
        if (!qz)
        {
            UISlicedSprite sprite4 = qiangzheng.transform.FindChild("Background").GetComponent<UISlicedSprite>();
            sprite4.spriteName = "btn_grey";
            qiangzheng.transform.collider.enabled = false;
        }


    }

    public void SetQZUI(FLManager.QZDate qzdate)
    {
        Setmoney();
        qiangzheng_money_1 = qzdate.UseGold;
        qiangzheng_money_10 = qzdate.UseGold10;
        qiangzheng_money_20 = qzdate.UseGold20;
        set_qiangzhenguse();
        // The event text is replaced only when one is supplied.
        if (qzdate.Event != null)
        {
            effect_explain.text = qzdate.Event.ToString();
        }


        bool qz = qzdate.CanForce;
        // This overrides the cost text that set_qiangzhenguse just wrote and clears the
        // explanation.
        if (!qz)
        {
            qiangzheng_yuanbao.text = "当日强征次数已用完";
            effect_explain.text = "";
        }
    }

    void Qiangzheng()
    {
        // The gold check is local against cached main data, and the request carries only the
        // count.
        if (qiangzheng_money_1 > _System.gamedate.GetMainDate().gold)
        {
            UISystemManager.uiManager.Warm_Less_gold();
        }
        else
        {
            SFSObject sfsobj = new SFSObject();
            sfsobj.PutInt("times", 1);
            _System.netWorld.Sendqestion("Palace.getForceReplyBatch", sfsobj, false);
        }
    }
    void Qiangzheng_n()
    {
        // Any batch size other than 10 takes the 20-count branch.
        if (qiangzhengTimes == 10)
        {
            if (qiangzheng_money_10 > _System.gamedate.GetMainDate().gold)
            {
                UISystemManager.uiManager.Warm_Less_gold();
            }
            else
            {

                SFSObject sfsobj = new SFSObject();
                sfsobj.PutInt("times", 10);
                _System.netWorld.Sendqestion("Palace.getForceReplyBatch", sfsobj, false);
            }
        }
        else
        {
            if (qiangzheng_money_20 > _System.gamedate.GetMainDate().gold)
            {
                UISystemManager.uiManager.Warm_Less_gold();
            }
            else
            {
                SFSObject sfsobj = new SFSObject();
                sfsobj.PutInt("times", 20);
                _System.netWorld.Sendqestion("Palace.getForceReplyBatch", sfsobj, false);
            }
        }
    }
    public void More_Qiangzheng()
    {
        if (qiangzhengTimes == 1)
        {
            // Callbacks are named by string. A batch of 1 uses Qiangzheng, while 10 and 20 share
            // Qiangzheng_n, which reads qiangzhengTimes to choose the count. Other sizes open no
            // box.
            UISystemManager.uiManager.GoldUseMessageBox(transform, "Qiangzheng", qiangzheng_money_1, "Qiangzheng", "你确定花费", "元宝强征1次?", 32);
        }
        else if (qiangzhengTimes == 10)
        {
            UISystemManager.uiManager.GoldUseMessageBox(transform, "Qiangzheng", qiangzheng_money_10, "Qiangzheng_n", "你确定花费", "元宝强征10次?", 32);
        }
        else if (qiangzhengTimes == 20)
        {
            UISystemManager.uiManager.GoldUseMessageBox(transform, "Qiangzheng", qiangzheng_money_20, "Qiangzheng_n", "你确定花费", "元宝强征20次?", 32);
        }
    }

    /// <summary>
    /// The cost label shows the price for the current batch. Any size other than 1 or 10 falls to
    /// the 20 branch.
    /// </summary>
    void set_qiangzhenguse()
    {
        if (qiangzhengTimes == 1)
        {
            qiangzheng_yuanbao.text = qiangzheng_money_1.ToString();
            qiangzheng_assets.text = qiangzheng_money.ToString();
            return;
        }
        else if (qiangzhengTimes == 10)
        {
            qiangzheng_yuanbao.text = qiangzheng_money_10.ToString();
            qiangzheng_assets.text = (qiangzheng_money * 10).ToString();

        }
        else
        {
            qiangzheng_yuanbao.text = qiangzheng_money_20.ToString();
            qiangzheng_assets.text = (qiangzheng_money * 20).ToString();
        }
    }
}
