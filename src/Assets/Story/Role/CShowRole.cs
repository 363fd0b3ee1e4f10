/*
 * Loads a role model asset by path, instantiates it under this object and hides its blood bar and
 * frame for display. SetRoleShow builds the path from the role table and SetHeroShow builds it
 * from sex, type and armor. Both hand the path to the CreateRoleMod coroutine, which waits for
 * UpdateSystem, places the clone and starts weapon setup. The DestroyShoeRoleMod overloads remove
 * either every child or the child named after a role's model.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CShowRole : MonoBehaviour 
{
	RoleInfo roleInfo;
	GameObject loadObj;
	//当前art文件夹路径
	[SerializeField]
	string path;
	static Dictionary<string,int> ub;
	
	public void SetRoleShow(int RoleId,string _weaponIndex,Vector3 RolePos,Vector3 RoleScale)
	{
		DestroyShoeRoleMod();
		_System.Instance.BattlerCamera.depth = 2;
		roleInfo = _System.dateBase.roleInfo[RoleId];
		string city = _System.pubElemt.GetCity(roleInfo.city);
		StartCoroutine(CreateRoleMod(path+city+roleInfo.MoName,_weaponIndex,RolePos,RoleScale));
	}
	public void SetRoleShow(int RoleId,string _weaponIndex,Vector3 RolePos,Vector3 RoleScale,bool des)
	{
		// Unlike the other overload, this one keeps existing children unless des is true, so
		// several models can stay shown at once.
		if(des)DestroyShoeRoleMod();
		_System.Instance.BattlerCamera.depth = 2;
		roleInfo = _System.dateBase.roleInfo[RoleId];
		string city = _System.pubElemt.GetCity(roleInfo.city);
		StartCoroutine(CreateRoleMod(path+city+roleInfo.MoName,_weaponIndex,RolePos,RoleScale));
	}

	public void SetHeroShow(int _sex,int _type,string _armorIndex,string _weaponIndex,Vector3 RolePos,Vector3 RoleScale)
	{
		_System.Instance.BattlerCamera.depth = 2;
		string[] infoArry = _System.pubElemt.GetMonbers();
		string infoIndex = infoArry[0];
		
		string[] rolePathCity = _System.pubElemt.GetRolePathCity();
		string[] roleType = _System.pubElemt.GetRoleType();
		
		// Unknown armor names keep element 0, sex other than 2 uses rolePathCity[0], and type
		// other than 1 uses roleType[0]; for example, sex 2, type 1 and "pijia" give path +
		// rolePathCity[1] + roleType[1] + infoArry[1].
		switch(_armorIndex)
		{
			case "pijia":
			infoIndex = infoArry[1];
			break;
			case "yulinjia":
			infoIndex = infoArry[2];
			break;
			case "panlongkai":
			infoIndex = infoArry[3];
			break;
			case "longgubaojia":
			infoIndex = infoArry[4];
			break;
			default:break;
		}
		string city = rolePathCity[0];
		if(_sex == 1){
			city = rolePathCity[0];
		}else if(_sex ==2) {
			city = rolePathCity[1];
		}
		string roleName = roleType[0]+infoIndex;
		 if(_type == 1) {
		roleName = roleType[1]+infoIndex;
		}else if(_type == 2) {
			roleName = roleType[0]+infoIndex;
		}
		string fileName = path+city+roleName;
		DestroyShoeRoleMod();
		StartCoroutine(CreateRoleMod(fileName,_weaponIndex,RolePos,RoleScale));	
	}
	//隐藏人物信息
	void SethiddenRoleInfo(Transform _role)
	{
		// Expects children named "Role", "Blood" and "Kuang_d", each with a SpriteRenderer.
		Transform role = _role.FindChild("Role");
		Transform blood = _role.FindChild("Blood");
		Transform kuang = _role.FindChild("Kuang_d");
		blood.GetComponent<EasyMotion2D.SpriteRenderer>().enabled = false;
		kuang.GetComponent<EasyMotion2D.SpriteRenderer>().enabled = false;
		role.GetComponent<EasyMotion2D.SpriteRenderer>().depth = 10;
	}
	IEnumerator CreateRoleMod(string _path,string _weaponIndex,Vector3 RolePos,Vector3 RoleScale)
	{
		
		yield return StartCoroutine(UpdateSystem.Load(_path,true));
		GameObject InstanObj = UpdateSystem.GetLoadResult(_path) as GameObject;
		if(InstanObj != null && InstanObj.transform.GetChildCount() > 0)
		{
			Transform tran=InstanObj.transform.GetChild(0);
			EasyMotion2D.SpriteRenderer render=tran.GetComponent<EasyMotion2D.SpriteRenderer>();
			// The shader is set on the loaded asset before it is cloned, and only when the asset
			// has at least one child.
			render.renderMode.shader=Shader.Find("Easy2D/SoftAdditive");
		}
		if(InstanObj == null)
		{
			Debug.LogError(_path+"===mod is null");
			yield break;
		}
		loadObj = Instantiate(InstanObj) as GameObject;
		UpdateSystem.Unload(_path,false);
		loadObj.transform.parent = transform;
		loadObj.transform.localScale = RoleScale;
		loadObj.transform.localPosition = RolePos;
		// Naming the clone like the asset lets DestroyShoeRoleMod(int) find it by the role's
		// MoName when the two match.
		loadObj.name = InstanObj.name;
		SethiddenRoleInfo(loadObj.transform);
		StartCoroutine(_System.battle.battle.transform.GetComponent<WeaponsList>().SetRoleWeapons(loadObj.transform,_weaponIndex,_path));
		_System.netWorld.SetLoading(false);
	}
	
	
	
	//销毁模型
	public void DestroyShoeRoleMod()
	{		
		for(int i=0;i<transform.GetChildCount();i++) {
			// Destroy takes effect at the end of the frame, so the child count does not shrink
			// while this loop runs.
			Destroy(transform.GetChild(i).gameObject);
		}
		loadObj = null;
	}
	
	public void DestroyShoeRoleMod(int num)
	{
		// This also replaces the roleInfo field with the entry for role num.
		roleInfo = _System.dateBase.roleInfo[num];
		string name = roleInfo.MoName;
		loadObj = null;
		if(transform.FindChild(name)!=null)
		{
			GameObject getmodel = transform.FindChild(name).gameObject;
			UISystemManager.uiManager.DestroyResources(getmodel);
			UISystemManager.uiManager.ReleaseAsset();
		}
		
	}
}
