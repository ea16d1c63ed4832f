// The host program: it plays Unity's part for the game's scripts. It builds a scene (Scenes.cs), runs
// the stand-in's frame loop, feeds it the commands typed on stdin and prints what the host sees.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Example
{
	public static void Main(string[] args)
	{
		Start(args);
		for (string line; (line = Console.ReadLine()) != null;) Run(line);
	}

	// args: the scene (menu, niveles, comic, nivel N, tutorial), then the options --lang LANGUAGE,
	// --platform PLATFORM, --screen WIDTHxHEIGHT and --data FOLDER.
	public static void Start(params string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Host.Reset();
		InputManager.globalData = new int[3];
		Host.levelLoader = Scenes.LoadIndex;
		int n = 1;
		for (int i = 1; i < args.Length; i++)
			switch (args[i])
			{
				case "--lang": Application.systemLanguage = Enum.Parse<SystemLanguage>(args[++i], true); break;
				case "--platform": Application.platform = Enum.Parse<RuntimePlatform>(args[++i], true); break;
				case "--screen":
					string[] size = args[++i].Split('x');
					Screen.width = int.Parse(size[0]);
					Screen.height = int.Parse(size[1]);
					break;
				case "--data": Application.persistentDataPath = args[++i]; break;
				default: n = int.Parse(args[i]); break;
			}
		if (args.Length == 0 || !Scenes.Load(args[0], n)) throw new ArgumentException("scenes: menu, niveles, comic, nivel N, tutorial");
	}

	// One command: press X Y, move X Y, release, key NAME, wait SECONDS, put OBJECT X Y, show OBJECT,
	// sprites. Input commands run one frame.
	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "press":
				Input.mouseDown = true;
				goto case "move";
			case "move":
				Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
				Host.Frame();
				break;
			case "release":
				Input.mouseDown = false;
				Host.Frame();
				break;
			case "key":
				Input.keys.Add(w[1].ToLowerInvariant());
				Host.Frame();
				Input.keys.Clear();
				break;
			case "wait":
				for (int i = (int)Math.Round(double.Parse(w[1]) * 60); i > 0; i--) Host.Frame();
				break;
			case "put":
				Transform t = Find(string.Join(" ", w[1..^2]))?.transform;
				if (t != null) t.position = new Vector3(float.Parse(w[^2]), float.Parse(w[^1]), t.position.z);
				break;
			case "show":
				Show(Find(string.Join(" ", w[1..])));
				break;
			case "sprites":
				foreach (UIObject s in Sprites()) Host.Print(s.frame + " " + s.position + " alpha " + s.alpha.ToString("0.##"));
				break;
			default:
				Host.Print("unknown command: " + line);
				break;
		}
	}

	// The UIToolkit sprites that are not hidden, not transparent and on the screen.
	public static IEnumerable<UIObject> Sprites() =>
		Host.Live<UIToolkit>().SelectMany(t => t.sprites).Where(s => !s.hidden && s.alpha > 0 && s.position.x < Screen.width && s.position.x + s.width > 0);

	// Where several objects share the name, the active one.
	static GameObject Find(string name)
	{
		GameObject o = Host.objects.Where(x => x.name == name).OrderBy(x => !x.active).FirstOrDefault();
		if (o == null) Host.Print("no object " + name);
		return o;
	}

	// Its position, rotation, active state and its components' public fields.
	static void Show(GameObject o)
	{
		if (o == null) return;
		Host.Print(o.name + " " + o.transform.position + " rotation " + o.transform.rotation + (o.active ? " active" : " inactive"));
		foreach (Component c in o.GetComponentsInChildren(typeof(Component)).Where(c => c.gameObject == o && !(c is Transform)))
			Host.Print("  " + c.GetType().Name + string.Concat(c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => " " + f.Name + "=" + Value(f.GetValue(c)))));
	}

	static string Value(object v) => v switch
	{
		null => "null",
		Object o => o == null ? "null" : o.name,
		string s => "\"" + s + "\"",
		IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Value)) + "]",
		_ => v.ToString()
	};
}
