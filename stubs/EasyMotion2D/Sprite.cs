// Stand-in for EasyMotion2D's Sprite and SpriteGroup: a named image and a group of them; no drawing.
using UnityEngine;

namespace EasyMotion2D
{
	public class Sprite : ScriptableObject
	{
		public string spriteName = "";
	}

	public class SpriteGroup : ScriptableObject
	{
		public Sprite[] frames = new Sprite[0];
	}
}
