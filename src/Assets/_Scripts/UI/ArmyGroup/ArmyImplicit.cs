using UnityEngine;


//军团成员功能简介
public class ArmyImplicit : MonoBehaviour {

	
}
