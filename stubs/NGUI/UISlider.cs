// Stand-in for NGUI's UISlider and UIScrollBar: keep their 0..1 values; the slider's foreground
// is scaled to the value along x.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public Transform foreground;

	[SerializeField] float mValue = 1f;
	[SerializeField] Vector3 mFullScale = Vector3.zero;

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			mValue = Mathf.Clamp01(value);
			if (foreground != null)
			{
				if (mFullScale == Vector3.zero) mFullScale = foreground.localScale;
				foreground.localScale = new Vector3(mFullScale.x * mValue, mFullScale.y, mFullScale.z);
			}
		}
	}
}

public class UIScrollBar : MonoBehaviour
{
	[SerializeField] float mValue = 0f;

	public float scrollValue { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}
