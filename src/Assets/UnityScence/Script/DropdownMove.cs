/*
 * Spins the model about its local Y axis at speed degrees per second while the shared isOpenPlay
 * flag is true. isRotation stops a second loop from starting.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 掉落道具模型原地旋转，DropDownItemAttribute.isOpenPlay 为false时停下
/// </summary>
public class DropdownMove : MonoBehaviour
{
    //每秒旋转角度
    [SerializeField]
    float speed = 90f;

    bool isRotation;

    public void StartRotation()
    {
        if (isRotation)
            return;
        isRotation = true;
        StartCoroutine(RotationRoutine());
    }

    IEnumerator RotationRoutine()
    {
        while (DropDownItemAttribute.isOpenPlay)
        {
            transform.Rotate(0, speed * Time.deltaTime, 0);
            yield return null;
        }
        isRotation = false;
    }
}
