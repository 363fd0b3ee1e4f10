/*
 * Displays the materials and cost of a build, read from the ZZManager on the sibling ZZ_UI. Start
 * fetches the data once; set_ui_info writes the cost prompt, then setcailiao fills one name label
 * and one count label per material.
 */
using UnityEngine;

public class DZManager : UnityEngine.MonoBehaviour 
{
    public UILabel cailiao_name1;
    public UILabel cailiao_num1;

    public UILabel cailiao_name2;
    public UILabel cailiao_num2;

    public UILabel cailiao_name3;
    public UILabel cailiao_num3;

    public UILabel cailiao_name4;
    public UILabel cailiao_num4;

    public UILabel cost;

	// Use this for initialization
	void Awake () 
	{
        
	}

    void Start()
    {
		ZZManager zzm = transform.parent.FindChild("ZZ_UI").GetComponent<ZZManager>();
		
		ZZManager.ZZDate zzDate = new ZZManager.ZZDate();
		// Get_cailiao returns the filled data, and its return value replaces the freshly created
		// instance.
		zzDate = zzm.Get_cailiao(zzDate);
        set_ui_info(zzDate);
    }

	// Update is called once per frame
	void Update () {
	
	}

    void set_ui_info(ZZManager.ZZDate zzdate)
    {
        string col = string.Empty;
        string col2 = string.Empty;

        col = _System.pubElemt.GetCol()[0];
        col2 =_System.pubElemt.GetCol()[4];

        // [-] closes the NGUI colour tag opened by col2, so only the cost number is coloured.
        cost.text = "是否花费" + col2 + zzdate.cost + "[-]元宝直接打造?";


        setcailiao(zzdate);
    }

    public void setcailiao(ZZManager.ZZDate zzdate)
    {
        if(zzdate.cailiaos.Length>0)
        {
            for(int i =0;i<zzdate.cailiaos.Length;i++)
            {
                // Material i goes to the child cailiao{i+1}, which is found by name rather than
                // through the public label fields.
                UILabel sx_name=transform.FindChild("cailiao"+(i+1).ToString()).FindChild("name").GetComponent<UILabel>();
                sx_name.text = zzdate.cailiaos[i].name;
                
                UILabel sx_value = transform.FindChild("cailiao" + (i + 1).ToString()).FindChild("num").GetComponent<UILabel>();

                string col;
             
                // A shortfall uses colour 4 and enough uses colour 1; e.g. 3 held of 5 required
                // renders "(" + col + "3[-]/5)".
                if(zzdate.cailiaos[i].count<zzdate.cailiaos[i].requireCount)
                {
                    string col2 = string.Empty;
                    
                    col = _System.pubElemt.GetCol()[4];
                    col2= _System.pubElemt.GetCol()[0];
                    
                    sx_value.text = "(" + col + zzdate.cailiaos[i].count + "[-]/" + zzdate.cailiaos[i].requireCount + ")";
                }
                else
                {
                  
                    string col2 = string.Empty;

                    col = _System.pubElemt.GetCol()[1];
                    col2 = _System.pubElemt.GetCol()[0];

                    sx_value.text = "(" + col + zzdate.cailiaos[i].count + "[-]/" + zzdate.cailiaos[i].requireCount + ")";
                }
            }
        }
    }
}
