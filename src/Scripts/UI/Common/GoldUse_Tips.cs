/*
 * Handles a click on the Yes or No child of a confirmation popup whose parent holds the settings
 * (save key and Yes handler name). A Yes click stores the checkbox state and a reset time in
 * PlayerPrefs, then sends the Yes handler upward. Any click then destroys the whole popup.
 */
using UnityEngine;

public class GoldUseTips : MonoBehaviour
{

    public string m_yesEventHandler = "OnGoldUseTipsYesClick";
    public string noEventHandler = "OnGoldUseTipsNoClick";
    public string m_saveName;


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        string ObjName = transform.name;
        // Expects a sibling named Checkbox with a UICheckbox, and reads it on every click,
        // although only Yes uses it.
        bool isChecked = transform.parent.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked;

        string saveName = transform.parent.GetComponent<GoldUseTips>().saveName;

        // The save key and the Yes handler come from the parent's GoldUseTips, not from this
        // button's own component.
        string strEventHandler = transform.parent.GetComponent<GoldUseTips>().m_yesEventHandler;
        // This runs before the switch, so isClickScreen is set for Yes and No alike.
        if (strEventHandler == "SendAdditional")
        {
            UIManager.isClickScreen = true;
        }
        switch (ObjName)
        {
            case "Yes":
                {
                    if (isChecked)
                    {
                        PlayerPrefs.SetInt(saveName, 1);
                    }
                    else
                    {
                        PlayerPrefs.SetInt(saveName, 0);
                    }
                    // The _Time key holds the string that _System.GetNextRestTime(23, 59, 59)
                    // returns, stored next to the 0/1 flag under the same base name.
                    PlayerPrefs.SetString(saveName + "_Time", _System.GetNextRestTime(23, 59, 59));
                    transform.parent.SendMessageUpwards(strEventHandler, null, SendMessageOptions.DontRequireReceiver);
                    break;
                }
            case "No":
                break;
            default:
                break;
        }

        UISystemManager.uiManager.DestroyResources(transform.parent.gameObject);
    }

    public string yesEventHandler
    {
        get
        {
            return m_yesEventHandler;
        }
        set
        {
            m_yesEventHandler = value;
        }
    }
    public string saveName
    {
        get
        {
            return m_saveName;
        }
        set
        {
            m_saveName = value;
        }
    }
}
