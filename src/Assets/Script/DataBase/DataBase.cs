/*
 * Loads twelve CSV tables from TextAssets into lookup dictionaries, once, in Awake. For each
 * table, CsvImporter.Parser turns the asset bytes into an array of row objects. A loop then copies
 * the rows into a dictionary by their key field, and the asset field is set to null. For most
 * tables the array is set to null as well. Other code reads the dictionaries afterwards, for
 * example WeaponsList reads weaponinfo through _System.dateBase, so they are empty until this
 * Awake has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataBase : MonoBehaviour {

    /// <summary>
    /// Each table uses three fields: a TextAsset assigned in the inspector, a parsed array used
    /// only during Awake, and the dictionary that keeps the rows. Awake reads .bytes directly, so
    /// every asset must be assigned.
    /// </summary>
    public TextAsset roleInfoAsset;
	public RoleInfo[] _roleInfo;
	public Dictionary<int,RoleInfo>roleInfo=new Dictionary<int, RoleInfo>();
	
	public TextAsset skillInfoAsset;
	public SkillInfo[] _skillInfo;
	public Dictionary<int,SkillInfo>skillInfo=new Dictionary<int, SkillInfo>();
	
	public TextAsset duplicateAsset;
	public DuplicateInfo[]_duplicate;
	/// <summary>
	/// Unlike the other lookups, this one maps an id to all rows sharing it, not to a single row.
	/// </summary>
	public Dictionary<int,List<DuplicateInfo>>duplicate=new Dictionary<int, List<DuplicateInfo>>();
	
	public TextAsset tools;
	public Tools[] _toolInfo;
	/// <summary>
	/// Keyed by the string suoyin, so lookups need the exact index text.
	/// </summary>
	public Dictionary<string,Tools>toolinfo=new Dictionary<string, Tools>();
	
	public TextAsset monsterAsset;
	
	public MonsterInfo[]_monster;
	
	public Dictionary<int,MonsterInfo>monster=new Dictionary<int, MonsterInfo>();
	
	public TextAsset buffAsset;
	
	public buffInfo[] _buffinfo;
	
	public Dictionary<int,buffInfo>buffinfo=new Dictionary<int,buffInfo>();
	
	public TextAsset weaponAsset;
	
	public WeaponsInfo[] _weaponinfo;
	
	public Dictionary<string,WeaponsInfo>weaponinfo=new Dictionary<string,WeaponsInfo>();
	
	public TextAsset instruction;
	
	public instruction[] _instruction_info;
	
	public Dictionary<string,instruction>instruction_info=new Dictionary<string,instruction>();
	
	public TextAsset WorldbossInfoAsset;
	/// <summary>
	/// The world and army boss tables share the BossInfo row type but are parsed from separate
	/// assets into separate dictionaries.
	/// </summary>
	public BossInfo[] _WorldbossInfo;
	public Dictionary<int,BossInfo>WorldbossInfo=new Dictionary<int, BossInfo>();

	public TextAsset ArmybossInfoAsset;
	public BossInfo[] _ArmybossInfo;
	public Dictionary<int,BossInfo>ArmybossInfo=new Dictionary<int, BossInfo>();

	public TextAsset warmmingAsset;
	public WarmmingInfo[] _warmming;
	public Dictionary<int,WarmmingInfo>warmming=new Dictionary<int, WarmmingInfo>();

	public TextAsset externBuffAsset;
	public ExternalBuffInfo[] _externBuff;
	public Dictionary<int ,ExternalBuffInfo>externBuff=new Dictionary<int, ExternalBuffInfo>();
	
	void Awake()
	{
		_roleInfo = CsvImporter.Parser<RoleInfo>(roleInfoAsset.bytes);
		foreach(RoleInfo r in _roleInfo)
		{
			// Dictionary.Add throws on a repeated key, so the check skips later rows instead. The
			// first row wins: rows with ids 3, 3, 5 leave roleInfo holding the first id 3 row and
			// the id 5 row.
			if(roleInfo.ContainsKey(r.id))
				continue;
			else
				roleInfo.Add(r.id,r);
		}
		// Dropping these references leaves the dictionary as the only holder of the parsed rows,
		// and the raw CSV is no longer held by this component.
		roleInfoAsset=null;
		_roleInfo=null;
		
		_skillInfo = CsvImporter.Parser<SkillInfo>(skillInfoAsset.bytes);
		foreach(SkillInfo ss in _skillInfo)
		{
			if(skillInfo.ContainsKey(ss.skillID))
				continue;
			else
				skillInfo.Add(ss.skillID,ss);
		}
		skillInfoAsset=null;
		_skillInfo=null;
		
		
		_duplicate = CsvImporter.Parser<DuplicateInfo>(duplicateAsset.bytes);
		foreach(DuplicateInfo d in _duplicate)
		{
			// The first row for an id creates its list, and later rows append in file order. Rows
			// with fbid 1, 1, 2 give duplicate[1] two entries and duplicate[2] one.
			if(!duplicate.ContainsKey(d.id))
			{
				List<DuplicateInfo>_temp=new List<DuplicateInfo>();
				duplicate.Add(d.id,_temp);
				_temp.Add(d);
			}
			else
			{
				duplicate[d.id].Add(d);
			}
			
		}
		duplicateAsset=null;
		_duplicate=null;
		
		_toolInfo=CsvImporter.Parser<Tools>(tools.bytes);
		foreach(Tools t in _toolInfo)
		{
			if(toolinfo.ContainsKey(t.suoyin))
				continue;
			else
				toolinfo.Add(t.suoyin,t);
		}
		tools=null;
		_toolInfo=null;
		
		
		
		_monster=CsvImporter.Parser<MonsterInfo>(monsterAsset.bytes);
		foreach(MonsterInfo m in _monster){
			if(monster.ContainsKey(m.id))
				continue;
			else
				monster.Add(m.id,m);
		}
		monsterAsset=null;
		_monster=null;
		
		
		_buffinfo=CsvImporter.Parser<buffInfo>(buffAsset.bytes);
		foreach(buffInfo b in _buffinfo){
			if(buffinfo.ContainsKey(b.ID))
				continue;
			else
            {
                buffinfo.Add(b.ID, b);
             }
		}
		buffAsset=null;
		_buffinfo=null;
		
		
		_weaponinfo=CsvImporter.Parser<WeaponsInfo>(weaponAsset.bytes);
		foreach(WeaponsInfo w in _weaponinfo){
			if(weaponinfo.ContainsKey(w.weaponInfo))
				continue;
			else
				weaponinfo.Add(w.weaponInfo,w);
		}
		weaponAsset=null;
		_weaponinfo=null;
		
		
		_instruction_info=CsvImporter.Parser<instruction>(instruction.bytes);
		foreach(instruction i in _instruction_info)
		{
			if(instruction_info.ContainsKey(i.scence_id))
				continue;
			else
				instruction_info.Add(i.scence_id,i);
		}
		instruction=null;
		_instruction_info=null;
		
		
		_WorldbossInfo=CsvImporter.Parser<BossInfo>(WorldbossInfoAsset.bytes);
		foreach(BossInfo b in _WorldbossInfo)
		{
			if(WorldbossInfo.ContainsKey(b.ID))
				continue;
			else
				WorldbossInfo.Add(b.ID,b);
		}
		WorldbossInfoAsset=null;
		_WorldbossInfo=null;
		
		
		_ArmybossInfo=CsvImporter.Parser<BossInfo>(ArmybossInfoAsset.bytes);
		foreach(BossInfo b in _ArmybossInfo)
		{
			if(ArmybossInfo.ContainsKey(b.ID))
				continue;
			else
				ArmybossInfo.Add(b.ID,b);
		}
		ArmybossInfoAsset=null;
		_ArmybossInfo=null;
		
		
		_warmming=CsvImporter.Parser<WarmmingInfo>(warmmingAsset.bytes);
		foreach(WarmmingInfo w in _warmming)
		{
			if(warmming.ContainsKey(w.id))
				continue;
			else
				warmming.Add(w.id,w);
		}
		warmmingAsset=null;
		
		_externBuff=CsvImporter.Parser<ExternalBuffInfo>(externBuffAsset.bytes);
		foreach(ExternalBuffInfo ex in _externBuff)
		{
			if(externBuff.ContainsKey(ex.id))
				continue;
			else
				externBuff.Add(ex.id,ex);
		}
		externBuffAsset=null;
		_externBuff=null;
		
	}
}
