/*
 * BattleInputManager reads this tag: only objects typed Effect open role info when clicked.
 */
using UnityEngine;

//加在战斗角色上，标记可点击(点击弹出角色信息)
public class CollisionComponent : MonoBehaviour
{
	public CollisionType type;
}
