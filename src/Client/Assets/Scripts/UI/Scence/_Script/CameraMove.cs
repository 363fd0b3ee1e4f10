/*
 * Drives the scene camera. A one-finger drag pans the pivot `_tar` and the camera rig `targer`
 * together across the ground plane. When the sensor option is on, tilting the device orbits
 * `targer` and `facePoint` around that pivot, and `StartMove` starts a timed orbit of
 * `DragMoveSpeed` degrees. The field `pos` tracks `_tar.position` and `worldPos` tracks
 * `targer.position`, and every rotation path copies `targer.position` back into `worldPos` so the
 * next pan starts from where the camera really is. `Start` saves the starting transforms into
 * `_System.scence`, and `StartCameraInit` restores from them.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 场景摄像机移动代码
/// </summary>
public class CameraMove : MonoBehaviour
{
    /// <summary>
    /// Reference resolution that touch deltas are scaled to, so a swipe across the same share of
    /// the screen pans the same distance on any device.
    /// </summary>
    const float design_width = 850f;
    const float design_height = 480f;
    /// <summary>
    /// The camera rig that is moved and turned, and whose yaw picks the pan mapping; its rotation
    /// is copied onto this object after each turn.
    /// </summary>
    public Transform targer;
    [SerializeField]
    Transform _tar;
    public Transform facePoint;
    [SerializeField]
    Vector3 StartPos;
    Transform onself;
    bool isDragMove = false;
    [SerializeField]
    Vector3 pos = Vector3.zero;
    /// <summary>
    /// Copy of the initial pivot position, kept so `StartCameraInit` can put the pivot back.
    /// </summary>
    Vector3 _pos = new Vector3();
    public static bool isOpenSensor;
    [SerializeField]
    int accelerationSpeed;
    [SerializeField]
    int DragMoveSpeed;
    /// <summary>
    /// Degrees turned so far in the current `StartMove` orbit.
    /// </summary>
    float CreateSpeed;
    float max;
    //移动X轴的速度
    public float move = 2;
    public float diction = 100;
    Vector3 CenterPos = new Vector3(1, 10, 14);
    /// <summary>
    /// Pan limits for `pos`. X and z move freely inside them; outside, only a step back toward zero
    /// is allowed. When facing forward, z uses `right`..`left`; in the other facings z, and x when
    /// sideways, use `up`..`down`.
    /// </summary>
    private float left = 2;
    private float right = -5.5f;
    private float up = -3;
    private float down = 2.5f;
    //摄像机的世界坐标
    Vector3 worldPos = Vector3.up;

    /// <summary>
    /// 添加标记来界定用户是否是用手指在滑动还是手指在点击
    /// </summary>
    public static bool isMove = false;

    /// <summary>
    /// `StartPos` and `pos` are applied before `InitStartRoat` aims the rig, and the state saved
    /// afterwards is what `StartCameraInit` returns to.
    /// </summary>
    void Start()
    {
        onself = transform;

        targer.localPosition = StartPos;

        _tar.position = pos;

        worldPos = StartPos;

        _pos = pos;

        //获取是否开启摇晃功能   
        int tempInt = PlayerPrefs.GetInt(SdkInit.g_userName + "isOpenSensor");
        // `GetInt` returns 0 for a missing key, so the sensor is off by default. Any value other
        // than 0 or 1 leaves the static flag as it was.
        if (tempInt == 0)
        {
            isOpenSensor = false;
        }
        else if (tempInt == 1)
        {
            isOpenSensor = true;
        }

        // Runs once per frame for the life of the object, because each run starts the next.
        StartCoroutine(DragMoveUpdate());

        InitStartRoat();

        _System.scence.ScenceStartPos = targer.localPosition;
        _System.scence.ScenceStartFarPos = facePoint.localPosition;
        _System.scence.ScenceStartRot = targer.localRotation;
    }

    /// <summary>
    /// 滑动移动镜头处理
    /// </summary>
    /// <returns></returns>
    IEnumerator DragMoveUpdate()
    {
        // Waiting for the end of the frame lets this frame's UI input flags be set before they are
        // read.
        yield return new WaitForEndOfFrame();
        if (UIManager.isClickScreen)
        {
            if (!StrongGuidanceManager.isStrongGuide)
            {
                // Tilt and the `StartMove` orbit run before the pan, so the pan adds to the
                // `worldPos` they just refreshed.
                DragMove();

                /// 用户使用手指触摸屏幕一个手指 并且不是处于点击状态
                if (Input.touchCount == 1 && !ScenceManager.isClickUi)
                {
                    isMove = false;
                    /// 用户手指处于移动状态 堆此项判断为否 表示使用手指移动镜头
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {

                        // Example: on a 1700 px wide screen `dragMoveFix_x` is 0.5, so a 20 px
                        // delta gives `distance_x` = 10; with `move` = 2 and a 0.02 s frame,
                        // `pos.x` changes by -0.4.
                        float dragMoveFix_x = design_width / (float)Screen.width;
                        float dragMoveFix_y = design_height / (float)Screen.height;

                        Debug.Log(isMove);

                        isMove = true;

                        /// 取值单位都是以厘米为基础进行赋值操作
                        float distance_x = Input.GetTouch(0).deltaPosition.x * dragMoveFix_x;
                        float distance_y = Input.GetTouch(0).deltaPosition.y * dragMoveFix_y;

                        // Each yaw range maps screen axes to world axes so a drag moves the view
                        // the same way on screen. At exactly 45, 135, 225 or 330 degrees no branch
                        // matches and the frame pans nothing.
                        if (targer.eulerAngles.y > 330.0f || targer.eulerAngles.y < 45.0f)
                        {
                            // Example: with `pos.x` = 3 (past `left` = 2), a swipe with
                            // `distance_x` > 0 moves x by a negative step toward zero, but a swipe
                            // the other way is ignored.
                            if (pos.x < left && pos.x > right)
                            {
                                pos.x = pos.x + (-distance_x * move * Time.deltaTime);
                                worldPos.x = worldPos.x + (-distance_x * move * Time.deltaTime);
                            }
                            else if ((pos.x > 0 && distance_x > 0) || (pos.x < 0 && distance_x < 0))
                            {
                                pos.x = pos.x + (-distance_x * move * Time.deltaTime);
                                worldPos.x = worldPos.x + (-distance_x * move * Time.deltaTime);
                            }

                            if (pos.z > right && pos.z < left)
                            {
                                pos.z = pos.z + (-distance_y * move * Time.deltaTime);
                                worldPos.z = worldPos.z + (-distance_y * move * Time.deltaTime);
                            }
                            else if ((pos.z > 0 && distance_y > 0) || (pos.z < 0 && distance_y < 0))
                            {
                                pos.z = pos.z + (-distance_y * move * Time.deltaTime);
                                worldPos.z = worldPos.z + (-distance_y * move * Time.deltaTime);
                            }

                        }
                        else if (targer.eulerAngles.y > 135.0f && targer.eulerAngles.y < 225.0f)
                        {
                            // Facing the other way, both signs are flipped relative to the forward
                            // case.
                            if (pos.x < left && pos.x > right)
                            {
                                pos.x = pos.x + (distance_x * move * Time.deltaTime);
                                worldPos.x = worldPos.x + (distance_x * move * Time.deltaTime);
                            }
                            else if ((pos.x > 0 && distance_x < 0) || (pos.x < 0 && distance_x > 0))
                            {
                                pos.x = pos.x + (distance_x * move * Time.deltaTime);
                                worldPos.x = worldPos.x + (distance_x * move * Time.deltaTime);
                            }

                            if (pos.z > up && pos.z < down)
                            {
                                pos.z = pos.z + (distance_y * move * Time.deltaTime);
                                worldPos.z = worldPos.z + (distance_y * move * Time.deltaTime);
                            }
                            else if ((pos.z > 0 && distance_y < 0) || (pos.z < 0 && distance_y > 0))
                            {
                                pos.z = pos.z + (distance_y * move * Time.deltaTime);
                                worldPos.z = worldPos.z + (distance_y * move * Time.deltaTime);
                            }
                        }
                        else if (targer.eulerAngles.y > 225.0f && targer.eulerAngles.y < 330.0f)
                        {
                            // Sideways facing: vertical swipe drives world x and horizontal swipe
                            // drives world z.
                            if (pos.x < down && pos.x > up)
                            {
                                pos.x = pos.x + (distance_y * move * Time.deltaTime);
                                worldPos.x = worldPos.x + (distance_y * move * Time.deltaTime);
                            }
                            else if ((pos.x > 0 && distance_y < 0) || (pos.x < 0 && distance_y > 0))
                            {
                                pos.x = pos.x + (distance_y * move * Time.deltaTime);
                                worldPos.x = worldPos.x + (distance_y * move * Time.deltaTime);
                            }

                            if (pos.z > up && pos.z < down)
                            {
                                pos.z = pos.z + (-distance_x * move * Time.deltaTime);
                                worldPos.z = worldPos.z + (-distance_x * move * Time.deltaTime);
                            }
                            else if ((pos.z > 0 && distance_x > 0) || (pos.z < 0 && distance_x < 0))
                            {
                                pos.z = pos.z + (-distance_x * move * Time.deltaTime);
                                worldPos.z = worldPos.z + (-distance_x * move * Time.deltaTime);
                            }
                        }
                        else if (targer.eulerAngles.y > 45.0f && targer.eulerAngles.y < 135.0f)
                        {
                            if (pos.x < down && pos.x > up)
                            {
                                pos.x = pos.x + (-distance_y * move * Time.deltaTime);
                                worldPos.x = worldPos.x + (-distance_y * move * Time.deltaTime);
                            }
                            else if ((pos.x > 0 && distance_y > 0) || (pos.x < 0 && distance_y < 0))
                            {
                                pos.x = pos.x + (-distance_y * move * Time.deltaTime);
                                worldPos.x = worldPos.x + (-distance_y * move * Time.deltaTime);
                            }

                            if (pos.z > up && pos.z < down)
                            {
                                pos.z = pos.z + (distance_x * move * Time.deltaTime);
                                worldPos.z = worldPos.z + (distance_x * move * Time.deltaTime);
                            }
                            else if ((pos.z > 0 && distance_x < 0) || (pos.z < 0 && distance_x > 0))
                            {
                                pos.z = pos.z + (distance_x * move * Time.deltaTime);
                                worldPos.z = worldPos.z + (distance_x * move * Time.deltaTime);
                            }
                        }

                        // `pos` and `worldPos` got the same step on each axis, so the pivot and
                        // rig keep their offset.
                        _tar.position = pos;

                        targer.position = worldPos;
                    }
                }
            }
        }
        // Starts the next frame's run, as the method does not loop.
        StartCoroutine(DragMoveUpdate());
    }

    /// <summary>
    /// The tilt only counts past a dead zone of 0.1 on either side, so small hand movement does not
    /// turn the camera.
    /// </summary>
    void DragMove()
    {
        if (isOpenSensor)
        {
            if (Input.acceleration.y > 0.1f)
            {
                InitDragMove(Input.acceleration.y);
            }
            else if (Input.acceleration.y < -0.1f)
            {
                InitDragMove(Input.acceleration.y);
            }
        }
        if (isDragMove)
            SetDragMove();
    }

    /// <summary>
    /// Called every frame while tilted, so the turn speed depends on frame rate. Example:
    /// `accelerationSpeed` 20 and tilt 0.5 give 10, clamped to 8 degrees.
    /// </summary>
    void InitDragMove(float acc)
    {
        max = accelerationSpeed * acc;
        if (max > 0)
        {
            max = accelerationSpeed * acc > 8f ? 8f : accelerationSpeed * acc;
        }
        else
        {
            max = accelerationSpeed * acc < -8f ? -8f : accelerationSpeed * acc;
        }

        // After the orbit, `worldPos` is synced before the pan reads it, then both the rig and
        // `facePoint` are aimed back at the pivot.
        targer.RotateAround(_tar.position, Vector3.up, max);
        worldPos = targer.position;
        targer.LookAt(_tar, Vector3.up);
        transform.rotation = targer.rotation;
        facePoint.RotateAround(_tar.position, Vector3.up, max);
        facePoint.LookAt(_tar, Vector3.up);
    }

    /// <summary>
    /// Resets the progress counter so each call gives one full `DragMoveSpeed` orbit, even when
    /// called mid-orbit.
    /// </summary>
    public void StartMove()
    {
        Debug.Log("rotate");
        CreateSpeed = 0;
        isDragMove = true;
    }

    /// <summary>
    /// Turns by `DragMoveSpeed * deltaTime` each frame around `Vector3.down`, opposite in sense to
    /// a positive tilt turn.
    /// </summary>
    void SetDragMove()
    {
        float set = DragMoveSpeed * Time.deltaTime;
        CreateSpeed += set;
        if (CreateSpeed >= DragMoveSpeed)
        {
            Debug.Log("1: " + CreateSpeed + ", 2: " + DragMoveSpeed + ", 3: " + set);
            isDragMove = false;
            // Trims the last step so the total is exactly `DragMoveSpeed`. Example: 90 total, 85.5
            // done, step 9 gives 94.5, so the last step is 90 − 85.5 = 4.5.
            set = DragMoveSpeed - (CreateSpeed - set);
            CreateSpeed = 0;
        }
        targer.RotateAround(_tar.position, Vector3.down, set);
        targer.LookAt(_tar, Vector3.up);
        facePoint.RotateAround(_tar.position, Vector3.down, set);
        facePoint.LookAt(_tar, Vector3.up);
        worldPos = targer.position;
        transform.rotation = targer.rotation;
    }

    /// <summary>
    /// Rotating by 0 leaves positions as they are; only the aim at the pivot, the copied rotation
    /// and `worldPos` are refreshed.
    /// </summary>
    void InitStartRoat()
    {
        targer.RotateAround(_tar.position, Vector3.up, 0);
        worldPos = targer.position;
        targer.LookAt(_tar, Vector3.up);
        transform.rotation = targer.rotation;
        facePoint.RotateAround(_tar.position, Vector3.up, 0);
        facePoint.LookAt(_tar, Vector3.up);
    }

    public void StartCameraInit()
    {
        // Puts the pivot back at its start before the saved rig transforms are applied, so
        // `InitStartRoat` aims at the original point.
        _tar.position = _pos;

        targer.localPosition = _System.scence.ScenceStartPos;

        facePoint.localPosition = _System.scence.ScenceStartFarPos;

        targer.localRotation = _System.scence.ScenceStartRot;

        InitStartRoat();
    }
}
