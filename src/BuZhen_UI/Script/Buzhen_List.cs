/*
 * General_List for the formation screen, plus a call that refreshes the sibling show_num order
 * numbers.
 */
using UnityEngine;

/*
 * 布阵的武将列表（BuZhen_UI 下的 "buzhen_generalList"）：就是 General_List（List_Logo.cs），
 * 多一个按“显示”勾选刷新出手顺序数字
 */
public class Buzhen_List : General_List {

    public void Set_num_show()
    {
        transform.parent.FindChild("show_num").GetComponent<BuZhen_num_show>().Refresh();
    }
}
