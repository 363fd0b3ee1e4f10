/*
 * Drives a sell confirmation dialog. Start finds the tip, count and coin widgets, loads the
 * selected bag item, caps the count checker at the owned amount and fills the display. AddCount
 * and MinusCount step the count with wrap-around, and the coin label shows count times unit price.
 * ClickYes validates the count, sends a Tool.sell request and destroys the dialog.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System;

public class SellComfirmDlg : MonoBehaviour 
{
	private string m_toolIndexName;
	private int m_count;
	private int m_price;
	private int m_myToolId;

	private Transform panelTran;
	private UILabel tipsLabel;
	private UILabel countLabel;
	private UILabel coinLabel;
	private CountValidCheck checkScript;
	private UIInput countInput;

    void Start()
    {
		panelTran = transform.FindChild("Panel");
		tipsLabel = panelTran.FindChild("Tips").GetComponent<UILabel>();
		countLabel = panelTran.FindChild("Count").FindChild("Label").GetComponent<UILabel>();
		countInput = panelTran.FindChild("Count").GetComponent<UIInput>();
		checkScript = panelTran.FindChild("Count").GetComponent<CountValidCheck>();
		coinLabel = panelTran.FindChild("Coin").GetComponent<UILabel>();

		//从父物体上获得数据
		GetDataFromParent();

		//更新显示
		UpdateShowData();
    }

    void Update()
    {
    }


	/// <summary>
	/// Start overwrites these three fields from the current bag selection, so values set here
	/// before Start do not persist.
	/// </summary>
	public void SetData(string toolIndexName, int count, int myToolId)
	{
		m_toolIndexName = toolIndexName;
		m_count = count;
		m_myToolId = myToolId;
	}

	void GetDataFromParent()
	{
		BagManager.GoodsInfo goodInfo = UISystemManager.uiManager.bagUI.GetCurSelectInfo();
		m_toolIndexName = goodInfo.toolIndexName;
		m_count = goodInfo.count;
		m_myToolId = goodInfo.myToolId;

		//设置删减框的最大数量
		checkScript.SetMaxCount(m_count);
	}

	public void UpdateShowData()
	{
        Tools tip = _System.dateBase.toolinfo[m_toolIndexName];
		string color = _System.pubElemt.GetCol()[0 + (tip.quality-1)];
		string n = tip.name;

		string tips = "你确定要出售[ff3380] " + n + " [-]吗？";


		m_price = tip.price;
        tipsLabel.text = tips;
        countLabel.text = "" + m_count; 
		// Keeps the count checker's fallback value equal to the shown count, so a rejected typed
		// entry reverts to it.
		checkScript.SetCount("" + m_count);
		coinLabel.text = "" +m_count * tip.price;
	}

	//数量添加
	public void AddCount()
	{
		int count = Convert.ToInt32(countLabel.text);
		// Wraps at the top: with 5 owned, 5 becomes 1; below that it adds one.
		if(count < m_count)
		{
			count += 1;
		}else{
			count = 1;
		}

		//显示数量
		countLabel.text = "" + count;
		checkScript.SetCount("" + count);
		//更新数量总和
		UpdateCoin();
	}

	//数量减少
	public void MinusCount()
	{
		int count = Convert.ToInt32(countLabel.text);
		// Wraps at the bottom: 1 becomes the owned amount.
		if(count > 1)
		{
			count -= 1;
		}else{
			count = m_count;
		}

		//显示数量
		countLabel.text = "" + count;
		checkScript.SetCount("" + count);
		//更新数量总和
		UpdateCoin();
	}

	public void UpdateCoin()
	{
		int count = Convert.ToInt32(countLabel.text);
		coinLabel.text = "" + count * m_price;
	}

	/// <summary>
	/// Called by name through SendMessage from the count checker, with the count string it accepted
	/// or restored.
	/// </summary>
	public void UpdateCoinParam(string count)
	{
		int c = Convert.ToInt32(count);
		coinLabel.text = "" + c * m_price;
	}

	public void ClickYes()
	{
		//检测数量
		int count = Convert.ToInt32(countLabel.text);
		// Only counts from 1 to the owned amount are sent; anything else shows a message box and
		// leaves the dialog open.
		if(count > m_count || count < 1)
		{
			UISystemManager.uiManager.MessageBox(transform, "数量无效！");
			return;
		}

		//请求出售这个装备
		SFSObject obj = new SFSObject();
		obj.PutInt("myToolId", m_myToolId);
		obj.PutInt("count", count);
        
        UISystemManager.uiManager.bagUI.SetSellData(count);
 
        _System.netWorld.Sendqestion("Tool.sell", obj, false);
        //关闭界面自己
		UISystemManager.uiManager.DestroyResources(gameObject);
    }
}
