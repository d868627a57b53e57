using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: it does the engine's part. It registers the scenes, loads the first one, runs frames
/// and reads commands typed on stdin, one a line:
///   tap NAME | swipe up|down|left|right | touch X Y | key NAME | click LABEL | wait SECONDS
///   load SCENE | show NAME | quit
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.LoadScene("OpeningScene");
		Run(1);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			if (line == "quit") break;
			Command(line);
		}
	}

	public static void Command(string line)
	{
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space), arg = space < 0 ? "" : line.Substring(space + 1).Trim();
		switch (verb)
		{
			case "tap": Host.Tap(arg); break;
			case "swipe": Host.Swipe(arg); break;
			case "touch":
				string[] xy = arg.Split(' ');
				Host.Touch(new Vector2(float.Parse(xy[0]), float.Parse(xy[1])));
				break;
			case "key":
				KeyCode key;
				if (Enum.TryParse(arg, true, out key)) Host.PressKey(key);
				else Console.WriteLine("No key " + arg);
				break;
			case "click": Host.ClickGUI(arg); break;
			case "wait": Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); return;
			case "load": Application.LoadLevel(arg); break;
			case "show":
				GameObject go = GameObject.Find(arg) ?? FindAny(arg);
				if (go == null) Console.WriteLine("No object named " + arg);
				else Show(go.transform, "");
				return;
			default: Console.WriteLine("Commands: tap NAME, swipe DIR, touch X Y, key NAME, click LABEL, wait SECONDS, load SCENE, show NAME, quit"); return;
		}
		Run(0.5f);
	}

	static string screen;

	/// <summary>Runs the frames, printing each screen that comes up.</summary>
	static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += Time.fixedDeltaTime)
		{
			Watch();
			Host.Frame();
		}
		Watch();
	}

	static void Watch()
	{
		GameObject controls = GameObject.Find("CameraControls");
		if (controls == null) return;
		CameraControl cameras = controls.GetComponent<CameraControl>();
		Camera current = cameras.GetCurrentCamera();
		int i = current == null ? -1 : Array.IndexOf(cameras.cameras, current);
		string now = i >= 0 ? cameras.screens[i] : current != null && current == cameras.gameCamera ? "GameCamera" : null;
		if (now != null && now != screen) Console.WriteLine("Screen " + now);
		screen = now;
	}

	/// <summary>An object by name, active or not.</summary>
	static GameObject FindAny(string name)
	{
		return ((GameObject[])Resources.FindObjectsOfTypeAll(typeof(GameObject))).FirstOrDefault(g => g.name == name);
	}

	static void Show(Transform t, string indent)
	{
		Renderer r = t.GetComponent<Renderer>();
		Console.WriteLine(indent + t.name + ": " + (t.gameObject.activeInHierarchy ? "active" : "inactive")
			+ (r == null ? "" : ", renderer " + (r.enabled ? "on" : "off") + ", material " + (r.material == null ? "none" : r.material.name)));
		foreach (Transform child in t) Show(child, indent + "  ");
	}
}
