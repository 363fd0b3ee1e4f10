/*
 * Login button that reads the account and password inputs and calls JoinGame only when both are
 * non-empty. It looks the inputs up lazily in LoginServer's loginUI when they aren't assigned.
 */
using UnityEngine;

public class Landing : MonoBehaviour 
{
    [SerializeField]
    Transform tranPass;
    [SerializeField]
    Transform tranAccount;

    void OnClick()
    {
        Transform uiManagerChild = UISystemManager.uiManager.transform.Find("Login");
        if (tranAccount == null)
            tranAccount = uiManagerChild.GetComponent<LoginServer>().loginUI.FindChild("account");
        if (tranPass == null)
            tranPass = uiManagerChild.GetComponent<LoginServer>().loginUI.FindChild("passworld");

        if (tranAccount == null || tranPass == null)
            return;

        string userName = tranAccount.GetComponent<UIInput>().label.text;
        string pass = tranPass.GetComponent<UIInput>().label.text;
        if (userName != string.Empty && pass != string.Empty)
            uiManagerChild.GetComponent<LoginServer>().JoinGame(userName, pass);
    }

   
    
}
