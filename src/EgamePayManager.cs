/*
 * Runs a recharge panel with an SMS tab and an other-payment tab, each holding its own checkbox
 * rows. Start blocks screen clicks and opens the SMS tab. ClickTab swaps the tab sprites and list
 * visibility and records the active type, and ClickCheckbox moves the single check mark within the
 * active tab. ClickConfirm turns the active tab's chosen row into an amount, stores it and the
 * type in static fields, calls PayManager.Pay, then closes.
 */
using UnityEngine;
using System.Collections.Generic;

public class EgamePayManager : MonoBehaviour
{
    
    public Transform []m_CheckBoxSms;
    public Transform []m_CheckBoxOthers;
    
    public Transform m_tabSms;
    public Transform m_tabOthers;
    
    public Transform m_listSms;
    public Transform m_listOthers;
    
    /// <summary>
    /// Last checked row per tab, kept apart so switching tabs keeps each tab's choice; -1 means
    /// none is recorded.
    /// </summary>
    private int m_curClickSms = -1;
    private int m_curClickOthers = -1;
       
    public enum PayType
    {
        sms = 0,
        others = 1,
    }    
    private PayType m_payType;
    
    public static int g_chooseRmb;
    public static PayType g_payType;
    private static Dictionary<string, int> rt;
    
    public static bool g_openFromScence = true;
    
    void Start()
    {
        UIManager.isClickScreen = false;
        ClickTab("sms_pay");
        // Both indices become 0 without changing any checkbox sprite, so confirming before any
        // click pays for row 0 of the active tab.
        m_curClickSms = 0;
        m_curClickOthers = 0;
    }
    
    
    public void ClickTab(string name)
    {
        switch (name)
        {
            case "sms_pay":
                ChangeTabStatus(m_tabSms, true);
                ChangeTabStatus(m_tabOthers, false);
                m_listSms.gameObject.SetActiveRecursively(true);
                m_listOthers.gameObject.SetActiveRecursively(false);
                m_payType = PayType.sms;
                break;
            case "others_pay":
                ChangeTabStatus(m_tabOthers, true);
                ChangeTabStatus(m_tabSms, false);
                m_listOthers.gameObject.SetActiveRecursively(true);
                m_listSms.gameObject.SetActiveRecursively(false);
                m_payType = PayType.others;
                break;
        }
        g_payType = m_payType;
    }
    
    private void ChangeTabStatus(Transform tran, bool selected)
    {
        // The tab needs children named selected and unselected with sliced sprites, and exactly
        // one of the two is shown.
        tran.FindChild("selected").GetComponent<UISlicedSprite>().enabled = selected;
        tran.FindChild("unselected").GetComponent<UISlicedSprite>().enabled = !selected;
    }
    
    private void ChangeCheckBoxStatus(Transform tran, bool enable)
    {
        tran.FindChild("yes").GetComponent<UISprite>().enabled = enable;
    }
    
    
    public void ClickCheckbox(int pos)
    {
        Transform []list = null;
        int prePos = -1;
        switch (m_payType)
        {
            case PayType.sms:
                list = m_CheckBoxSms;
                prePos = m_curClickSms;
                break;
            case PayType.others:
                list = m_CheckBoxOthers;
                prePos = m_curClickOthers;
                break;
            default:
                return;
        }
        
        // Positions past the active array are ignored, and the recorded choice stays unchanged.
        if (pos < list.Length)
        {
            ChangeCheckBoxStatus(list[pos], true);
            
            // The previous mark is cleared only when it differs, so clicking the same row again
            // keeps it checked.
            if (prePos != -1 && prePos != pos)
            {
                ChangeCheckBoxStatus(list[prePos], false);     
            }
            switch (m_payType)
            {
                case PayType.sms:
                    m_curClickSms = pos;
                    break;
                case PayType.others:
                    m_curClickOthers = pos;
                    break;
                default:
                    break;
            }          
        }       
    }
    
    
    public void ClickConfirm()
    {
		//  0(10), 1(20), 2(50), 3(100), 4(500), 5(1000)
		// 0 - 1, 1 - 2, 2 - 5, 3 - 10,  4 - 15, 5 - 20       
        int rmb = 0;
        int pos = 0;
        // SMS rows are offset by 10 so both tabs share one switch. For example, SMS row 2 becomes
        // 12 and pays 5, while other-tab row 2 pays 50.
        if (m_payType == PayType.sms)
        {
            pos = m_curClickSms;
            pos += 10;
        }
        else
        {
            pos = m_curClickOthers;
        }
        switch (pos)
        {
            case 0:
                rmb = 10;
                break;
            case 1:
                rmb = 20;
                break;
            case 2:
                rmb = 50;
                break;
            case 3:
                rmb = 100;
                break;
            case 4:
                rmb = 500;
                break;
            case 5:
                rmb = 1000;
                break;
			case 10:
				rmb = 1;
				break;
			case 11:
				rmb = 2;
				break;
			case 12:
				rmb = 5;
				break;
			case 13:
				rmb = 10;
				break;
			case 14:
				rmb = 15;
				break;
			case 15:
				rmb = 20;
				break;
            default:
                rmb = 10;
                break;
                
        }
        g_chooseRmb = rmb;
        g_payType = m_payType;
        PayManager.Pay(rmb);
        Close();
    }
    
    public void Close()
    {
        // This undoes the click block that Start set.
        UIManager.isClickScreen = true;
        Destroy(this.gameObject);
        // Unloading after Destroy lets assets used only by this panel be released.
        Resources.UnloadUnusedAssets();
    }
}
