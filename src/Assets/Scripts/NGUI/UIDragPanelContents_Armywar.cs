using UnityEngine;

/// <summary>
/// Attaching this script to an object will enable Unity 3.5-style drag events to be received by the attached panel.
/// </summary>

public class UIDragPanelContents_Armywar : MonoBehaviour
{
	public UIDraggablePanel_Armywar draggablePanel;

	[HideInInspector][SerializeField] UIPanel panel;

	void Awake()
	{
		if (panel != null)
		{
			if (draggablePanel == null)
			{
				draggablePanel = panel.GetComponent<UIDraggablePanel_Armywar>();

				if (draggablePanel == null)
				{
					draggablePanel = panel.gameObject.AddComponent<UIDraggablePanel_Armywar>();
				}
			}
			// Clearing the hidden serialized panel means this conversion into draggablePanel runs
			// only once, even when the object is loaded again.
			panel = null;
		}
	}

	void Start()
	{
		// Without an assigned or converted panel, events go to the nearest parent's draggable
		// panel.
		if (draggablePanel == null) draggablePanel = NGUITools.FindInParents<UIDraggablePanel_Armywar>(gameObject);
	}

	void OnPress(bool pressed)
	{
		if (enabled && gameObject.active && draggablePanel != null)
			draggablePanel.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (enabled && gameObject.active && draggablePanel != null)
			draggablePanel.Drag(delta);
	}

	void OnScroll(float delta)
	{
		if (enabled && gameObject.active && draggablePanel != null)
			draggablePanel.Scroll(delta);
	}
}
