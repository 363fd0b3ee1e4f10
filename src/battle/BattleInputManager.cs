/*
 * Turns a left click during battle into a role-info popup. Nothing happens until SetInit(true)
 * arms it. After that, each click is raycast from the battle camera, and a hit object tagged
 * Effect shows its role's info.
 */
using UnityEngine;

//战斗中的点击：点中角色弹出角色信息(CombatWindow)；战斗结束后关闭
public class BattleInputManager : MonoBehaviour
{
	private bool isInit = false;

	public void SetInit(bool _init)
	{
		isInit = _init;
	}

	void Update()
	{
		if(!isInit || !Input.GetMouseButtonDown(0))
		{
			return;
		}
		Camera cam = _System.Instance.BattlerCamera;
		if(cam == null)
		{
			return;
		}
		RaycastHit hit;
		if(!Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
		{
			return;
		}
		// The tag and the role behaviour must both be on the object the ray hits. Colliders
		// without the tag, or tagged with another type, are ignored.
		CollisionComponent colli = hit.transform.GetComponent<CollisionComponent>();
		if(colli == null || colli.type != CollisionType.Effect)
		{
			return;
		}
		MyBattlerCharantBeHaviour role = hit.transform.GetComponent<MyBattlerCharantBeHaviour>();
		if(role != null)
		{
			role.ShowRoleInfo();
		}
	}
}
