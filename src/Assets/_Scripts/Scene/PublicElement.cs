/*
 * Holds inspector-filled lookup tables for quality colours and names, city names, portraits,
 * countries, currency icons and damage x-offsets, and returns entries by index. Most lookups take
 * a 1-based index and return an empty string or the first entry when it is out of range, while
 * GetRoleLater and the damage getters index directly from 0. Start overwrites the first five
 * colour entries, so col needs at least five slots.
 */
using System;
using UnityEngine;

public class PublicElement : MonoBehaviour {
	[SerializeField]
	private String[] col;
	[SerializeField]
	private String[] qualityName;
	[SerializeField]
	private String[] city;
	[SerializeField]
	private String[] roleHeadName;
	[SerializeField]
	private int[] rolePosLater;
	[SerializeField]
	private String[] roleCountryName;
	[SerializeField]
	private string[] monbers;
	[SerializeField]
	private string[] RolePathCity;
	[SerializeField]
	private string[] RoleType;
	[SerializeField]
	private string[] RoleCity;
	[SerializeField]
	private string[] CurrencyIcon;
	[SerializeField]
	private string[] IconCurrency;
	[SerializeField]
	private int[] DamgePosXPlay;
	[SerializeField]
	private int[] DamgePosXEmeny;
	 
	public String[] GetCol ()
	{
		return col;
	}

	void  Start () 
	{
		//品质的颜色
		col[0]= "[6C6C6C]"; //灰
		col[1]= "[00CC00]"; //绿
		col[2]= "[00aeef]"; //蓝
		col[3]= "[dd23ff]"; //紫
		col[4]= "[ff2222]"; //红
	}
	//品质名称
	public String[] GetQualyName  ()
	{
		return qualityName;
	}
	//获取品质
	public String GetQualiCol(int _count)
	{
		// Valid for 1 through qualityName.Length; 2 yields the second colour tag "[00CC00]"
		// followed by the second quality name.
		if(_count<=qualityName.Length)
		{
			String _name = qualityName[_count - 1];
			String _col = col[_count-1];
			return _col+_name;
		}
		return string.Empty;
	}

		//获取品质色
	public String GetQuali_Color(int _count)
	{
		// Same upper bound as GetQualiCol, but returns only the colour tag.
		if(_count-1 < qualityName.Length)
		{
			String _col = col[_count-1];
			return _col;
		}
		return string.Empty;
	}
	//获取战区
	public string  GetCity (int _city)
	{
		// Index 0 and anything past the end return an empty string.
		if(_city <= 0 || _city > city.Length)
		{
			return string.Empty;
		}
		return city[_city-1];
	}

	//获取头像名
	public string GetHeadName(int _index)
	{
		if(_index <=0 || _index > roleHeadName.Length)
		{
			return string.Empty;
		}
		return roleHeadName[_index-1];
	}
		//获取人物的前后顺序
	public int GetRoleLater(int _pos)
	{
		return rolePosLater[_pos];
	}

	//获取国家名称
	public string GetCountryName(int _index)
	{
		// Out-of-range indices fall back to the first country name instead of an empty string.
		if(_index <=0 || _index > roleCountryName.Length)
		{
			return roleCountryName[0];
		}
		return roleCountryName[_index-1];
	}
	//角色闲聊
	public string[] GetMonbers()
	{
		return monbers;
	}
	//获取角色路径名
	public String[] GetRolePathCity()
	{
		return RolePathCity;
	}
	//获取角色类型
	public String[] GetRoleType()
	{
		return RoleType;
	}
	//获取角色城市
	public string GetRoleCity(int _city)
	{
		// The upper bound is fixed at 3 rather than the array length, so RoleCity needs at least
		// three entries.
		if(_city<=0 || _city>3)
			return RoleCity[0];
		return RoleCity[_city-1];
	}

	//获取货币
	public string GetCurrencyIcon(string _name)
	{
		for (int i = 0; i < IconCurrency.Length; i++)
		{
			// Substring match: the first IconCurrency entry that contains _name wins, and its
			// position picks the icon from the parallel CurrencyIcon array.
			if (IconCurrency[i].Contains(_name))
			{
				return CurrencyIcon[i];
			}
		}
		return string.Empty;
	}

	public int GetDamgePosPlay(int count)
	{
		return DamgePosXPlay[count];
	}

	public int GetDamgePosXEmeny(int count)
	{
		return DamgePosXEmeny[count];
	}
}
