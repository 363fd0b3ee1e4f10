/*
 * Moves number icons onto the slots given by BuZhenManager.get_speed and hides the rest. Refresh
 * reapplies the last list after show_lock changes.
 */
using UnityEngine;

/*
 * 布阵的出手顺序数字（BuZhen_UI 下的 "show_num"）：第 i 个子物体是数字 i+1，放到出手第 i+1 的阵位上
 *   show_lock：勾上“显示”（GDClick show）时才显示
 */
public class BuZhen_num_show : MonoBehaviour {

    public bool show_lock = false;
    int[] list = new int[0];

    //list：按出手顺序的阵位号
    public void Set_icon_pos(int[] _list)
    {
        // The list is kept so Refresh can redo the layout.
        list = _list;
        BuZhenManager bzm = transform.parent.GetComponent<BuZhenManager>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform icon = transform.GetChild(i);
            // With 3 heroes deployed and 5 icons, icons 0–2 sit on the slots in list[0..2] and
            // icons 3–4 are hidden. All icons are hidden while show_lock is false.
            bool show = show_lock && i < list.Length;
            if (show)
            {
                // World position is used, so the icon lands on the slot whatever their parents
                // are.
                icon.position = bzm.GetPos(list[i]).position;
            }
            icon.gameObject.SetActiveRecursively(show);
        }
    }

    public void Refresh()
    {
        Set_icon_pos(list);
    }
}
