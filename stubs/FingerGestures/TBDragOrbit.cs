// Stand-in for FingerGestures' TBDragOrbit (camera orbit by dragging): the game only turns it on and off.
using UnityEngine;

public class TBDragOrbit : MonoBehaviour
{
}
