// Stand-in for EasyMotion2D's SpriteRenderer: keeps its draw order and shader setting; nothing is drawn.
using System;
using UnityEngine;

namespace EasyMotion2D
{
	[Serializable]
	public class SpriteRenderMode
	{
		public Shader shader;
	}

	public class SpriteRenderer : MonoBehaviour
	{
		public int depth;
		public SpriteRenderMode renderMode = new SpriteRenderMode();
	}
}
