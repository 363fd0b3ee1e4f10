/*
 * Dispatches login-screen clicks by object name. "Set" loads the Set prefab three levels up and
 * then removes the current panel two levels up, "fastGame" calls FastGame and "exit" quits.
 */
using UnityEngine;

public class LoginClickEvent : MonoBehaviour 
{

    void OnClick()
    {
        Transform trans = transform;
        string name = trans.name;
        switch (name)
        {
            case "Set":
                LoginManager loginManager = new LoginManager();
                loginManager.LoadUI(name, trans.parent.parent.parent);
                UISystemManager.uiManager.DestroyResources(base.transform.parent.parent.gameObject);
                break;
            case "fastGame":
                UISystemManager.uiManager.transform.FindChild("Login").GetComponent<LoginServer>().FastGame();
                 break;
            case "exit":
                Application.Quit();
                break;
            default:
                break;
        }
    }
}
