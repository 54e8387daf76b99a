using System;
using System.Globalization;

// The start: builds the levels, loads the one named (Game when none) and plays the commands typed on standard input.
Scenes.Register();
Player.Load(args.Length > 0 ? args[0] : "Game");
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0) continue;
	float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
	switch (w[0])
	{
		case "wait": Player.Wait(F(1)); break;
		case "move": Player.Move(F(1)); break;
		case "aim": Player.Aim(F(1), F(2)); break;
		case "release": Player.Release(); break;
		case "jump": Player.Jump(); break;
		case "tap": if (!Player.Tap(w[1])) Console.WriteLine("no " + w[1]); break;
		case "show": Console.WriteLine(string.Join("\n", Player.Show(w.Length > 1 ? w[1] : null))); break;
		default: Console.WriteLine("commands: wait S, move X, aim DX DY, release, jump, tap NAME, show [NAME]"); break;
	}
}
