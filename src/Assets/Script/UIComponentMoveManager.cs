using UnityEngine;

//挂在 UI 根物体上：界面的设计分辨率和 UI 相机
public class UIComponentMoveManager : MonoBehaviour
{
    public int w = 960;
    public int h = 640;
    public Camera _camera;
}
