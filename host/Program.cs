// The start: does Unity's part. It builds the root objects of each scene the engine asks for (Scenes/<name>.scene,
// in the view format), runs frames, and reads typed commands from stdin, one a line, until the input ends:
//   click <path>     OnClick to that object (SendMessage, as NGUI's camera does)
//   tap <path>       a 3D tap: the next frame's Physics.Raycast hits that object
//   wait <seconds>   runs frames for that much game time
//   type <path> <text>  types into the UIInput there       show [path]  prints the visible labels and sprites under path
//   reply (not available yet)
// After each command it runs frames for 0.1 s of game time. <path> is an object path from a root, e.g. "UI Root/Mail".
// It ends when the input ends or the game calls Application.Quit.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

static class Program
{
	static int Main()
	{
		Engine.ResourcesRoot = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
		Engine.SceneBuilder = BuildScene;
		Application.LoadLevel("Game");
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
		return 0;
	}

	static void BuildScene(string name)
	{
		string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Scenes", name + ".scene");
		if (!File.Exists(file)) { Console.WriteLine("note: no scene " + name + ", nothing built"); return; }
		Engine.Build(File.ReadAllText(file), "scene " + name);
	}

	static void Command(string line)
	{
		string[] parts = line.Split(new[] { ' ' }, 2);
		string arg = parts.Length > 1 ? parts[1].Trim() : "";
		switch (parts[0])
		{
			case "click":
				if (Find(arg) is GameObject target) target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				break;
			case "tap":
				if (Find(arg) is GameObject tapped)
				{
					if (tapped.GetComponent<Collider>() == null) Console.WriteLine("note: " + arg + " has no collider, a raycast cannot hit it");
					Engine.Tap(tapped);
				}
				break;
			case "wait":
				if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Engine.Run(seconds);
				else Console.WriteLine("note: wait takes seconds");
				break;
			case "type":
				// the path may hold spaces ("UI Root/..."): the longest leading words that name an object
				int cut = arg.Length;
				while (cut > 0 && GameObject.Find(arg.Substring(0, cut)) == null) cut = arg.LastIndexOf(' ', cut - 1);
				if (cut <= 0) cut = arg.IndexOf(' ') < 0 ? arg.Length : arg.IndexOf(' ');
				ViewCommands.Type(arg.Substring(0, cut), cut < arg.Length ? arg.Substring(cut + 1) : "");
				break;
			case "show":
				ViewCommands.Show(arg);
				break;
			case "reply":
				Console.WriteLine("note: " + parts[0] + " is not available yet");
				break;
			default:
				Console.WriteLine("note: unknown command " + parts[0]);
				break;
		}
	}

	static GameObject Find(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go == null) Console.WriteLine("note: no active object " + path);
		return go;
	}
}
