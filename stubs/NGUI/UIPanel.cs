// Stand-in for NGUI's UIPanel: keeps the clip rectangle (centre x, y and size z, w). No drawing.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange = Vector4.zero;
}
