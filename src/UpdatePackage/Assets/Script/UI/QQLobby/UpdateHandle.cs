/*
 * Runs the resource update on the launcher screen. Start fetches the server md5.txt and compares
 * it with the hash of the local update.txt, downloading a new config when they differ. It then
 * parses the config into m_updateInfoList and queues each entry whose local file hash differs into
 * m_firstDownList. If anything is queued, a size prompt is shown and downloading waits for
 * BeginUpdate; otherwise the status becomes notneedstart. Update polls one WWW at a time through
 * UpdateNext, and entries that fail or stall on the first pass get one retry from
 * m_secondDownList. When the update ends with no failures, LoadIntoGame loads the Game scene.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;

public class UpdateHandle : MonoBehaviour {
	public class UpdateInfo {
		public string name;
		public string path;
		public string md5;
		public int size;
		public WWW www;
	};

	/// <summary>
	/// notyetstart waits for BeginUpdate. updating and secondupdate mean a WWW is in flight at
	/// m_curLoadPos. end is the final report, loading stops Update from finishing twice, and
	/// notneedstart skips downloading.
	/// </summary>
	public enum UpdateStatus {
		notyetstart,
		updating,
		secondupdate,
		end,
		loading,
		notneedstart
	};

	public UISlider m_processbarDetail;
	public UISprite m_blinkDetail;
	public UILabel m_labelDetail;

	public UISlider m_processbarTotal;
	public UISprite m_blinkTotal;
	public UILabel m_labelTotal;

	public UILabel m_labelTips;
	public UISprite m_spriteTips;
	public float m_tipsIntervalTime;

	public TextAsset m_tipsText;

	public float m_processLength;

	/// <summary>
	///  第一次下载如果超时 则继续第二次下载
	/// </summary>
	public float m_firstDownLoadTimeout;
	/// <summary>
	///  第二次下载如果超时 则终止
	/// </summary>
	public float m_secondDownLoadTimeout;
	/// <summary>
	/// 当前超时计时。当检测次数值和m_firstDownLoadTimeout或者m_secondDownLoadTimeout相等时，
	/// 若为第一次下载 则进入第二次下载，若为第二次下载 则跳出下载，进入游戏
	/// </summary>
	private int m_curTimeout;

    /// <summary>
    /// Raw tip rows kept in file order. ShowTips picks from this array, not from the id-keyed
    /// dictionary.
    /// </summary>
    private WarmmingInfo[] _warmming = null;

	public static string m_md5ValuePath = "/md5.txt";				//md5.txt这个文件名不要改变，GF用到
	public static string m_configFile = "update.txt";

	private List<UpdateInfo> m_updateInfoList = new   List<UpdateInfo>();
	private Dictionary<int, WarmmingInfo> warmming = new Dictionary<int, WarmmingInfo>();

	private int m_totalDownSize = 0;
	private int m_totalSize = 0;
	
	private int m_totalBeDownSize = 0;				//此次需要下载文件大小
	/// <summary>
	/// Both lists hold indexes into m_updateInfoList, and Update always works on element 0 of the
	/// active list.
	/// </summary>
	private List<int> m_firstDownList = new List<int>();
	private List<int> m_secondDownList = new List<int>();

	/// <summary>
	/// Only valid once UpdateNext has picked an entry. Update indexes m_updateInfoList with it
	/// while the status is updating or secondupdate.
	/// </summary>
	private int m_curLoadPos = -1;
	private UpdateStatus m_status = UpdateStatus.notyetstart;

		
	IEnumerator Start () {
		Debug.Log(UpdateSystem.GetFileSystemPath(""));
		Debug.Log(UpdateSystem.GetAssetBundlePath(""));
		m_labelDetail.text = "正在校验游戏版本...";
		m_labelTotal.text = "总进度：0%";

		InitTips ();

		// The config must be refreshed before ParseConfigFile reads it. If md5.txt cannot be
		// fetched, the existing local update.txt is parsed as is.
		yield return StartCoroutine(VarifyConfigFile());
        ParseConfigFile();
        m_totalBeDownSize = GetTotalUpdateFileSize();

		if(m_totalBeDownSize > 0) {
			GameObject box = Resources.Load ("UI/Login/NeedDownTips") as GameObject;
			GameObject objBox = GameObject.Instantiate (box) as GameObject;
			objBox.name = box.name;
			objBox.transform.parent = transform;
			objBox.transform.localPosition = box.transform.localPosition;
			objBox.transform.localScale = box.transform.localScale;
			
			// Example: 2500 gives "2.5MB". Anything under 100 gives 0.1, so the prompt never shows
			// 0.0.
			float num = m_totalBeDownSize/1000.0f < 0.1f ? 0.1f :m_totalBeDownSize/1000.0f ;
			objBox.transform.FindChild("Tips2").GetComponent<UILabel>().text = "本次更新: " + num.ToString("F1") + "MB";
		} else {
			m_status = UpdateStatus.notneedstart;
		}
	}

	private void InitTips() {
        _warmming =  CsvImporter.Parser<WarmmingInfo>(m_tipsText.bytes);
		// Rows with a repeated id keep only the first one in the dictionary.
		foreach (WarmmingInfo item in _warmming) {
			if (warmming.ContainsKey (item.id))
				continue;
			warmming.Add (item.id, item);
		}
		
		StartCoroutine (ShowTips());
	}
	
	IEnumerator ShowTips() {
		WarmmingInfo[] wm = _warmming;
		int count = wm.Length;
		// Random.Range with ints excludes the upper bound, so index stays below count. An empty
		// tips table would leave no valid index.
		int index = UnityEngine.Random.Range(0,count);
		m_spriteTips.enabled = true;
        m_labelTips.text = "[228B22]" + wm[index].tex;
		yield return new WaitForSeconds(m_tipsIntervalTime);
		StartCoroutine (ShowTips());
	}

	void SetBlink(UISprite blink, float value) {
		// The marker is hidden at either end of the bar. Otherwise it is moved to the fill
		// position: a value of 0.25 with m_processLength 400 puts it at x = 100.
		if(value == 0 || value == 1) {
			blink.enabled = false;
			return ;
		}

		blink.transform.localPosition = new Vector3 (m_processLength * value, 0, 0);
	}

	void Update ()
	{
		if(m_status == UpdateStatus.updating || m_status == UpdateStatus.secondupdate)	// 有资源正在下载
		{
			if(null != m_updateInfoList[m_curLoadPos].www)
			{
                UpdateInfo updateInfo = m_updateInfoList[m_curLoadPos];

                m_labelDetail.text = "正在更新：" + updateInfo.name + "... " + updateInfo.www.progress.ToString("p1");
                m_processbarDetail.sliderValue = updateInfo.www.progress;

                // Bytes finished plus the current file's partial share, over the whole queued
                // size. Example: 300 done, a 200 file at 0.5 progress, 1000 queued gives (100 +
                // 300) / 1000 = 0.4.
                float totalValue = (updateInfo.www.progress * updateInfo.size + m_totalDownSize)/m_totalBeDownSize;
                m_labelTotal.text = "总进度：" + totalValue.ToString("p1");

				// m_curTimeout counts consecutive frames with no change in total progress. It is a
				// frame count, not seconds, and is compared with m_firstDownLoadTimeout on both
				// passes.
				if(m_processbarTotal.sliderValue != totalValue)	{
					m_processbarTotal.sliderValue = totalValue;
					m_curTimeout = 0;
				} else {
					m_curTimeout ++;
				}
	
				
				if(string.IsNullOrEmpty(updateInfo.www.error)) {	// 下载成功
					if(updateInfo.www.isDone) {
						// The write coroutine has no yield before finishing, so the file is fully
						// written during this call, before www is dropped.
						StartCoroutine (WriteStreamToFile (UpdateSystem.GetFileSystemPath (updateInfo.path), updateInfo.www.bytes));
						
						m_totalDownSize += updateInfo.size;
						updateInfo.www = null;

						//从对应的 download list中删除

						if (m_status == UpdateStatus.updating) {
							// The finished entry is always element 0 of the active list, because
							// UpdateNext always takes index 0.
							m_firstDownList.RemoveAt(0);

						} else if (m_status == UpdateStatus.secondupdate) {
							m_secondDownList.RemoveAt(0);
						}

						UpdateNext();
						
					} else if(m_curTimeout > m_firstDownLoadTimeout){					// 下载超时 稍后再下
						updateInfo.www = null;

						if(m_status != UpdateStatus.secondupdate) {
							m_firstDownList.RemoveAt(0);
							m_secondDownList.Add(m_curLoadPos);
							UpdateNext();
						} else m_status = UpdateStatus.end;						// 第二次下载超时 终止
					}
				} else {														// 下载出错 稍后再下
					if(m_status != UpdateStatus.secondupdate) {
						m_firstDownList.RemoveAt(0);
						m_secondDownList.Add(m_curLoadPos);
						UpdateNext();
					} else m_status = UpdateStatus.end;							// 第二次还出错 终止
				}
			}
		}
		else if(m_status == UpdateStatus.end)											// 更新完成
		{
			// Whatever is still in m_secondDownList counts as failed. With none left,
			// OnUpdateFinish switches the status to loading, so this branch runs only once.
			int failednumber = m_secondDownList.Count;
			if (failednumber == 0) {
				m_labelDetail.text = "更新完成";
				m_labelTotal.text = "更新完成，正在进入游戏！";
				m_processbarDetail.sliderValue = 1f;
				m_processbarTotal.sliderValue = 1f;
				
				OnUpdateFinish ();
			} else {
				m_labelDetail.text = "[ff2222]有" + m_secondDownList.Count + "个资源文件更新失败！";
				m_labelTotal.text = "[ff2222]更新未完成，请重新进入游戏后继续更新操作！";
			}
		}
		else if(m_status == UpdateStatus.notneedstart){
			m_labelDetail.text = "版本校验成功...";
			m_labelTotal.text = "没有资源需要更新，正在进入游戏！";
			m_processbarDetail.sliderValue = 1f;
			m_processbarTotal.sliderValue = 1f;
			
			OnUpdateFinish ();
		}
	}

	/// <param name="path">本地文件路径</param>
	/// <param name="stream">游戏下载下来的byte数据</param>
	IEnumerator WriteStreamToFile(string path, byte[] stream) 
	{
		// The path must contain a '/'. Missing parent directories are created, and any existing
		// file is overwritten.
		string dir = path.Substring (0, path.LastIndexOf ('/'));
		Directory.CreateDirectory(dir);
		FileStream fs = new FileStream(path, FileMode.Create);
		fs.Write (stream, 0, stream.Length);
		fs.Close();
		yield break;
	}

	/// <summary>
	/// Returns lowercase hex. Any failure, including a missing file, returns "file exception",
	/// which never equals a hex hash, so such files count as needing download.
	/// </summary>
	public static string GetMD5HashFromFile(string fileName)
	{
		try 
		{
			FileStream file = new FileStream (fileName, FileMode.Open);
			MD5 md5 = new MD5CryptoServiceProvider ();
			byte[] retVal = md5.ComputeHash (file);
			file.Close ();
			
			StringBuilder sb = new StringBuilder ();
			for (int i = 0; i < retVal.Length; i++)
				sb.Append (retVal [i].ToString ("x2"));
			return sb.ToString ();
			
		} 
		catch (Exception) 
		{
			return "file exception";
		}
	}
	
	

	/// <summary>
	/// 游戏本体内部文件覆盖本地更新包中同路径文件
	/// </summary>
	/// <returns><c>true</c>, if local file was written, <c>false</c> otherwise.</returns>
	/// <param name="path">Path.</param>
	/// <param name="data">Data.</param>
	public static bool WriteLocalFile(string path, byte[] data) {
		string filePath = UpdateSystem.GetFileSystemPath (path);
		string dir = filePath.Substring (0, filePath.LastIndexOf ('/'));
		Directory.CreateDirectory(dir);
		FileStream fs = new FileStream(filePath, FileMode.Create);
		fs.Write (data, 0, data.Length);
		fs.Close();
		return true;
	}

	/// <summary>
	/// 用md5.txt文件里的值与本地的update.txt的值比较，
	/// 不一样则获取服务器上的update.txt文件覆盖
	/// </summary>
	/// <returns></returns>
	private IEnumerator VarifyConfigFile() {
		// md5.txt holds the expected hash of update.txt. It is compared with the local copy so the
		// config is only fetched when it changed.
		WWW www = new WWW(SdkInit.g_updateServer + m_md5ValuePath);
		yield return www;

		if(!string.IsNullOrEmpty(www.error)) yield break;
		string wwwMd5 = System.Text.Encoding.Default.GetString(www.bytes);

		if(!checkLocalMd5Match(wwwMd5)) {
			m_labelDetail.text = "正在准备配置文件...";
			www = new WWW(UpdateSystem.GetRemotePath(m_configFile));
			yield return www;
			// A failed config download leaves the old local update.txt in place.
			if(string.IsNullOrEmpty(www.error))
				WriteLocalFile(m_configFile, www.bytes);
		}
	}

	public static bool checkLocalMd5Match(string newmd5) {
		string path = UpdateSystem.GetFileSystemPath (m_configFile);
		string oldmd5 = GetMD5HashFromFile(path);
		// Both sides are upper-cased so case differences between the server text and the local hex
		// do not force a download.
		oldmd5 = oldmd5.ToUpper ();
		string newmd5up = newmd5.ToUpper ();
		Debug.Log ("new: " + newmd5up + ", old: " + oldmd5);
		if(oldmd5 == newmd5up) {
			return true;
		}
		return false;
	}

	private void ParseConfigFile()
	{
		m_updateInfoList.Clear ();
		FileStream fs = new FileStream(UpdateSystem.GetFileSystemPath(m_configFile), FileMode.Open);
		StreamReader reader = new StreamReader(fs);
		string line = string.Empty;
		UpdateInfo curInfo = null;
		// Expects "key: value" lines, where name starts a new entry and path, md5 and size fill in
		// the latest one. Keys before the first name, and lines with more or fewer than one ':',
		// are ignored.
		while(null != (line = reader.ReadLine())) 
		{
			line = line.Trim();
			if(line == string.Empty) continue;

			string[] strs = line.Split(new char[]{':'});
			if(strs.Length == 2)
			{
				string key = strs[0].Trim();
				string value = strs[1].Trim();
				switch(key) 
				{
				case "name":
					curInfo = new UpdateInfo();
					curInfo.name = value;
					m_updateInfoList.Add(curInfo);
					break ;
				case "path":
					if(null != curInfo) {
						curInfo.path = value;
					}

					break ;
				case "md5":
					if(null != curInfo) {
						curInfo.md5 = value;
					}
					
					break ;
				case "size":
					if(null != curInfo) {
						// Convert.ToInt32 throws on a non-numeric size, which aborts the parse.
						curInfo.size = Convert.ToInt32(value);
						m_totalSize += curInfo.size;
					}
					break ;
				default:
					break ;
				}
			}
		}
		reader.Close();
		fs.Close();
	}

	private int GetTotalUpdateFileSize() {
		int totalbeDownSize = 0;
		
		// Indexes are queued in config order, so downloads follow the order of update.txt.
		for(int i=0; i<m_updateInfoList.Count; i++) {
			UpdateInfo info = m_updateInfoList[i];
			string md5 = GetMD5HashFromFile(UpdateSystem.GetFileSystemPath(info.path));
			
			if(md5.ToUpper() != info.md5.ToUpper())
			{
				totalbeDownSize += info.size;
				
				m_firstDownList.Add(i);
			}
		}
		return totalbeDownSize;
	}

	private void UpdateNext()
	{
		// The second list is used only after the first is empty, and once in secondupdate the
		// first list is never read again. Each call replaces info.www, and Update picks it up on
		// the next frame.
		if (m_status != UpdateStatus.secondupdate && m_firstDownList.Count > 0) {
			m_curLoadPos = m_firstDownList[0];

			UpdateInfo info = m_updateInfoList[m_curLoadPos];

			string realPath = UpdateSystem.GetRemotePath(info.path);

			info.www = new WWW(realPath);
			
			m_status = UpdateStatus.updating;
		} else if (m_secondDownList.Count > 0) {
			m_curLoadPos = m_secondDownList[0];
			
			UpdateInfo info = m_updateInfoList[m_curLoadPos];
			info.www = new WWW(UpdateSystem.GetRemotePath(info.path));
			
			m_status = UpdateStatus.secondupdate;
		} else {
			m_status = UpdateStatus.end;
		}
	}

	private void OnUpdateFinish()
	{
		m_status = UpdateStatus.loading;
		StartCoroutine (LoadIntoGame());
	}

	private IEnumerator LoadIntoGame() {
        yield return new WaitForSeconds(1f);

		// A pending notice clears its flag and stops here without loading the Game scene.
		if (NoticeManager.notice_on) {
			NoticeManager.notice_on = false;
			//公告打开
			yield break;
		} else {
		    AsyncOperation syn = Application.LoadLevelAsync("Game");
		    yield return syn;
		}
	}

	void LateUpdate()
	{
		//点击退出
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			// The method names are passed as strings, so renaming OnCancelResponse breaks the
			// dialog's callback.
			UIManager.ConfirmMessageBox(transform,"确定要退出游戏吗？","OnCancelResponse", "OnYes");
		}
	}

	public void OnCancelResponse()
	{
		_System.Exit ();
	}

	private void CheckSumFile()
	{

	}

	public void BeginUpdate () {
		UpdateNext ();
	}


}
