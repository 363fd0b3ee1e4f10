using UnityEngine;
using System.Collections.Generic;

/*
 * 活动界面（UI 根下的 "Activity_UI"，uiManager.activity）
 *   保存活动列表：EveryDay_Activity / Special_Activity 收到列表时写入，按行号排列，再用它显示各行
 */
public class Activity_Manager : MonoBehaviour {

    public Dictionary<int, CActivity> everyday_list = new Dictionary<int, CActivity>();
}
