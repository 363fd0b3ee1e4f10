// The start: does Unity's part. It builds the root objects of each scene the engine asks for (Scenes/<name>.scene,
// in the view format), from the opening ("Loading") as a player's copy starts, points the servers' addresses at this
// machine, runs frames, and reads typed commands from stdin, one a line, until the input ends:
//   click <path>        OnClick to that object (SendMessage, as NGUI's camera does); not when its collider is disabled
//   tap <path>          a 3D tap: the next frame's Physics.Raycast hits that object
//   tap <path> at <x>,<y>  the same, touching that screen point (pixels from the bottom left; else the centre)
//   type <path> <text>  types into the UIInput at path (then the enter key)
//   write <path> <text> types into the UIInput at path without the enter key (the keyboard closed, another button hit)
//   drag <from> <to>    a drag from one object dropped on another (OnPress, OnDrag, then OnPress(false) and OnDrop); not from a disabled collider
//   choose <path> <item> picks an item of the UIPopupList at path (its drop-down)
//   key <name>          presses a key for one frame (Escape: the phone's back key)
//   show [path]         prints the active labels and sprite names under path (every root without one)
//   reply <cmd> <json>  the game-server stand-in answers cmd with these params (an EXTENSION_RESPONSE)
//   drop                the game server drops the connection
//   wait <seconds>      runs frames for that much game time
// After each command it runs frames for 0.1 s of game time. <path> is an object path from a root, e.g. "UI Root/Mail".
// Each request the game-server stand-in gets prints as "request: <cmd> <json>".
// Settings (the game's own addresses are never used):
//   --server=<address>     the game server's address (default 127.0.0.1), as the sign-in service lists it
//   --account=<name>:<pw>  an account the sign-in service has, whose player has a role on the game server (repeatable)
//   --version=<v>          the client version the sign-in service calls current (default: any; the client is "3")
//   --maintenance=<text>   the server is listed as under maintenance, with this text
//   --no-server            the sign-in service lists no server
//   --update=<dir>         the update server's folder (default Update/ beside the start), read through file://
//   --storage=<dir>        the phone's storage (update files, PlayerPrefs), kept between runs; default: a fresh
//                          folder for this run only, as a new install
// The sign-in stand-in listens on 127.0.0.1 (a free port) and SdkInit's addresses point at it.
// It ends when the input ends or the game calls Application.Quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Sfs2X;
using Sfs2X.Entities.Data;
using SignIn;
using UnityEngine;

static class Program
{
	// the game server's roles: accounts whose player has created a role (a new account has none until User.createUserRole)
	static readonly Dictionary<string, int> roles = new Dictionary<string, int>();
	static string signedIn;

	static int Main(string[] args)
	{
		string server = "127.0.0.1", storage = null, update = System.IO.Path.Combine(AppContext.BaseDirectory, "Update");
		foreach (string a in args)
		{
			string v = a.Contains('=') ? a.Substring(a.IndexOf('=') + 1) : "";
			if (a.StartsWith("--server=")) server = v;
			else if (a.StartsWith("--storage=")) storage = System.IO.Path.GetFullPath(v);
			else if (a.StartsWith("--update=")) update = System.IO.Path.GetFullPath(v);
			else if (a.StartsWith("--version=")) SignInServer.CurrentVersion = v;
			else if (a.StartsWith("--maintenance=")) { SignInServer.ServerCondition = 0; SignInServer.ServerDescription = v; }
			else if (a == "--no-server") SignInServer.ServerListed = false;
			else if (!a.StartsWith("--account=")) Console.WriteLine("note: unknown setting " + a);
		}
		bool fresh = storage == null;
		storage = fresh ? Directory.CreateTempSubdirectory("selsaren-").FullName : Directory.CreateDirectory(storage).FullName;
		Engine.PlayerPrefsFile = System.IO.Path.Combine(storage, "PlayerPrefs.json");

		Engine.ResourcesRoot = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
		Engine.SceneBuilder = BuildScene;
		GameServer.Host = server;
		GameServer.LoginHandler = Login;
		GameServer.RequestReceived += r =>
		{
			Console.WriteLine("request: " + r);
			if (r.Cmd == "User.createUserRole" && signedIn != null && !roles.ContainsKey(signedIn)) roles[signedIn] = roles.Count + 1;
		};
		// the sign-in stand-in on this machine, and SdkInit's addresses pointed at it; the update server is a folder
		SignInServer.ServerIp = server;
		string signIn = SignInServer.Start(System.IO.Path.Combine(AppContext.BaseDirectory, "News"), GameServer.Port, 0, update) + SignInServer.ServicePath;
		foreach (string a in args)
			if (a.StartsWith("--account=") && a.IndexOf(':') > 0)
			{
				string[] account = a.Substring("--account=".Length).Split(new[] { ':' }, 2);
				SignInServer.Register(account[0], account[1]);
				roles[account[0]] = roles.Count + 1;
			}
		SetStatic("SdkInit", "g_verificationServer", signIn + "GetGameVersion");
		SetStatic("SdkInit", "g_VerifyServer", signIn + "clientLogin");
		SetStatic("SdkInit", "g_noticeServer", signIn + "GetGameNews");
		SetStatic("SdkInit", "g_updateServer", "file://" + update);
		SetStatic("UpdateSystem", "g_localPath", storage + "/");
		SetStatic("LoginServer", "serverIp", server);
		SetStatic("LoginServer", "serverPort", GameServer.Port);

		Application.LoadLevel("Loading");
		Engine.Run(0.1f);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			Command(line.Trim());
			Engine.Run(0.1f);
		}
		if (!Engine.QuitRequested) { Application.Quit(); Engine.Frame(1f / 30); }
		SignInServer.Stop();
		if (fresh) Directory.Delete(storage, true);
		return 0;
	}

	static void BuildScene(string name)
	{
		string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Scenes", name + ".scene");
		if (!File.Exists(file)) { Console.WriteLine("note: no scene " + name + ", nothing built"); return; }
		Engine.Build(File.ReadAllText(file), "scene " + name);
	}

	// The game server's check of a LoginRequest: the sign-in stand-in's accounts (a quick game makes a guest); the LOGIN
	// data's "userRoleId" is the account's role, 0 for an account that has not created one yet.
	static GameServer.LoginResult Login(string user, string password, string zone, ISFSObject param)
	{
		if (param.GetBool("isQuickGame") && string.IsNullOrEmpty(user)) user = SignInServer.NewQuickAccount(out password);
		if (!SignInServer.CheckLogin(user, password, out string error)) return GameServer.LoginResult.Error(error);
		signedIn = user;
		ISFSObject data = new SFSObject();
		data.PutInt("userRoleId", roles.TryGetValue(user, out int role) ? role : 0);
		return GameServer.LoginResult.Ok(data);
	}

	// A static field of a game class (left alone when the class is not in the build yet).
	static void SetStatic(string type, string field, object value)
	{
		FieldInfo f = System.Type.GetType(type + ", Game")?.GetField(field, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		if (f == null) { Console.WriteLine("note: no " + type + "." + field + " to set"); return; }
		f.SetValue(null, value);
	}

	static void Command(string line)
	{
		string[] parts = line.Split(new[] { ' ' }, 2);
		string arg = parts.Length > 1 ? parts[1].Trim() : "";
		switch (parts[0])
		{
			case "click":
				if (Find(arg) is GameObject target && Touchable(target, arg)) target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				break;
			case "tap":
				// "tap <path> at <x>,<y>": the touch at that screen point (pixels from the bottom left), else the centre
				Vector2 at = new Vector2(Screen.width / 2, Screen.height / 2);
				int a = arg.LastIndexOf(" at ");
				string[] xy = a > 0 ? arg.Substring(a + 4).Split(',') : new string[0];
				if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
					&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
				{
					at = new Vector2(x, y);
					arg = arg.Substring(0, a);
				}
				if (Find(arg) is GameObject tapped)
				{
					if (tapped.GetComponent<Collider>() == null) Console.WriteLine("note: " + arg + " has no collider, a raycast cannot hit it");
					Engine.Tap(tapped, at);
				}
				break;
			case "type":
			case "write":
				Type(arg, parts[0] == "type");
				break;
			case "drag":
				Drag(arg);
				break;
			case "choose":
				Choose(arg);
				break;
			case "key":
				if (Enum.TryParse(arg, true, out KeyCode key)) Engine.Key(key);
				else Console.WriteLine("note: no key " + arg);
				break;
			case "drop":
				GameServer.LoseConnection("unknown");
				break;
			case "show":
				ViewCommands.Show(arg);
				break;
			case "reply":
				string[] reply = arg.Split(new[] { ' ' }, 2);
				if (reply[0].Length == 0) { Console.WriteLine("note: reply takes a command and its params as JSON"); break; }
				if (!GameServer.IsClientConnected) Console.WriteLine("note: no client is connected to the game server");
				try { GameServer.Reply(reply[0], reply.Length > 1 ? reply[1] : ""); }
				catch (Exception ex) { Console.WriteLine("note: reply params: " + ex.Message); }
				break;
			case "wait":
				if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Engine.Run(seconds);
				else Console.WriteLine("note: wait takes seconds");
				break;
			default:
				Console.WriteLine("note: unknown command " + parts[0]);
				break;
		}
	}

	// "type <path> <text>": the path is the shortest leading part that names an object with a UIInput.
	static void Type(string arg, bool enter)
	{
		for (int i = arg.IndexOf(' '); i > 0; i = arg.IndexOf(' ', i + 1))
		{
			GameObject go = GameObject.Find(arg.Substring(0, i));
			if (go != null && go.GetComponent<UIInput>() != null) { ViewCommands.Type(arg.Substring(0, i), arg.Substring(i + 1), enter); return; }
		}
		Console.WriteLine("note: type takes the path of an input and the text");
	}

	// "drag <from> <to>": what NGUI's camera sends when a finger presses one object, moves, and lifts over another:
	// OnPress(true) and OnDrag to the pressed object, a frame later OnPress(false) to it and OnDrop(pressed) to the other.
	static void Drag(string arg)
	{
		for (int i = arg.IndexOf(' '); i > 0; i = arg.IndexOf(' ', i + 1))
		{
			GameObject from = GameObject.Find(arg.Substring(0, i)), to = GameObject.Find(arg.Substring(i + 1));
			if (from == null || to == null) continue;
			if (!Touchable(from, arg.Substring(0, i))) return;
			from.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			from.SendMessage("OnDrag", Vector2.zero, SendMessageOptions.DontRequireReceiver);
			Engine.Run(0.1f);
			from.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			to.SendMessage("OnDrop", from, SendMessageOptions.DontRequireReceiver);
			return;
		}
		Console.WriteLine("note: drag takes the paths of two active objects");
	}

	// "choose <path> <item>": as Type, the path is the shortest leading part that names a UIPopupList.
	static void Choose(string arg)
	{
		for (int i = arg.IndexOf(' '); i > 0; i = arg.IndexOf(' ', i + 1))
		{
			GameObject go = GameObject.Find(arg.Substring(0, i));
			UIPopupList list = go != null ? go.GetComponent<UIPopupList>() : null;
			if (list == null) continue;
			string item = arg.Substring(i + 1);
			if (list.items.Contains(item)) list.selection = item;
			else Console.WriteLine("note: " + arg.Substring(0, i) + " has no item " + item);
			return;
		}
		Console.WriteLine("note: choose takes the path of a popup list and an item");
	}

	// NGUI's camera only hits enabled colliders: the game disables a button's collider to refuse it
	static bool Touchable(GameObject go, string path)
	{
		Collider c = go.GetComponent<Collider>();
		if (c != null && !c.enabled) Console.WriteLine("note: " + path + " has its collider disabled, a touch cannot reach it");
		return c == null || c.enabled;
	}

	static GameObject Find(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go == null) Console.WriteLine("note: no active object " + path);
		return go;
	}
}
