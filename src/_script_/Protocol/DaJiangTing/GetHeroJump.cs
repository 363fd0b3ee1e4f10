/*
 * Button that switches the hero hall to another tab through TabManager_h and then destroys its
 * parent popup; clicks are ignored during strong guidance.
 */
using UnityEngine;

public class GetHeroJump : MonoBehaviour {
    public enum jumpType
    {
        jump_lh,
        jump_py,
    }
    public jumpType jumpTo;
	
    void OnClick()
    {
        if (StrongGuidanceManager.isStrongGuide)
            return;
        switch (jumpTo)
        {
            case jumpType.jump_lh:
                UISystemManager.uiManager.djtUI.GetComponent<TabManager_h>().ClickItem(1);
                break;
            case jumpType.jump_py:
                UISystemManager.uiManager.djtUI.GetComponent<TabManager_h>().ClickItem(3);
                break;
		}
        Destroy(transform.parent.gameObject);
    }
    /// <summary>
    /// During weak guidance the button is disabled before eWeak_3 for jump_lh and before eWeak_5
    /// for jump_py, the same thresholds DJTManeger.SetDJT uses for Tab_Equipment1 and
    /// Tab_Equipment3.
    /// </summary>
    void Awake()
    {
        if (!WeakGuide.isWeakGuide)
            return;
        if (WeakGuide.weakType < eWeakGuideType.eWeak_3 && jumpTo == jumpType.jump_lh)
            UISystemManager.uiManager.set_enable(transform, false, true);
        if (WeakGuide.weakType < eWeakGuideType.eWeak_5 && jumpTo == jumpType.jump_py)
            UISystemManager.uiManager.set_enable(transform, false, true);
    }
}
