/*
 * Awake stores the component as Instance and caches the UIManager on the same object. Static
 * callers can then reach it, and the getter can look it up again from Instance if the cache is
 * empty.
 */
using UnityEngine;

//挂在 UI 根物体上：全局取 UIManager
public class UISystemManager : MonoBehaviour
{
    public static UISystemManager Instance;

    private static UIManager s_uiManager;
    public static UIManager uiManager
    {
        get
        {
            if (s_uiManager == null && Instance != null)
            {
                s_uiManager = Instance.GetComponent<UIManager>();
            }
            return s_uiManager;
        }
    }

    void Awake()
    {
        Instance = this;
        s_uiManager = GetComponent<UIManager>();
    }
}
