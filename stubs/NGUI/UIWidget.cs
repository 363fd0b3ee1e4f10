// Stand-in for NGUI's UIWidget: the base of every drawn widget; keeps colour, alpha, depth and pivot. No drawing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	/// <summary>
	/// Only three of NGUI's nine pivots, so Center is 2 here rather than 4.
	/// </summary>
	public enum Pivot
	{
		TopLeft,
		TopRight,
		Center,
	}

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int depth = 0;

	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	// Sets the scale to the natural size of what the widget shows, when that size is known.
	public virtual void MakePixelPerfect() { }
}
