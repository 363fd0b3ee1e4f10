/*
 * Drag-and-drop handle for a formation head. Pressing starts a drag, dragging shows this head's
 * sprite on the shared DragTextrue, and dropping on another head hands both heads to
 * BuZhenManager.DropRole.
 */
using UnityEngine;

/*
 * 布阵里的一个头像（武将列表里或阵位上，List_Logo / BuZhenManager 挂上）
 *   按住拖动时拖动图（DragTextrue）跟着走，放到别的头像上交给 BuZhenManager.DropRole
 */
public class BuZhenClick : MonoBehaviour {

    public DragTextrue drag;
    public string Tex;              //头像图片的子物体名
    public int RoleId = -1;         //武将 id，-1 空
    BuZhenManager.ListType listType;
    /// <summary>
    /// Static, so one press flag is shared by every head and only one drag runs at a time.
    /// </summary>
    static bool mIsDragging;

    public void SetListType(BuZhenManager.ListType _type)
    {
        listType = _type;
    }

    void OnPress(bool isPressed)
    {
        mIsDragging = isPressed;
        if (!isPressed)
        {
            drag.SetAtlas();
        }
    }

    void OnDrag()
    {
        // Empty heads (RoleId -1) never start a drag.
        if (!mIsDragging || RoleId == -1)
        {
            return;
        }
        UISprite sp = transform.FindChild(Tex).GetComponent<UISprite>();
        drag.SetAtlas(transform, sp.atlas, sp.spriteName);
    }

    void OnDrop()
    {
        Transform start = drag.GetStartTran();
        // Nothing happens when there is no drag source or when a head is dropped back on itself.
        if (start == null || start == transform)
        {
            return;
        }
        BuZhenManager bzm = UISystemManager.uiManager.gdUI.get_buzhen();
        bzm.DropRole(start.GetComponent<BuZhenClick>(), this);
    }
}
