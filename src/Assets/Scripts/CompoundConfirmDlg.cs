/*
 * Shows a compound confirmation: SetInfo reads names and counts from a server result and works out
 * how many targets can be made, the add and minus buttons cycle a chosen count, and
 * ConfirmCompound hands that count to the parent's BagManager. The chosen count is held as
 * countLabel's text and copied into checkScript.
 */
using System;
using Sfs2X.Entities.Data;
using UnityEngine;

public class CompoundConfirmDlg : MonoBehaviour {

	public UILabel m_labelTarget;
	public UILabel m_labelSource;
	public UILabel m_labelSourceCount;

	public UILabel m_labelTargetCount;

	public UILabel countLabel;

	public CountValidCheck checkScript;

	public UISlicedSprite m_btnCompound;
	public BoxCollider m_colliderBtnCompound;


	private int m_perNeedCount;
	
	private int m_totalSourceCount;

	private int m_maxCount;

	public void SetInfo(ISFSObject result)
	{
		string targetName = result.GetUtfString("targetToolIndexName");
		string sourceName = result.GetUtfString("myToolIndexName");
		m_totalSourceCount=result.GetInt("myCount");
		m_perNeedCount=result.GetInt("perCompoundNeed");

		Tools t = _System.dateBase.toolinfo[targetName];
		// Quality is used 1-based, so quality 1 picks the first colour prefix.
		string col = _System.pubElemt.GetCol()[0 + (t.quality - 1)];
		m_labelTarget.text = col+t.name;

		Tools s = _System.dateBase.toolinfo[sourceName];
		col = _System.pubElemt.GetCol()[0 + (s.quality - 1)];
		m_labelSource.text = col+s.name+" x"+m_perNeedCount;
		m_labelSourceCount.text = m_totalSourceCount+"个";
		// Integer division drops leftovers: 7 owned at 3 each gives 2.
		m_maxCount= m_totalSourceCount/m_perNeedCount;
		m_labelTargetCount.text =m_maxCount+"个";
		countLabel.text = m_maxCount+"";

		// The button is greyed out and its collider disabled when nothing can be made.
		if(m_maxCount==0)
		{
			m_btnCompound.spriteName="btn_gray";
			m_colliderBtnCompound.enabled=false;
		}

		checkScript.SetCount(""+m_maxCount);
		checkScript.SetMaxCount (m_maxCount);
	}

	public void AddCount()
	{
	
		int count= Convert.ToInt32(countLabel.text);
		// Wraps around: at the maximum it returns to 1.
		if(count<m_maxCount)
			count++;
		else
			count=1;
		
		countLabel.text=""+count;
		checkScript.SetCount (""+count);
	}

	public void MinusCount()
	{
		
		int count= Convert.ToInt32(countLabel.text);
		// Wraps around: at 1 it jumps to the maximum.
		if(count>1)
			count--;
		else
			count=m_maxCount;
		
		countLabel.text=""+count;
		checkScript.SetCount (""+count);
	}

	public void Close()
	{
		GameObject.Destroy(transform.gameObject);
	}

	public void ConfirmCompound()
	{
		// Parses whatever the label holds, including text set by UpdateCoinParam.
		int count= Convert.ToInt32(countLabel.text);

		transform.parent.GetComponent<BagManager>().ConfirmCompound(count);
	}

	public void UpdateCoinParam(string count)
	{
		countLabel.text=count;
	}
}
