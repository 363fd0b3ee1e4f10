// Stand-in for the built-in components: Camera (plain projection math), colliders, renderers, AudioSource
// (no sound), Animation (keeps its states; no motion), and GUILayout/GUIStyle (nothing drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float depth, fieldOfView = 60, orthographicSize = 5;
		public bool orthographic;

		// The first enabled camera tagged "MainCamera" in an active object.
		public static Camera main
		{
			get
			{
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
					if (o is Camera c && c.enabled && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}

		float Aspect => (float)Screen.width / Screen.height;
		float Half => orthographic ? orthographicSize : Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);

		// The ray is not traced: Physics.Raycast hits what the start taps.
		public Ray ScreenPointToRay(Vector3 p) => new Ray();

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			float d = orthographic || l.z == 0 ? 1 : l.z;
			return new Vector3((l.x / d / (Half * Aspect) + 1) / 2 * Screen.width, (l.y / d / Half + 1) / 2 * Screen.height, l.z);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}
	public class MeshCollider : Collider { }

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}
	public class MeshRenderer : Renderer { }

	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1, pitch = 1;
		public void Play() { }
		public void Stop() { }
	}

	public enum WrapMode { Once = 1, Loop = 2 }
	public enum AnimationPlayMode { Mix }

	public class AnimationState
	{
		public WrapMode wrapMode;
	}

	// Clips are missing art: a state is made (and kept) for any name asked for; Play moves nothing.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
				return s;
			}
		}
		public bool Play(string name) => true;
		public bool Play(string name, AnimationPlayMode mode) => true;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUILayoutOption { }

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { }
	}
}
