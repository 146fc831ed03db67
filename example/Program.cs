// The host's part, as a Unity player would do it: loads the "start" scene, then reads one command a
// line and turns it into input, frames and printed screens (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Host.Output = Console.Out;
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) { }
	}

	/// <summary>Registers the scenes and loads "start", with the mouse up and no key pressed.</summary>
	public static void Start()
	{
		Scenes.Register();
		Host.Launch("start");
		Host.Frame();
	}

	/// <summary>Runs one command; false once the run is over (quit, or Application.Quit).</summary>
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "click":
				Button button = Reachable().Where(go => go.name == arg).Select(go => go.GetComponent<Button>()).FirstOrDefault(b => b != null);
				if (button == null) Say("no button " + arg); else button.onClick.Invoke();
				break;
			case "down":
			case "up":
				EventTrigger trigger = Reachable().Where(go => go.name == arg).Select(go => go.GetComponent<EventTrigger>()).FirstOrDefault(t => t != null);
				if (trigger == null) Say("nothing to press at " + arg);
				else if (words[0] == "down") trigger.OnPointerDown(new PointerEventData());
				else trigger.OnPointerUp(new PointerEventData());
				break;
			case "aim":
				float[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				Host.MousePosition = new Vector3(xy[0], xy[1], 0);
				break;
			case "press": Host.MouseHeld = true; Host.Frame(); break;
			case "release": Host.MouseHeld = false; Host.Frame(); break;
			case "key": Host.Key = (KeyCode)Enum.Parse(typeof(KeyCode), arg); Host.Frame(); break;
			case "wait":
				float seconds = float.Parse(arg, CultureInfo.InvariantCulture);
				for (int i = 0; i < Math.Round(seconds / 0.02f) && !Host.QuitRequested; i++) Host.Frame();
				break;
			case "show":
				foreach (GameObject go in Active())
				{
					Image image = go.GetComponent<Image>();
					if (image != null) Say(Path(go) + " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
					Text text = go.GetComponent<Text>();
					if (text == null) continue;
					BaseVertexEffect effect = go.GetComponent<BaseVertexEffect>();
					Say(Path(go) + " = " + text.text + (effect == null ? "" : " " + Shade(effect)));
				}
				break;
			case "look":
				foreach (GameObject go in Active())
					if (arg == "" || go.name == arg) Say(Path(go) + " " + (Vector2)go.transform.position);
				break;
			case "quit": return false;
			default: Say("unknown command " + words[0]); break;
		}
		return !Host.QuitRequested;
	}

	// As the UI system does: the text's quad goes through its vertex effect; prints bottom and top colours.
	static string Shade(BaseVertexEffect effect)
	{
		var quad = new List<UIVertex>();
		foreach (float y in new[] { 0f, 0f, 1f, 1f }) quad.Add(new UIVertex { position = new Vector3(0, y, 0), color = Color.white });
		effect.ModifyVertices(quad);
		return "(bottom " + quad[0].color + ", top " + quad[2].color + ")";
	}

	static IEnumerable<GameObject> Active() { return Host.Scene().ToList(); }
	// As the UI system does: the front-most open screen (the last drawn) takes the pointer, so only its own
	// objects and what is drawn after it can be reached.
	static IEnumerable<GameObject> Reachable()
	{
		List<GameObject> active = Active().ToList();
		return active.Skip(Math.Max(0, active.FindLastIndex(Scenes.Screens.Contains)));
	}
	static string Path(GameObject go) { return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name; }
	static void Say(string line) { if (Host.Output != null) Host.Output.WriteLine(line); }
}
