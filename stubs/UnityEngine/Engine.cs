/* Engine: the driver of the engine stand-in, used by the start (host/); not a Unity name.
 *   Engine.ResourcesRoot = dir      folder that Resources.Load reads: <dir>/<path>.prefab (views), .txt/.csv/.bytes/.json
 *   Engine.SceneBuilder = name=>..  builds the named scene; Application.LoadLevel calls it at the end of the frame,
 *                                   after destroying the scene's objects
 *   Engine.Build(text[, source])    builds the objects of a view text (several roots allowed) straight into the scene,
 *                                   fields set as in views; Awake/OnEnable run once all of them exist; returns the roots
 *   Engine.Frame(dt)                runs one frame of dt seconds of game time
 *   Engine.Run(seconds)             runs frames of 1/30 s for that much game time
 *   Engine.Tap(go, at)              the next frame has a mouse down and up at that screen point (pixels from the bottom
 *                                   left) and Physics.Raycast hits go
 *   Engine.Key(key)                 the next frame has that key pressed and released (e.g. KeyCode.Escape, the back button)
 *   Engine.QuitRequested            true once the game called Application.Quit
 *   Engine.PlayerPrefsFile = path   the device keeps PlayerPrefs in this file: read now, written by Save and at quit
 * A frame: FixedUpdate, Start (for scripts that have not started), Update, Invoke, coroutines, LateUpdate,
 * end-of-frame coroutines, then Destroy and a pending level load. Exceptions in game code are printed and the frame goes on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Action<string> SceneBuilder;
		public static bool QuitRequested => Application.quitting;
		public static string PlayerPrefsFile { set { PlayerPrefs.Open(value); } }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static GameObject tapNext;
		internal static GameObject tapped;
		static Vector2 tapAtNext;
		internal static Vector2 tapAt;
		static KeyCode keyNext;
		internal static KeyCode key;
		internal static string levelToLoad;
		internal static AsyncOperation levelOp;
		static bool quitSent;

		internal class Invocation { public MonoBehaviour who; public string method; public float at; }

		public static GameObject[] Build(string viewText, string source = "scene")
		{
			List<GameObject> roots = ViewReader.Read(viewText, source);
			foreach (GameObject r in roots) Enter(r);
			foreach (GameObject r in roots) if (r && r.activeInHierarchy) Activate(r, true);
			return roots.ToArray();
		}

		public static void Tap(GameObject go, Vector2 at) { tapNext = go; tapAtNext = at; }
		public static void Key(KeyCode k) { keyNext = k; }

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f && !QuitRequested; t += 1f / 30) Frame(1f / 30);
		}

		public static void Frame(float dt)
		{
			Time.deltaTime = dt; Time.time += dt; Time.frameCount++;
			tapped = tapNext; tapNext = null; tapAt = tapAtNext;
			key = keyNext; keyNext = KeyCode.None;
			Each("FixedUpdate");
			Resume(2);
			foreach (MonoBehaviour mb in Running())
				if (!mb.started && mb.live)
				{
					mb.started = true;
					if (Message(mb.GetType(), "Start") is MethodInfo m && Call(mb, m, null) is IEnumerator e) StartCoroutine(mb, e, "Start");
				}
			Each("Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || Time.time < i.at) continue;
				invokes.Remove(i);
				if (!i.who) continue;
				MethodInfo m = Method(i.who.GetType(), i.method, false);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.who.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.who, m, null);
			}
			Resume(0);
			Each("LateUpdate");
			Resume(1);
			foreach (var d in doomed.ToArray()) if (d.Value <= Time.time) { doomed.Remove(d); Kill(d.Key); }
			if (levelToLoad != null) LoadLevelNow();
			if (Application.quitting && !quitSent)
			{
				quitSent = true;
				foreach (MonoBehaviour mb in Running()) if (mb.live) CallMessage(mb, "OnApplicationQuit");
				PlayerPrefs.Save();
			}
			tapped = null; key = KeyCode.None;
		}

		static void LoadLevelNow()
		{
			string level = levelToLoad; levelToLoad = null;
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Kill(go);
			Application.loadedLevelName = level;
			if (SceneBuilder != null) SceneBuilder(level); else Debug.Log("no scene builder for level '" + level + "'");
			if (levelOp != null) { levelOp.isDone = true; levelOp = null; }
		}

		// Scripts of the scene that run: awake, enabled and in an active object.
		static List<MonoBehaviour> Running()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.comps) if (c is MonoBehaviour mb && mb.live) list.Add(mb);
			return list;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Running())
				if (mb.live && mb.started) CallMessage(mb, message);
		}

		internal static void Enter(GameObject go)
		{
			go.asset = false;
			objects.Add(go);
			foreach (Transform c in go.transform.kids) Enter(c.gameObject);
		}

		// Brings a fresh copy (Instantiate) into the scene.
		internal static void Bring(GameObject go)
		{
			Enter(go);
			if (go.activeInHierarchy) Activate(go, true);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; CallMessage(mb, "Awake"); }
			if (mb.on && !mb.live && mb && mb.gameObject.activeInHierarchy) { mb.live = true; CallMessage(mb, "OnEnable"); }
		}

		internal static void Enable(MonoBehaviour mb, bool on)
		{
			if (!mb.awoken || mb.gameObject.asset || !mb.gameObject.activeInHierarchy || mb.live == on) return;
			mb.live = on;
			CallMessage(mb, on ? "OnEnable" : "OnDisable");
		}

		// The object's active state in the hierarchy changed: wake or disable its scripts and those below it.
		internal static void Activate(GameObject go, bool on)
		{
			if (go.asset) return;
			foreach (Component c in go.comps.ToArray())
			{
				if (!(c is MonoBehaviour mb) || !mb) continue;
				if (go.activeInHierarchy != on) return;
				if (on) Wake(mb);
				else { if (mb.live) { mb.live = false; CallMessage(mb, "OnDisable"); } StopCoroutines(mb, null); }
			}
			foreach (Transform t in go.transform.kids.ToArray()) if (t.gameObject.ownActive) Activate(t.gameObject, on);
		}

		internal static void Later(Object obj, float at) => doomed.Add(new KeyValuePair<Object, float>(obj, at));

		internal static void Kill(Object obj)
		{
			if (!obj) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
			if (obj is GameObject go)
			{
				foreach (Transform t in go.transform.kids.ToArray()) Kill(t.gameObject);
				foreach (Component c in go.comps.ToArray()) KillComponent(c);
				go.destroyed = true;
				if (go.transform.parentT != null) go.transform.parentT.kids.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Component c) { KillComponent(c); c.gameObject.comps.Remove(c); }
			else obj.destroyed = true;
		}

		static void KillComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.live) { mb.live = false; CallMessage(mb, "OnDisable"); }
				if (mb.awoken) CallMessage(mb, "OnDestroy");
				StopCoroutines(mb, null);
				invokes.RemoveAll(i => i.who == mb);
			}
			c.destroyed = true;
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string method)
		{
			if (!mb || mb.gameObject.asset || !mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = mb, method = method };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour mb, string method)
		{
			foreach (Coroutine c in coroutines) if (c.owner == mb && (method == null || c.method == method)) c.done = true;
		}

		// phase 0: after Update; 1: end of frame; 2: after FixedUpdate
		static void Resume(int phase)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				object w = c.waitFor;
				bool ready = phase == 1 ? w is WaitForEndOfFrame : phase == 2 ? w is WaitForFixedUpdate
					: w == null ? c.resumeFrame <= Time.frameCount && Time.time >= c.resumeAt - 1e-4f
					: w is WWW www ? www.isDone : w is AsyncOperation op && op.isDone;
				if (ready) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		static void Step(Coroutine c)
		{
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { Report(ex); c.done = true; return; }
				if (c.done) return;
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count > 0) continue;
					c.done = true;
					Coroutine w = c.waiter;
					if (w != null && !w.done && w.waitFor == c) Step(w);
					return;
				}
				object y = top.Current;
				c.waitFor = null; c.resumeAt = 0; c.resumeFrame = Time.frameCount + 1;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				if (y is Coroutine child) { if (child.done) continue; child.waiter = c; c.waitFor = child; return; }
				if (y is WaitForSeconds s) c.resumeAt = Time.time + s.seconds;
				else if (y is WaitForEndOfFrame || y is WaitForFixedUpdate || y is WWW || y is AsyncOperation) c.waitFor = y;
				return;
			}
		}

		// ---- reflection: script messages, component types ----
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static bool loadedAll;

		static MethodInfo Message(Type t, string name) { MethodInfo m = Method(t, name, false); return m != null && m.GetParameters().Length == 0 ? m : null; }
		static void CallMessage(MonoBehaviour mb, string name) { if (Message(mb.GetType(), name) is MethodInfo m) Call(mb, m, null); }

		// The script method of that name (any visibility, 0 or 1 parameter), the one-parameter form first when there is an argument.
		internal static MethodInfo Method(Type type, string name, bool withArg)
		{
			string key = type.FullName + ":" + name + ":" + withArg;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			MethodInfo zero = null, one = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethod) continue;
					int n = m.GetParameters().Length;
					if (n == 0 && zero == null) zero = m;
					if (n == 1 && one == null) one = m;
				}
			return methods[key] = withArg ? one ?? zero : zero ?? one;
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1 && (args == null || args[0] == null) && ps[0].ParameterType.IsValueType)
				args = new[] { Activator.CreateInstance(ps[0].ParameterType) };
			else if (ps.Length == 1 && args == null) args = new object[1];
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException ex) { Report(ex.InnerException); }
			catch (ArgumentException ex) { Report(ex); }
			return null;
		}

		internal static void Report(Exception ex)
		{
			string at = "";
			foreach (string line in (ex.StackTrace ?? "").Split('\n'))
				if (line.Trim().StartsWith("at ")) { at = " (" + line.Trim().Substring(3).Split(new[] { " in " }, StringSplitOptions.None)[0] + ")"; break; }
			Console.WriteLine("exception: " + ex.GetType().Name + ": " + ex.Message + at);
		}

		// A component type by its simple name, from the loaded assemblies and the DLLs beside the program.
		internal static Type FindType(string name)
		{
			if (types.TryGetValue(name, out Type t)) return t;
			t = Search(name);
			if (t == null && !loadedAll)
			{
				loadedAll = true;
				var have = new HashSet<string>();
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) have.Add(a.GetName().Name);
				foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
					if (!have.Contains(Path.GetFileNameWithoutExtension(dll)))
						try { Assembly.LoadFrom(dll); } catch (Exception) { }
				t = Search(name);
			}
			return types[name] = t;
		}

		static Type Search(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try { all = a.GetTypes(); } catch (ReflectionTypeLoadException ex) { all = ex.Types; }
				foreach (Type t in all)
					if (t != null && (t.Name == name || t.FullName == name) && typeof(Object).IsAssignableFrom(t) && !t.IsAbstract) return t;
			}
			return null;
		}
	}
}
