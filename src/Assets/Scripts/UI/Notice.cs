/*
 * Builds the notice window. Awake posts a form to SdkInit.g_noticeServer, and LitJson parses the
 * reply into NewsLog[]. set_list then fills the list from the copy template and shows notice 0.
 * Each list entry's NoticeClick holds its index and calls set_tx and set_effect. When
 * NetWorld.ingame is true, the effect button and the get_p button are also shown.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;


using Sfs2X.Entities.Data;

public class NoticeManager : MonoBehaviour {
	[SerializeField]
	private UILabel tx;
	[SerializeField]
	private Transform list;
	[SerializeField]
	private Transform copy;
	[SerializeField]
	private Transform effect;
	[SerializeField]
	private Transform get_p;
	[SerializeField]
	private UILabel effect_tx;
	[SerializeField]
	private BoxCollider tx_collider;
	[SerializeField]
	private Transform tx_tran;
		
	private UISlicedSprite choose;

	private Vector3 collider_pos1;
	private Vector3 collider_pos2;
	private Vector3 tx_tran_pos;
	private Vector4 tx_clip_pos;
	public static bool notice_on = false;

	public class NewsLog {
		/// <summary>
		/// LitJson maps JSON keys onto these field names, so they must match the server's keys.
		/// </summary>
		public string NewsTitle;	//	|String|	N	|公告标题|
		public int IsShow;			//	|Number|	Y	|是否显示|
		public int NewsOrder;		//	|Number|	Y	|菜单顺序|
		public int NewsType;		//	|Number|	N	|公告类型|
		public string NewsContent;	//	|String|	Y	|公告内容|
		public string NewsBtnDes;	//	|String|	N	|公告按钮描述|
		public int AddTime;			//	|Number|	Y	|插入时间|
		public int NewsId;			//	|Number|	N	|公告ID|
	}
	private NewsLog[] news;

	/// <summary>
	/// This class is serialized to JSON and sent as the loginParams field.
	/// </summary>
	public class SelsarenLoginParam {
		public string userName;		//	帐号
		public string password;		//	密码
		public int isQuickGame;		//	快速进入游戏(1 是, 其他否)
		public int time;			//	进入游戏时间
	}
	private string g_VerifyServer = string.Empty;

	private float less_size = 13;
	private void Awake () {
		g_VerifyServer = SdkInit.g_noticeServer;
		
		if (NetWorld.ingame) {
			UIManager.isClickScreen = false;
		}
		StartCoroutine(SelsarenFastGameCoroutine());
	}

	private void Start(){
		collider_pos1 = tx_collider.center;
		collider_pos2 = tx_collider.size;
		tx_tran_pos = tx_tran.localPosition;
		tx_clip_pos = tx_tran.GetComponent<UIPanel> ().clipRange;

	}

	//获取公告列表
	IEnumerator SelsarenFastGameCoroutine() {
		// ToFileTimeUtc counts 100-nanosecond intervals since 1601, so dividing by 1000 gives
		// units of 100 microseconds.
		string jsd = JsonMapper.ToJson(new SelsarenLoginParam(){userName = string.Empty
			,isQuickGame = 1, time = (int)(System.DateTime.UtcNow.ToFileTimeUtc() / 1000), password = string.Empty
		});
		WWWForm form = new WWWForm();
		form.AddField("loginChannel", 0);
		form.AddField("loginParams", jsd);
		WWW w = new WWW(g_VerifyServer, form);
		yield return w;
		NewsLog[] _news = new NewsLog[w.size];
		_news = JsonMapper.ToObject < NewsLog[] > (w.text);		
		// news is filled only after the response arrives; set_list runs right after that.
		news = _news;
		set_list ();
	}

	/// <summary>
	/// 初始化公告列表
	/// </summary>
	private void set_list()
	{
		int num = news.Length;
		if (num > 0) {
			for (int i = 0; i < num; i ++) {
				NewsLog _ = news [i];
				Transform temp = copy;
				if(i != 0){
					GameObject t = Instantiate(copy.gameObject) as GameObject;
					temp = t.transform;
					temp.parent = list;
					temp.localPosition = copy.localPosition;
					temp.localScale = Vector3.one;
				}
				temp.FindChild("Label").GetComponent<UILabel>().text = _.NewsTitle;
				temp.GetComponent<NoticeClick>().id = i;
				#region 已登录
				if(NetWorld.ingame && i == 0){
					set_effect(i);
				}
				#endregion

			}
			list.GetComponent<UIGrid>().Reposition();
			// choose must be set before set_tx, because set_tx disables the previous highlight.
			choose = copy.FindChild("choose").GetComponent<UISlicedSprite>();
			choose.enabled = true;
			set_tx(0);
			#region 已登录
			if(NetWorld.ingame){
				UISystemManager.uiManager.set_enable(get_p,true,true);
			}
			#endregion

		}
	}

	//设置右侧效果
	public void set_effect(int id)
	{
		#region 已登录
		if(NetWorld.ingame){
			NewsLog _ = news [id];
			// NewsType 0 hides the effect button, and 1 shows it with NewsBtnDes. Any other type
			// leaves it as it is.
			switch (_.NewsType) {
				
			case 0:
				UISystemManager.uiManager.set_enable(effect,false,true);
				break;
			case 1:
				UISystemManager.uiManager.set_enable(effect,true,true);
				effect_tx.text = _.NewsBtnDes;
				break;
			}
		}
		#endregion

	}
	//可以通过效果函数,直接更改公告类型
	public void set_tx(int id)
	{	
		// An index past the end only logs a message.
		if (id < news.Length) {
			tx.text = news [id].NewsContent;
			// The effect button's id receives the NewsType, and NoticeClick.set_effect branches on
			// that id.
			effect.GetComponent<NoticeClick>().id = news[id].NewsType;
			choose.enabled = false;
			// GetChild(id) relies on the list's child order matching the news index.
			choose = list.GetChild(id).FindChild("choose").GetComponent<UISlicedSprite>();
			choose.enabled = true;
			
			float tx_size = tx.relativeSize.y;
			// When the text is taller than 13, the collider takes its height and is enabled. For a
			// height of 40, the centre y is -20 and the size y is 40. Otherwise the values saved
			// in Start are restored and the collider is disabled.
			if (tx_size > less_size) {
				tx_collider.center = new Vector3(collider_pos1.x,-tx_size/2f,0);
				tx_collider.size = new Vector3(collider_pos2.x,tx_size,1);
				tx_collider.enabled = true;
			}else
			{
				tx_collider.center = collider_pos1;
				tx_collider.size = collider_pos2;
				tx_collider.enabled = false;
			}
			// The scroll position and clip range go back to the values saved in Start each time a
			// notice is selected.
			tx_tran.localPosition = tx_tran_pos;
			tx_tran.GetComponent<UIPanel>().clipRange = tx_clip_pos;
		} else {
			Debug.Log ("out of news");
		}
	}
	
}
