/*
 * Plays a one-shot frame animation where the player clicked. SetShowScenceEffect moves the sprite
 * under the mouse and restarts the coroutine, and PlayEffect steps through the frames and then
 * hides the sprite.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 点击场景建筑时在点中处播放的点击特效（UIManager.ClickScenceEff 上的序列帧精灵）
/// </summary>
public class ClickScenceEffect : MonoBehaviour
{
    //序列帧名 effName + 0..frameCount-1
    [SerializeField]
    string effName;
    [SerializeField]
    int frameCount;
    [SerializeField]
    float frameTime = 0.05f;

    UISprite sprite;
    int curFrame;

    void Awake()
    {
        sprite = GetComponent<UISprite>();
        sprite.enabled = false;
    }

    public void SetShowScenceEffect()
    {
        //UI 按像素摆放，屏幕中心为原点
        Vector3 pos = transform.localPosition;
        // For example, on a 960x640 screen a click at (480, 320) maps to (0, 0).
        pos.x = Input.mousePosition.x - Screen.width * 0.5f;
        pos.y = Input.mousePosition.y - Screen.height * 0.5f;
        transform.localPosition = pos;

        // A new click restarts from frame 0 instead of running two animations at once.
        StopCoroutine("PlayEffect");
        curFrame = 0;
        sprite.enabled = true;
        StartCoroutine("PlayEffect");
    }

    IEnumerator PlayEffect()
    {
        while (curFrame < frameCount)
        {
            sprite.spriteName = effName + curFrame;
            curFrame++;
            yield return new WaitForSeconds(frameTime);
        }
        // With frameCount 0, the sprite is hidden right away.
        sprite.enabled = false;
    }
}
