// The typed-command host: reads a player's commands (standard input or a script) and runs frames
// between them. screen, tap NAME, touch X Y, drag X1 Y1 X2 Y2 …, key back, wait SECONDS, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class CommandHost
{
	readonly TextWriter output;
	public CommandHost(TextWriter output) { this.output = output; }

	// Describes a component for the screen listing (null: nothing to show). Builders of other
	// scenes may add theirs (board cells, plug-in sprites…).
	public static readonly List<Func<Component, string>> Describers = new List<Func<Component, string>>
	{
		c => c is TextMesh t && t.text != "" ? "text \"" + t.text + "\"" : null,
		c => c is tk2dBaseSprite s ? "sprite " + (s.CurrentSprite.name != "" ? s.CurrentSprite.name : "(no art)") : null,
	};
	// Objects with one of these components are listed without their children (a describer tells
	// what they hold, e.g. the board's cells).
	public static readonly List<Type> Folded = new List<Type>();

	public void Run(TextReader input, bool echo)
	{
		string line;
		while (!EngineHost.QuitRequested && (line = input.ReadLine()) != null)
		{
			if (echo) output.WriteLine("> " + line);
			if (!Execute(line)) break;
		}
		if (EngineHost.QuitRequested) output.WriteLine("(the game quit)");
	}

	// One command; false for quit.
	public bool Execute(string line)
	{
		string trimmed = line.Trim();
		if (trimmed == "" || trimmed.StartsWith("#")) return true;
		int space = trimmed.IndexOf(' ');
		string command = space < 0 ? trimmed : trimmed.Substring(0, space);
		string rest = space < 0 ? "" : trimmed.Substring(space + 1);
		string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (command)
		{
			case "quit": return false;
			case "screen": PrintScreen(); break;
			case "tap": Tap(rest); break;
			case "key":
				if (rest != "back") { Error("unknown key '" + rest + "' (only: back)"); break; }
				EngineHost.PressKey(KeyCode.Escape);
				Settle();
				break;
			case "wait":
				if (words.Length != 1 || !Number(words[0], out float seconds) || seconds < 0) { Error("wait takes a number of seconds"); break; }
				EngineHost.RunSeconds(seconds);
				break;
			case "touch":
			case "drag":
				Finger(command, words);
				break;
			default: Error("unknown command '" + command + "' (screen, tap NAME, touch X Y, drag X1 Y1 X2 Y2 …, key back, wait SECONDS, quit)"); break;
		}
		return true;
	}

	// Two frames after an action: one for it to take effect (a scene it loads comes at the end of
	// that frame), one for what it started to run.
	static void Settle() { EngineHost.Frame(); EngineHost.Frame(); }

	void Error(string message) { output.WriteLine("error: " + message); }

	static bool Number(string s, out float v) { return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v); }

	void Tap(string name)
	{
		if (name == "") { Error("tap needs a button name"); return; }
		if (EngineHost.TapGuiButton(name)) { Settle(); return; }
		tk2dButton b = Tk2dButtons().FirstOrDefault(p => p.Key == name).Value;
		if (b != null && b.Tap()) { Settle(); return; }
		Error("no button '" + name + "' to tap now");
	}

	// The tk2d buttons that can be tapped now, in scene order, by their object's name; a name
	// that repeats is told apart as NAME#2, NAME#3…
	static List<KeyValuePair<string, tk2dButton>> Tk2dButtons()
	{
		var list = new List<KeyValuePair<string, tk2dButton>>();
		foreach (GameObject go in EngineHost.SceneObjects.Where(g => g.activeInHierarchy))
			foreach (tk2dButton b in go.GetComponents<tk2dButton>().Where(b => b.enabled && b.messageName != ""))
			{
				int n = list.Count(p => p.Value.name == go.name) + 1;
				list.Add(new KeyValuePair<string, tk2dButton>(n == 1 ? go.name : go.name + "#" + n, b));
			}
		return list;
	}

	void Finger(string command, string[] words)
	{
		var points = new List<Vector2>();
		for (int i = 0; i + 1 < words.Length; i += 2)
		{
			if (!Number(words[i], out float x) || !Number(words[i + 1], out float y)) break;
			points.Add(new Vector2(x, y));
		}
		bool ok = words.Length % 2 == 0 && points.Count * 2 == words.Length && (command == "touch" ? points.Count == 1 : points.Count >= 2);
		if (!ok) { Error(command == "touch" ? "touch takes X Y" : "drag takes X1 Y1 X2 Y2 …"); return; }
		EngineHost.TouchDown(points[0]);
		foreach (Vector2 p in points.Skip(1)) EngineHost.TouchMove(p);
		EngineHost.TouchUp();
		for (int i = 0; i < points.Count + 2; i++) EngineHost.Frame();
	}

	// What a player sees: the active objects that show something, and what can be tapped.
	void PrintScreen()
	{
		output.WriteLine("scene " + Application.loadedLevelName + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
		foreach (GameObject go in EngineHost.SceneObjects.Where(g => g.transform.parent == null && g.activeSelf))
			PrintTree(go.transform, "");
		if (EngineHost.GuiLabels.Count > 0) output.WriteLine("labels: " + string.Join(" | ", EngineHost.GuiLabels));
		output.WriteLine("buttons: " + string.Join(" | ", EngineHost.GuiButtons.Concat(Tk2dButtons().Select(p => p.Key))));
	}

	void PrintTree(Transform t, string path)
	{
		path = path == "" ? t.name : path + "/" + t.name;
		var shown = new List<string>();
		foreach (Component c in t.gameObject.GetComponents<Component>())
			foreach (var describe in Describers)
			{
				string d = describe(c);
				if (d != null) shown.Add(d);
			}
		if (shown.Count > 0) output.WriteLine("  " + path + ": " + string.Join(", ", shown));
		if (Folded.Any(f => t.GetComponent(f) != null)) return;
		foreach (Transform child in t)
			if (child.gameObject.activeSelf) PrintTree(child, path);
	}
}
