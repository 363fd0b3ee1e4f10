/*
 * Shows two kinds of announcement on the children "announcement1" and "announcement2". Set_ann1
 * scrolls one line of text right to left across a panel. Messages that arrive while a line is
 * scrolling are queued, and next_mes plays them in arrival order once the panel closes. Set_ann2
 * shows a chat bubble sized to its text and hides it 2.9 seconds later. The static chatOpen flag
 * is loaded from PlayerPrefs in Awake, and when it is false Set_ann2 does nothing.
 */
using UnityEngine;
using System.Collections;
public class AnnouncementManager : MonoBehaviour {

	private Transform ann1;
	private Transform ann2;
	public UIPanel icon ;
	public float newwait1;
	public float newwait2;
			
	private Transform _label;
	private float _size;
	private int _times;
	
	private float ann1_speed=2f;
	
	private bool ann1_go=false;
	
	private ArrayList ann1_list=new ArrayList();
	
	public static bool chatOpen=false;
			
	/// <summary>
	/// On first run "ChatOpen" is saved as 1, so chat bubbles are on by default. Only a stored
	/// value of 1 sets chatOpen; any other value leaves the static flag as it already was.
	/// </summary>
	void Awake()
	{
		int local = 0;
		if(PlayerPrefs.HasKey("ChatOpen"))
		{
			local=PlayerPrefs.GetInt("ChatOpen");
		}else
		{
			PlayerPrefs.SetInt("ChatOpen",1);
			local=1;
		}
		if(local == 1)
		{
			chatOpen=true;
		}
			
		
		// Set_ann1 and Set_ann2 use both children without null checks, so both must exist under
		// this object.
		ann1=transform.FindChild("announcement1");
		ann2=transform.FindChild("announcement2");
	}
		
	/// <summary>
	/// The enabled state of the announcement1 panel acts as the busy flag. A message that arrives
	/// while it is on is only added to ann1_list. Newlines are removed so the text scrolls as a
	/// single line.
	/// </summary>
	public void Set_ann1(string mes)
	{
		UIPanel ann1_main=ann1.GetComponent<UIPanel>();	
		mes = mes.Replace("\n", string.Empty);	
		if(ann1_main.enabled==true)
		{
			ann1_list.Add(mes);
			return;
		}
		
		Transform _label=ann1.FindChild("Label");
		UILabel lab1=_label.GetComponent<UILabel>();
		lab1.text=mes;
		// Example: a relativeSize.x of 10 gives size 300. The label then moves from x=290 until x
		// is at or below -600, which at 2 units per step is 445 frames.
		float size=lab1.relativeSize.x*30;//根据文字大小确定时间
		_label.localPosition=new Vector3(290,-2,-14);
		
		ann1_main.enabled=true;
		icon.enabled=true;
		// times=1 makes the text scroll once before the next queued message is played.
		StartCoroutine(ann1_play(_label,size,1));
	}
		

	/// <summary>
	/// Each step moves the label ann1_speed to the left, waits for the end of the frame and then
	/// starts a new coroutine for the next step instead of looping. Once the label passes -300-size
	/// it either starts again from x=290 for any passes left or hands over to next_mes.
	/// </summary>
	IEnumerator ann1_play(Transform label,float size,int times)
	{
		Vector3 pos=label.localPosition;
		label.localPosition=new Vector3(pos.x-ann1_speed,pos.y,pos.z);
		yield return new WaitForEndOfFrame();
		if(label.localPosition.x > -300-size)
		{
			StartCoroutine(ann1_play(label,size,times));
		}else
		{
			times--;
			if(times>0)
			{
				label.localPosition=new Vector3(290,-2,-14);
				StartCoroutine(ann1_play(label,size,times));				
			}else
			{
				next_mes();
			}
			
		}	
	}
	
	void Update()
	{
		if(ann1_go){
			ann1_play();
		}
	}
	
	void ann1_play()
	{
			ann1_go=false;
			Vector3 pos=_label.localPosition;
			_label.localPosition=new Vector3(pos.x-ann1_speed,pos.y,pos.z);
			if(_label.localPosition.x > -300-_size)
			{
				ann1_go=true;
			}else
			{
				_times--;
				if(_times>0)
				{
					_label.localPosition=new Vector3(290,-2,-14);
					ann1_go=true;
				}else
				{
					next_mes();
				}
				
			}	
	}
	
	/// <summary>
	/// The panel is disabled before Set_ann1 is called, so the queued head is shown rather than
	/// queued again. The head is removed only after Set_ann1 has read it.
	/// </summary>
	private void next_mes()
	{
		UIPanel ann1_main=ann1.GetComponent<UIPanel>();//获得UI
		ann1_main.enabled=false;
		icon.enabled=false;
		if(ann1_list.Count>0)
		{
			Set_ann1(ann1_list[0].ToString());
			ann1_list.RemoveAt(0);
		}
	}
		
		
	/// <summary>
	/// StopCoroutine by name cancels a pending hide, so every new bubble stays up for the full 2.9
	/// seconds. This works only because close_mes is also started by its string name. Text wider
	/// than 6.5 relative units wraps at lineWidth 190 and is anchored top-left; shorter text is
	/// anchored top-right.
	/// </summary>
	public void Set_ann2(string mes)
	{
		if(!chatOpen) return ;
		StopCoroutine("close_mes");	
		UIPanel ann2_main=ann2.GetComponent<UIPanel>();//获得UI
		UILabel lable2=ann2.FindChild("Label").GetComponent<UILabel>();
		lable2.lineWidth=0;
        
		Transform back=ann2.FindChild("back");
		
		lable2.text=mes;
		
		if(lable2.relativeSize.x>6.5f){
			lable2.lineWidth=190;
			lable2.pivot=UIWidget.Pivot.TopLeft;
			lable2.transform.localPosition=new Vector3(-203,32-64,-1);
		}else{
			lable2.pivot=UIWidget.Pivot.TopRight;
			lable2.transform.localPosition=new Vector3(-13,32-64,-1);
		}
		
		// The background is scaled to fit the text. Example: a relative size of 5 by 1 gives a
		// scale of 185 by 52.
		back.localScale=new Vector3(lable2.relativeSize.x*32+25,lable2.relativeSize.y *32+20,1);
		
		ann2_main.enabled=true;
		
		StartCoroutine("close_mes");
	}
	
	IEnumerator close_mes()
	{
		
		yield return new WaitForSeconds(2.9f);
		
		UIPanel ann2_main=ann2.GetComponent<UIPanel>();//获得UI
		if(ann2_main.enabled==false) yield break;
		ann2_main.enabled=false;
	}
	
	/// <summary>
	/// After waiting, the next wait of the same type is shortened by 20 seconds for type 1 or by 5
	/// seconds for type 2.
	/// </summary>
	IEnumerator later_mes(int type, string mes)
	{
		switch(type)
		{
		case 1:
			yield return new WaitForSeconds(newwait1);
			newwait1=newwait1-20;
			Set_ann1(mes);
			break;
			
		case 2:
			yield return new WaitForSeconds(newwait2);
			newwait2=newwait2-5;
			Set_ann2(mes);
			break;
		}	
	}
	
	/// <summary>
	/// Messages under 30 characters get 20; all others get 50.
	/// </summary>
	private float string_to_time(string mes)
	{
		float time=0;
		int n_sum=mes.Length;
		Debug.Log(n_sum);
		if(n_sum<30) 
		{
			time=20f;
		}else
		{
			time=50f;
		}
		return time;
	}
	
	public void set_monitor(bool type)
	{
		transform.FindChild("monitor").gameObject.SetActiveRecursively(type);
	}

}
