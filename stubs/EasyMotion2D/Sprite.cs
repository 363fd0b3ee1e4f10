// Stand-in for EasyMotion2D's Sprite and SpriteGroup: a named image and a group of them; no drawing.
using UnityEngine;

namespace EasyMotion2D
{
	public class Sprite : Object
	{
		public string spriteName = "";
	}

	public class SpriteGroup : Object
	{
		public Sprite[] frames = new Sprite[0];
	}
}
