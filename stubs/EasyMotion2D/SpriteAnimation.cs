// Stand-in for EasyMotion2D's SpriteAnimation: keeps its clips as named states; Play makes one the clip; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace EasyMotion2D
{
	public class SpriteAnimationState
	{
		public string name;
		public SpriteAnimationClip clip;
		public WrapMode wrapMode;
	}

	public class SpriteAnimation : MonoBehaviour
	{
		// the clip playing (or the default one, as set on the view)
		public SpriteAnimationClip clip;
		List<SpriteAnimationState> states = new List<SpriteAnimationState>();

		public void AddClip(SpriteAnimationClip c)
		{
			AddClip(c, c.name);
		}

		public void AddClip(SpriteAnimationClip c, string name)
		{
			SpriteAnimationState s = Find(name);
			if (s == null)
			{
				s = new SpriteAnimationState();
				s.name = name;
				states.Add(s);
			}
			s.clip = c;
			s.wrapMode = c.wrapMode;
		}

		public void Clear()
		{
			states.Clear();
			clip = null;
		}

		public bool Play(string name)
		{
			SpriteAnimationState s = this[name];
			if (s == null)
				return false;
			clip = s.clip;
			return true;
		}

		/// <summary>
		/// Stop and StopAll do nothing in this stub, unlike EasyMotion2D, which stops the
		/// animation.
		/// </summary>
		public void Stop(string name) { }
		public void StopAll() { }

		// the state of that name; the default clip counts as one
		public SpriteAnimationState this[string name]
		{
			get
			{
				SpriteAnimationState s = Find(name);
				if (s == null && clip != null && clip.name == name)
				{
					AddClip(clip);
					s = Find(name);
				}
				return s;
			}
		}

		SpriteAnimationState Find(string name)
		{
			foreach (SpriteAnimationState s in states)
				if (s.name == name) return s;
			return null;
		}
	}
}
