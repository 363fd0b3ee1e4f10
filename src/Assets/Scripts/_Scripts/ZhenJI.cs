/*
 * Writes levy data into the slots in N, renaming each slot to its id, which zhengjiClick later
 * parses. If there are more requests than slots, nothing is written.
 */
using UnityEngine;

public class ZhenJI : MonoBehaviour {
	[SerializeField] private Transform[] N;
	//设置征集
	public void SetZhengJiInfo(Duplicate.CLevyRequest[] _lrInfo) {
		if (_lrInfo.Length <= N.Length) {
			for (int i = 0; i < _lrInfo.Length; ++i) {
				N[i].name = _lrInfo[i].id.ToString();
				N[i].FindChild("Num").GetComponent<UILabel>().text = _lrInfo[i].ration.ToString();
				N[i].FindChild("Time").GetComponent<UILabel>().text = _lrInfo[i].waittime.ToString();
			}
		}
	}
}
