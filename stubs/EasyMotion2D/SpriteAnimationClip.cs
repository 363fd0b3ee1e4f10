// Stand-in for EasyMotion2D's animation clip data: a clip of named parts, each a row of key frames showing a sprite.
using System;
using UnityEngine;

namespace EasyMotion2D
{
	public class SpriteAnimationClip : UnityEngine.Object
	{
		public WrapMode wrapMode = WrapMode.Once;
		public SpriteAnimationComponent[] subComponents = new SpriteAnimationComponent[0];
	}

	[Serializable]
	public class SpriteAnimationComponent
	{
		public string name = "";
		public SpriteAnimationKeyFrame[] keyFrames = new SpriteAnimationKeyFrame[0];
	}

	[Serializable]
	public class SpriteAnimationKeyFrame
	{
		public Sprite sprite;

		public void SetSprite(Sprite s)
		{
			sprite = s;
		}
	}
}
