/*
 * Shows a payment prompt that blocks screen clicks while open. Each button calls PayManager.Pay
 * with PayManager.g_chooseRmb or a fixed 1000, and Close then destroys the prompt.
 */
using UnityEngine;

public class FirstPayManager : MonoBehaviour
{
    public UILabel m_labelLeftBtn;
    public GameObject m_confirmBtn;        
    
    void Start()
    {
        UIManager.isClickScreen = false;

        SdkInit.LoginType loginType = SdkInit.g_loginType;
		
		// The confirm button is switched on only for the cw login type; otherwise its state is
		// left as is.
		if (loginType == SdkInit.LoginType.cw)
		{
			m_confirmBtn.SetActiveRecursively(true);
		}
    }
    
    public void ClickLeft()
    {
        PayManager.Pay(PayManager.g_chooseRmb);
        Close();

    }
    
    public void ClickRight()
    {
        PayManager.Pay(1000);
        Close();
    }
    
    public void ClickConfirm()
    {
        PayManager.Pay(PayManager.g_chooseRmb);
        Close();
    }
    
    public void Close()
    {
        
        // Screen clicks are restored only when PayManager.g_openFromScence is set.
        if (PayManager.g_openFromScence)
        {
            UIManager.isClickScreen = true;
        }
        Destroy(this.gameObject);
        
        if (PayManager.g_openFromScence)
        {
            UIManager.isClickScreen = true;
        }       
        Resources.UnloadUnusedAssets();
    }
}
