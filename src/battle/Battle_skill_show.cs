/*
 * Sets up a skill cut-in: find_texture picks the portrait texture, and set_skill_name spreads the
 * skill name over single-character labels.
 */
using UnityEngine;

public class Battle_skill_show : MonoBehaviour {
	public UITexture uit;
	public UILabel[] _name;
	public bool _face;
	/// <summary>
	/// An id of 0 loads General_show plus sex and typeHero joined as digits, so sex 1 and typeHero
	/// 2 give General_show/12. For other ids it tries quality folders 1 to 4, and the last texture
	/// found wins.
	/// </summary>
	public void find_texture(int id,bool type,int sex,int typeHero)
	{
		if(id==0)
		{
			uit.material.mainTexture=Resources.Load("General_show/"+sex.ToString()+typeHero.ToString())as Texture;
		}
		else
		{
			string name=string.Empty;
			if(_System.dateBase.roleInfo.ContainsKey(id))
			{
				name=_System.dateBase.roleInfo[id].headName;
			}
			if(_System.netWorld.GetDefendInfo().type==2 || _System.netWorld.GetDefendInfo().type==6)
			{
				if(!type)
				{
					name=_System.dateBase.monster[id].roleicon;
				}
			}
			for(int i=1;i<5;i ++)
			{
				Texture2D t=Resources.Load("General_show/quality"+i.ToString()+"/"+name)as Texture2D;
				if(t!=null)
				{
					uit.material.mainTexture=t;
				}
				else
				{
					continue;
				}
			}
		}
	}

	/// <summary>
	/// Two characters go to slots 0 and 2, three go to 0, 4 and 3, and four go to 0 to 3; any other
	/// length leaves the labels as they were.
	/// </summary>
	public void set_skill_name(string name)
	{
		int n=name.Length;
		if(!_face)
		{
			_name[0].transform.parent.localPosition=new Vector3(69,0,0);
		}
		if(n==2)
		{
			_name[0].text=name.Substring(0,1);
			_name[2].text=name.Substring(1,1);
		}
		if(n==4)
		{
			for(int i=0;i<4;i++)
			{
				_name[i].text=name.Substring(i,1);
			}
		}
		if(n==3)
		{
			_name[0].text=name.Substring(0,1);
			_name[4].text=name.Substring(1,1);
			_name[3].text=name.Substring(2,1);
		}
	}

}
