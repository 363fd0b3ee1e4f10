/*
 * Handles chat button clicks by the object's name. "close" destroys the parent window, and
 * "choose_friend" opens the ChooseList window and requests the chat friend list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChatClick : MonoBehaviour
{
    static Dictionary<string, int> rh;

    void OnClick()
    {
        string button_name = transform.name;

        switch (button_name)
        {
            case "close":
                Destroy(transform.parent.gameObject);
                break;
            case "choose_friend":
                UISystemManager.uiManager.GetLoadWondows("_Chat/ChooseList", transform.parent);
                _System.netWorld.SendQuestionScenceInfo("Chat.getChatFriendList", false);
                break;
            default:
                break;
        }
    }
}
