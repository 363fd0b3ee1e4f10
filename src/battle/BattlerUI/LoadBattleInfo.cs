/*
 * Holds battle data types: each hero's appearance and stats, a combatant's display info, and a
 * grouping of both, plus inspector-set spawn positions, a path and a scene name.
 */
using UnityEngine;

public class LoadBattleInfo : MonoBehaviour
{
	public struct CAppearancesRoleInfo
	{
		public int id;
		public int htes;
		public int fight;
		public int quality;
		public int pos;
		public int level;
        public string weaponIndex;
        
	}
	public struct RoleBattlerUI
	{
		public string name;
		public int sex;
		public int type; //外形id
		public string hearder;
		public int level;
		public int skill;
        public string weaponIndex;
		public string armor;

        public int trinket1;
        public int trinket2;
		
	}
	/// <summary>
	/// Combines a type, one combatant's display info and its hero list; the hero list starts null.
	/// </summary>
	public class CBattlerRoleInfo
	{
		public int type;
		public RoleBattlerUI roleInfo;
		public CAppearancesRoleInfo[] heros = null;
        
	}
	[SerializeField]
	private Vector3[] PlayerPos = null;
	[SerializeField]
	private Vector3[] EnemyPos = null;
	[SerializeField]
	private string path;
	[SerializeField]
	private string Scence;
	
}
