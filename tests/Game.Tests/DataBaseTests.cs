using System;
using System.IO;
using UnityEngine;
using Xunit;

public class DataBaseTests
{
	// The Game scene's DateBase object, with the TextAssets the scene sets (src/Resources/Data/*.csv): its Awake
	// parses every table into the dictionaries that the screens look up.
	[Fact]
	public void DataBaseLoadsTheGameSceneTables()
	{
		// The last line of the scene file starting "DateBase :" is the one built.
		string line = null;
		foreach (string l in File.ReadAllLines(System.IO.Path.Combine(AppContext.BaseDirectory, "Scenes", "Game.scene")))
			if (l.Trim().StartsWith("DateBase :")) line = l.Trim();
		// Set before Build, since Awake reads its tables while being built.
		Engine.ResourcesRoot = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
		DataBase db = Engine.Build(line, "Game.scene DateBase")[0].GetComponent<DataBase>();

		Assert.Equal("关羽", db.roleInfo[1].name);
		Assert.Equal(1, db.skillInfo[db.roleInfo[1].skillId].skillID);
		Assert.True(db.skillInfo.ContainsKey(46) && db.skillInfo.ContainsKey(47)); // the lord's skills (MyActionInfo)
		Assert.Equal(string.Empty, db.skillInfo[46].modName2);                      // empty cell: MyActionInfo tests != string.Empty
		Assert.Equal(7, db.duplicate[1].Count);
		Assert.Equal(8, db.toolinfo["pijia"].subType);
		Assert.Equal(1, db.weaponinfo["tiejian"].type);
		Assert.Equal(101, db.monster[101].id);
		Assert.Equal(1, db.buffinfo[db.skillInfo[3].buffID].isBuff);
		Assert.Contains("\n", db.instruction_info["YJ"].des);                       // a quoted cell over two lines
		Assert.NotEmpty(db.WorldbossInfo[1].modPath);
		Assert.NotEmpty(db.ArmybossInfo[1].magic);
		Assert.NotEmpty(db._warmming);                                              // Loading_atk picks a tip from it
		Assert.NotEmpty(db.externBuff[1].icon);
	}
}
