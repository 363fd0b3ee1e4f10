/*
 * Declares an empty MonoBehaviour component that defines no fields or Unity callbacks.
 */
using UnityEngine;

public class testCama : MonoBehaviour 
{
}
