/*
 * On Start, decides whether the icon's jump target is open. If it is not, the icon's collider is
 * disabled, its background switches to a "_U" sprite, and a warning label from the "warnText"
 * prefab shows warnTextString. Legion-related types need the player to have joined a legion.
 * FB_YXSL needs level 20 and JumpManager's check. All other types use JumpManager.CheckIfOpen
 * alone.
 */
using UnityEngine;

public class JumpIcon : MonoBehaviour
{
    /// <summary>
    /// 索引和跳转UI的所有索引保持一致 索引定义在 JumpManager 里面
    /// </summary>
    public jump_type iconType=jump_type.FB;
    public string warnTextString = "需要主线开启";




    // Use this for initialization
    void Start()
    {
        bool _isOpen = false;
        switch (iconType)
        {
            case jump_type.JT:
            case jump_type.JT_JS:
            case jump_type.JT_YQ:
            case jump_type.ATW_LBOSS:
                _isOpen = GameDate.isJoinLegion;
                break;
            case jump_type.FB_YXSL:
                _isOpen = _System.gamedate.GetMainDate().level >= 20;
                if (_isOpen)
                {
                    //开启的情况下加上之前的判断
                    _isOpen = JumpManager.CheckIfOpen(iconType);
                }
                break;
            default:
                _isOpen = JumpManager.CheckIfOpen(iconType);
                break;
        }
        if (!_isOpen)
        {
            //未开启 不可点击
            BoxCollider _box = transform.GetComponent<BoxCollider>();
            _box.enabled = false;

            //修改icon
            UISprite _icon = transform.FindChild("Background").GetComponent<UISprite>();
            // Example: "icon_fb" becomes "icon_fb_U", so a sprite with that name must exist in the
            // atlas.
            _icon.spriteName += "_U";

            //提示文字
            GameObject _t = Resources.Load("UI/freshman_book/warnText") as GameObject;
            GameObject _name = null;
            _name = Instantiate(_t) as GameObject;
            _name.transform.parent = this.transform;
            _name.transform.localScale = _t.transform.localScale;
            // Copies the prefab's local scale and position after parenting, so the label sits
            // where the prefab places it relative to the icon.
            _name.transform.localPosition = _t.transform.localPosition;

            UILabel _warnText = _name.transform.GetComponent<UILabel>();
            _warnText.text = warnTextString;
            
        }
        
    }

}
