/*
 * On click, records the time in a shared static field and sends the configured method name to the
 * target object, passing this object's name.
 */
using UnityEngine;

public class SendMessageToGameObject : MonoBehaviour 
{
    [SerializeField]
    private GameObject send = null;
    [SerializeField]
    private string ReceiveFunction = null;

    static float time = 0;
	
    void OnClick()
    {
        if(send == null || ReceiveFunction == string.Empty) return;

        time = Time.time;
        send.SendMessage(ReceiveFunction, this.name);
    }
}
