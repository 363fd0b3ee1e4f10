// Stand-in for UnityEngine.GameObject: name, layer, tag, active state, components, Find, SendMessage by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool ownActive = true;
		internal bool asset;    // a template (Resources.Load, views): not in the scene, its components do not run
		readonly Transform tr;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object", false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name; this.asset = asset;
			tr = new Transform();
			Attach(tr);
			if (!asset) Engine.objects.Add(this);
		}

		internal void Attach(Component c) { c.go = this; comps.Add(c); }

		public GameObject gameObject => this;
		public Transform transform => tr;
		public bool activeSelf => ownActive;
		public bool activeInHierarchy => ownActive && (tr.parentT == null || tr.parentT.gameObject.activeInHierarchy);
		public bool active => activeInHierarchy;

		public void SetActive(bool value)
		{
			if (ownActive == value) return;
			bool was = activeInHierarchy;
			ownActive = value;
			if (was != activeInHierarchy) Engine.Activate(this, !was);
		}

		public void SetActiveRecursively(bool state)
		{
			SetActive(state);
			foreach (Transform c in tr.kids.ToArray()) c.gameObject.SetActiveRecursively(state);
		}

		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in Engine.objects)
			{
				if (go.name != parts[0] || !go || !go.activeInHierarchy) continue;
				if (parts.Length == 1) return go;
				Transform t = go.transform.Find(parts[1]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			InitSerialized(c, 0);
			Attach(c);
			if (c is MonoBehaviour mb && !asset && activeInHierarchy) Engine.Wake(mb);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type)
		{
			foreach (Component c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component => Array.ConvertAll(GetComponents(typeof(T)), c => (T)c);
		public Component[] GetComponents(Type type) => comps.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
		public T GetComponentInChildren<T>() where T : Component => (T)GetComponentInChildren(typeof(T));
		public Component GetComponentInChildren(Type type)
		{
			Component[] all = GetComponentsInChildren(type, false);
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component =>
			Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)c);
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			var list = new List<Component>();
			Collect(this, type, includeInactive, list);
			return list.ToArray();
		}
		static void Collect(GameObject go, Type type, bool inactive, List<Component> list)
		{
			if (!inactive && !go.activeInHierarchy) return;
			list.AddRange(go.GetComponents(type));
			foreach (Transform c in go.tr.kids) Collect(c.gameObject, type, inactive, list);
		}

		public Collider collider => GetComponent<Collider>();
		public AudioSource audio => GetComponent<AudioSource>();

		// SendMessage: calls the named method (any visibility, 0 or 1 argument) on every script of this object;
		// an IEnumerator result runs as a coroutine. Inactive objects get nothing.
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool got = false;
			for (Transform t = tr; t != null; t = t.parentT) got |= t.gameObject.Deliver(methodName, value);
			if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Broadcast(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}
		bool Broadcast(string methodName, object value)
		{
			bool got = Deliver(methodName, value);
			foreach (Transform c in tr.kids.ToArray()) got |= c.gameObject.Broadcast(methodName, value);
			return got;
		}

		internal bool Deliver(string methodName, object value)
		{
			if (!this || !activeInHierarchy) return false;
			bool got = false;
			foreach (Component c in comps.ToArray())
			{
				if (!(c is MonoBehaviour mb) || !c) continue;
				MethodInfo m = Engine.Method(c.GetType(), methodName, value != null);
				if (m == null) continue;
				got = true;
				object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
				object r = Engine.Call(mb, m, args);
				if (r is IEnumerator e) mb.StartCoroutine(e);
			}
			return got;
		}
	}
}
