/*
 * Confirmation dialog for a paid treasure-hunt draw. On Awake each instance copies the current
 * draw type from the treasure-hunt window. Only the dialog root named queren(Clone) fills in the
 * price and draw count. The yes and no buttons run the same script: yes sends XunBao.xunbao with
 * the copied type, and no only closes.
 */
using UnityEngine;
using System.Collections.Generic;
public class xunbao_queren : MonoBehaviour {
    public int cost;
    public int type = 0;
    public UILabel _cost;
    public UILabel times;
    static private Dictionary<string,int> ti;
    // Use this for initialization
	void Awake ()
    {
        set_info();
	}
    private void set_info()
    {
        type = UISystemManager.uiManager.xunbaoUI.xunbao_type;

        // Only the cloned root fills the labels; the button instances just keep the type.
        if (transform.name == "queren(Clone)")
        {
            switch (type)
            {
                case 1:
                    cost = UISystemManager.uiManager.xunbaoUI.cost1;
                    times.text = "1";
                    break;
                case 2:
                    cost = UISystemManager.uiManager.xunbaoUI.cost12;
                    times.text = "12";
                    break;
                case 3:
                    cost = UISystemManager.uiManager.xunbaoUI.cost50;
                    times.text = "50";
                    break;
            }
            _cost.text = cost.ToString();
        }
    }
    void OnClick()
    {
        string send = transform.name;
        switch (send)
        {

            case "yes":
                Sfs2X.Entities.Data.SFSObject o = new Sfs2X.Entities.Data.SFSObject();
                // The box counts as ticked when the checkmark tween's target alpha is 1; then
                // ask=false is sent and dontwarm is set so later draws skip this prompt.
                if (transform.parent.FindChild("dontwarming").FindChild("Checkmark").GetComponent<TweenColor>().to.a == 1)
                {
                    o.PutBool("ask", false);
                    UISystemManager.uiManager.xunbaoUI.dontwarm = true;
                }
                o.PutInt("type", type);
                _System.netWorld.Sendqestion("XunBao.xunbao", o);
                // The grandparent is taken as the dialog root and destroyed after sending.
                UISystemManager.uiManager.DestroyResources(transform.parent.parent.gameObject);
                break;

            case "no":
                UISystemManager.uiManager.DestroyResources(transform.parent.parent.gameObject);
                break;
        }
    }
    
    void Start()
    {

    }
    void Update()
    {
    }
}
