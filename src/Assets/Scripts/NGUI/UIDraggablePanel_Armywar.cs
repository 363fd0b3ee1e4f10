using UnityEngine;

/// <summary>
/// 军团战界面的拖动面板：就是 NGUI 的 UIDraggablePanel，换名以配合 UIDragPanelContents_Armywar
/// </summary>

public class UIDraggablePanel_Armywar : UIDraggablePanel
{
}
