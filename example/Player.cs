using System;
using System.Collections.Generic;
using System.Globalization;
using CnControls;
using UnityEngine;

// The start's devices: each typed command is one of these calls, and the tests make the same calls.
public static class Player
{
	public const float Frame = 1f / 30;

	public static void Load(string level) { Engine.Load(level); }

	// Plays the given seconds at 30 frames a second.
	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Frame); i > 0; i--) Engine.Frame(Frame);
	}

	// Holds the left stick at x (-1 ... 1; 0 lets go).
	public static void Move(float x) { CnInputManager.SetAxis("Horizontal", x); }

	// Touches the right stick and holds it dx, dy pixels from its base.
	public static void Aim(float dx, float dy)
	{
		var stick = Stick();
		stick.transform.parent.gameObject.active = true;
		stick.transform.localPosition = new Vector3(dx, dy, 0);
		CnInputManager.SetAxis("Horizontal2", Math.Clamp(dx / 100, -1, 1));
		CnInputManager.SetAxis("Vertical2", Math.Clamp(dy / 100, -1, 1));
	}

	// Lets the right stick go: a drawn arrow flies.
	public static void Release()
	{
		Aim(0, 0);
		Stick().transform.parent.gameObject.active = false;
	}

	// Taps the right stick without dragging, for one frame.
	public static void Jump()
	{
		Aim(0, 0);
		Engine.Frame(Frame);
		Release();
	}

	// Presses the screen on the active object of that name, for one frame.
	public static bool Tap(string name)
	{
		var target = GameObject.Find(name);
		if (!target) return false;
		Input.Press(target.transform.position);
		Engine.Frame(Frame);
		return true;
	}

	// The game time, the time scale and the level, then each active object (those named name, if given): its name,
	// world position, and the text of its TextMesh with its colour.
	public static List<string> Show(string name = null)
	{
		var lines = new List<string> { "time " + F(Time.time) + " timeScale " + F(Time.timeScale) + " level " + Application.loadedLevelName };
		foreach (var go in Engine.objects)
		{
			if (!go.activeInHierarchy || name != null && go.name != name) continue;
			Vector3 p = go.transform.position;
			string line = go.name + " " + F(p.x) + " " + F(p.y) + " " + F(p.z);
			var t = go.GetComponent<TextMesh>();
			if (t) line += " \"" + t.text + "\" (" + F(t.color.r) + " " + F(t.color.g) + " " + F(t.color.b) + " " + F(t.color.a) + ")";
			lines.Add(line);
		}
		return lines;
	}

	static GameObject Stick() { return Engine.objects.Find(g => g.name == "Stick2"); }
	static string F(float f) { return f.ToString("0.0", CultureInfo.InvariantCulture); }
}
