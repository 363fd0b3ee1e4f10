// Stand-in for the built-in components: Camera (plain projection math), colliders, renderers, AudioSource
// (no sound), Animation (keeps its states; no motion), and GUILayout/GUIStyle (nothing drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float depth, fieldOfView = 60, orthographicSize = 5, nearClipPlane = 0.3f, farClipPlane = 1000;
		public bool orthographic;
		public int cullingMask = -1;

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

		public Ray ScreenPointToRay(Vector3 p)
		{
			float nx = p.x / Screen.width * 2 - 1, ny = p.y / Screen.height * 2 - 1;
			Transform t = transform;
			if (orthographic) return new Ray(t.position + t.rotation * new Vector3(nx * Half * Aspect, ny * Half, 0), t.forward);
			return new Ray(t.position, t.rotation * new Vector3(nx * Half * Aspect, ny * Half, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			float d = orthographic || l.z == 0 ? 1 : l.z;
			return new Vector3((l.x / d / (Half * Aspect) + 1) / 2 * Screen.width, (l.y / d / Half + 1) / 2 * Screen.height, l.z);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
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
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}
	public class MeshRenderer : Renderer { }

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
	public enum AnimationPlayMode { Stop, Queue, Mix }
	public enum PlayMode { StopSameLayer, StopAll }

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public WrapMode wrapMode;
		public float speed = 1, time, weight;
		public bool enabled;
	}

	// Clips are missing art: a state is made for any name asked for. Play marks it as the one playing.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s))
					states[name] = s = new AnimationState { name = name, clip = new AnimationClip { name = name }, wrapMode = wrapMode };
				return s;
			}
		}
		public bool isPlaying => playing != null;
		public bool IsPlaying(string name) => playing == name;
		public bool Play() => Play(clip != null ? clip.name : "");
		public bool Play(string name) { this[name].enabled = true; playing = name; return true; }
		public bool Play(string name, AnimationPlayMode mode) => Play(name);
		public bool Play(string name, PlayMode mode) => Play(name);
		public void CrossFade(string name) => Play(name);
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
		public void AddClip(AnimationClip c, string name) { this[name].clip = c; }
		public void RemoveClip(string name) { states.Remove(name); }
		public int GetClipCount() => states.Count;
	}

	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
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
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) => false;
	}
}
