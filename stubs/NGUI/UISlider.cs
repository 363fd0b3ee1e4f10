// Stand-in for NGUI's UISlider and UIScrollBar: keep their 0..1 values. No drawing.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	[SerializeField] float mValue = 1f;

	/// <summary>
	/// Setting this notifies no one here, unlike NGUI's UISlider, which sends OnSliderChange.
	/// </summary>
	public float sliderValue { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UIScrollBar : MonoBehaviour
{
	[SerializeField] float mValue = 0f;

	public float scrollValue { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}
