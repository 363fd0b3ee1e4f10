/*
 * Keeps an NGUI sprite under the mouse pointer. The SetAtlas overload with arguments records the
 * start transform, loads and shows the sprite and places it. From then on, Update moves the sprite
 * to the pointer every frame while an atlas is set. The parameterless SetAtlas only hides the
 * sprite.
 */
using UnityEngine;

public class DragTextrue : MonoBehaviour {

    private UISprite mSprite;
    private Transform mTrans;
    private Transform StartTran;
    private void SetStartTran(Transform tran)
    {
        StartTran = tran;
    }
    public Transform GetStartTran()
    {
        return StartTran;
    }
	void Awake ()
    {
        mSprite = transform.GetComponent<UISprite>();
        mTrans = transform;
	}
    public void SetAtlas(Transform _tran,UIAtlas _atlas, string name)
    {
        SetStartTran(_tran);
        mSprite.atlas = _atlas;
        mSprite.sprite = _atlas.GetSprite(name);
        mSprite.enabled = true;
        mTrans.localPosition = _tran.position;
        this.enabled = true;
    }

    public void SetAtlas()
    {
        mSprite.enabled = false;
    }
	// Update is called once per frame
	void Update () {
        //追踪模式
        if (mSprite.atlas != null)
        {
            //追踪鼠标移动
            Vector3 mouse = Input.mousePosition;
            int screenW = UISystemManager.Instance.GetComponent<UIComponentMoveManager>().w;
            int screenH = UISystemManager.Instance.GetComponent<UIComponentMoveManager>().h;
            // Moves the origin from the screen's lower-left corner to its centre, then scales
            // pixels to the manager's w by h space. For example, with Screen.width 1920, w 960 and
            // mouse.x 1440: 1440 − 960 = 480, then 480 × 0.5 = 240.
            mouse.x -= Screen.width / 2f;
            mouse.x *= screenW / (float)Screen.width;
            mouse.y -= Screen.height / 2f;
            mouse.y *= screenH / (float)Screen.height;
            mouse.z = -525;                                                    
            mTrans.localPosition = mouse;
        }
    }
}
