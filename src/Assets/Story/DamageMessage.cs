/*
 * Builds a floating heal or damage number from atlas sprites under this object, fades its sprites
 * or its "SkillName" label, and removes the object after lifeTime seconds. SetText arms the
 * removal and lays out one child sprite per character. Start schedules DestroySelf, which destroys
 * the object only if SetText has run.
 */
using UnityEngine;
using System.Collections;

public class DamageMessage : MonoBehaviour {
	/// <summary>
	/// Set by SetText; while it is false, the scheduled DestroySelf does nothing.
	/// </summary>
	public bool isTrue;
	public UIAtlas atlas;//伤害atlas
	public float lifeTime = 1.0f;
	public void Start () 
	{
		Invoke("DestroySelf", lifeTime);

	}
		
	public void DestroySelf()
	{
		if(isTrue)
		{
			Destroy(gameObject);		
			isTrue = false;
		}
		
	}
	
	public void SetText(string _text,bool _isAtlas,bool isPlay)
	{
		isTrue = true;
		CreateSprite(_text,_isAtlas,isPlay);
		
	}
	void CreateSprite(string _name,bool isAtlas,bool isPlay)
	{
		string str;
		int i = 0;
		float posXCount = 0.1f;//posX在每个字符上的位置累加
		Vector3 pos = Vector3.zero;
		if(isAtlas)
		{//加血为a 减血为p
			// Text holding any "-" uses the "p" sprites, and anything else, including "M", counts
			// as plus, uses "a" and plays a sound.
			string spritePrefix = "p";//加血还是减血的prefix默认为减
			switch(GetDamgeType(_name))
			{
				case DamageType.plus:
					spritePrefix = "a";
					if(_name == "M") 
					{
						_System.music_manager.Play_effect(music_name.miss,0.3f);
					}
					else
					{
						_System.music_manager.Play_effect(music_name.recover,0.3f);
					}
					
					break;//加血
				case DamageType.minus:
					spritePrefix = "p";//减血
					break;
			}
			//生成sprite组成数字
			for(;i<_name.Length;i++)
			{
				// Each character takes the first atlas sprite named prefix plus that character, so
				// "-12" with prefix "p" looks up "p-", "p1" and "p2"; a character with no sprite
				// is skipped and does not move the cursor.
				str = _name.Substring(i,1);
				foreach( string spriteName in atlas.GetListOfSprites() )//生成每个字符
				{

					if(_name.IndexOf(str) != -1 && spriteName == spritePrefix+str)
					{					
						GameObject go = new GameObject();	
						go.layer = 8;
						UISprite sprite = go.AddComponent<UISprite>();
						sprite.atlas = atlas;
						sprite.spriteName = spriteName;
						go.name = str;
						go.transform.parent = transform;
						Vector3 scaleCount = Vector3.one;
						scaleCount.x = sprite.sprite.outer.width;
						scaleCount.y = sprite.sprite.outer.height;

						go.transform.localScale = scaleCount;
						// Widening after localScale is set only changes the advance to the next
						// character, so "C" moves the cursor 50 units instead of its sprite width.
						if(str == "C")
						{
							scaleCount.x = 50;
						}
						go.transform.localPosition = pos;
						pos.x += scaleCount.x;
						break;
					}
							
				}

			}
		}
		StartCoroutine(SetAhpa(new Color(1,1,1,1),isAtlas));//alpha渐变
	}
	//获取攻击类型
	DamageType GetDamgeType(string _text)
	{
		for(int i=0;i<_text.Length;i++)
		{
			if(_text.Substring(i,1) == "-")
			{
				return DamageType.minus;
			}
			
		}
		return DamageType.plus;
	}
	
	IEnumerator SetSkillName()
	{
		yield return new WaitForSeconds(1);
	}
	//progress up
	IEnumerator SetAhpa(Color _color,bool isAtlas)
	{
		yield return new WaitForSeconds(0.01f);
		int index = transform.childCount;
		int i=0;

		// Each pass adds 0.02 to the incoming alpha; starting from the 1 passed by CreateSprite,
		// the first pass sets 1.02 and no further pass starts.
		float _apha = _color.a;
		_apha += 0.02f;
		if(isAtlas)
		{
			while(i< index)
			{
				transform.GetChild(i).GetComponent<UISprite>().color = new Color(_color.r,_color.g,_color.b,_apha);
				
				
				i++;
			}
		}
		else
		{
			transform.FindChild("SkillName").GetComponent<UILabel>().color = new Color(_color.r,_color.g,_color.b,_apha);
		}
		
		if(_apha < 1)
		{
			StartCoroutine(SetAhpa(new Color(_color.r,_color.g,_color.b,_apha),isAtlas));
		}
	}
}
