/*
 * At startup, strips the text up to the first underscore from each sprite name in the group. It
 * then relinks key frames of the listed animation clips to the group's frames by name.
 */
using UnityEngine;
using System;
using EasyMotion2D;

/// <summary>
/// 提供改名功能
/// </summary>
[AddComponentMenu("EM/Sprite")]
public class EMSprite : MonoBehaviour {

	/// <summary>
	/// Sprite组
	/// </summary>
	public SpriteGroup group;
	/// <summary>
	/// 精灵和当前播放的动画
	/// </summary>
	public CSprite[] sprite;

	private void Start() 
	{
		RemoveStr();
	}
	/// <summary>
	/// 去除路径
	/// </summary>
	private void RemoveStr()
	{
		for(int i = 0;i < group.frames.Length; i ++)
		{
			// For example, "role_arm" becomes "arm", and names without an underscore stay as they
			// are.
			int index = group.frames[i].spriteName.IndexOf("_");
			if(index != -1)
			{
				group.frames[i].spriteName = group.frames[i].spriteName.Remove(0,index+1);
			}
		}
		Replace(sprite,group);
	}
		
	private void Replace(CSprite[] _sprite,SpriteGroup _group)
	{
		for(int i = 0;i < _sprite.Length;i ++)
		{
			for(int j = 0;j < _sprite[i].Clip.subComponents.Length; j++)
			{
				SpriteAnimationComponent SAC = _sprite[i].Clip.subComponents[j];
				if(SAC.name == string.Empty)continue;
				for(int k = 0;k< _group.frames.Length;k++)
				{
					if(SAC.name == _group.frames[k].name)
					{
						for(int l = 0;l < SAC.keyFrames.Length;l++)
						{
							SpriteAnimationKeyFrame KF = SAC.keyFrames[l];
							if(KF.sprite == null)continue;
							// A key frame is relinked only when its component and its current
							// sprite both carry the frame's name; GetSprite returns the first
							// group frame with that name, or null.
							if(KF.sprite.name == _group.frames[k].name)
							{
								KF.SetSprite(GetSprite(_group,_group.frames[k].name));
							}
						}
					}
				}
			}
		}
	}
	private EasyMotion2D.Sprite GetSprite(SpriteGroup _group,string _name)
	{
		
		for(int i = 0;i < _group.frames.Length; i ++)
		{
			if(_group.frames[i].name == _name)
			{
				return _group.frames[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// 精灵
	/// </summary>
	[Serializable]
	public class CSprite
	{
		/// <summary>
		/// 动画
		/// </summary>
		public EasyMotion2D.SpriteAnimationClip Clip;
	}
}
