// Stand-in for NGUI's UIDraggablePanel and UIDragPanelContents: a drag on the contents moves the
// panel along the allowed axes and shifts its clip range the other way, so the window stays put.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	// Axes the panel may move along (1 = free).
	public Vector3 scale = new Vector3(1f, 0f, 0f);
	public float scrollWheelFactor = 0f;

	UIPanel mPanel;
	bool mPressed;


	public void Press(bool pressed)
	{
		if (enabled && gameObject.activeInHierarchy) mPressed = pressed;
	}

	public void Drag(Vector2 delta)
	{
		if (enabled && gameObject.activeInHierarchy && mPressed)
			MoveRelative(new Vector3(delta.x * scale.x, delta.y * scale.y, 0f));
	}

	public void Scroll(float delta)
	{
		if (enabled && gameObject.activeInHierarchy && scrollWheelFactor != 0f)
			MoveRelative(scale * (delta * scrollWheelFactor));
	}

	public void MoveRelative(Vector3 offset)
	{
		transform.localPosition += offset;
		if (mPanel == null) mPanel = GetComponent<UIPanel>();
		if (mPanel != null)
		{
			Vector4 c = mPanel.clipRange;
			mPanel.clipRange = new Vector4(c.x - offset.x, c.y - offset.y, c.z, c.w);
		}
	}
}

public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;

	void Start()
	{
		if (draggablePanel == null) draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
	}

	void OnPress(bool pressed)
	{
		if (enabled && gameObject.activeInHierarchy && draggablePanel != null) draggablePanel.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (enabled && gameObject.activeInHierarchy && draggablePanel != null) draggablePanel.Drag(delta);
	}
}
