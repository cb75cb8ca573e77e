using System;
using System.Globalization;
using UnityEngine;

// The start: loads Boot, then turns each typed line into taps, keys and frames, and prints what
// the game computed after it. Each input is followed by a quarter second of play, time for a move.
Scenes.Register();
Engine.LoadLevel("Boot");
Console.WriteLine("tap X Y | press X Y | move X Y | release | key left/right/down/escape/space | wait SECONDS | quit");
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
	if (words.Length == 0)
		continue;
	switch (words[0])
	{
		case "tap":
			Engine.Press(Number(1), Number(2));
			Engine.Frame();
			Engine.Release();
			Engine.Frame();
			break;
		case "press":
			Engine.Press(Number(1), Number(2));
			Engine.Frame();
			break;
		case "move":
			Engine.Move(Number(1), Number(2));
			Engine.Frame();
			break;
		case "release":
			Engine.Release();
			Engine.Frame();
			break;
		case "key":
			Engine.Key(words[1]);
			Engine.Frame();
			break;
		case "wait":
			Engine.Run(Number(1));
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			continue;
	}
	if (words[0] != "wait")
		Engine.Run(0.25f);
	var main = Camera.main?.GetComponent<MainScript>();
	var chara = GameObject.Find("CHARA");
	Console.WriteLine(FormattableString.Invariant($"scene {Engine.SceneName} | time {Time.time:0.00} | chara {(chara != null ? chara.transform.position.ToString() : "-")} | score {main?.score} | coins {MainScript.coins} | food {MainScript.lifeTimer:0.00} | dead {MainScript.dead} | round over {MainScript.noMoreMovement}"));
}
