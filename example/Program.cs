// The start: plays the host's part of Unity. Loads the first scene, then reads one command a line
// from standard input until it ends: wait S, click NAME, drag NAME DX DY, key escape, load SCENE,
// show.
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Host.LoadLevel("Loading");
		string line;
		while((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if(line.Length == 0) continue;
			Console.WriteLine("> " + line);
			string[] words = line.Split(' ');
			string rest = line.Substring(words[0].Length).Trim();
			float seconds, dx = 0, dy = 0;
			if(words[0] == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				Host.Run(seconds);
			else if(words[0] == "click" && Active(rest))
				Host.Click(Active(rest));
			else if(words[0] == "drag" && words.Length > 3 && Number(words[words.Length - 2], ref dx) && Number(words[words.Length - 1], ref dy)
				&& Active(string.Join(" ", words, 1, words.Length - 3)))
				Host.Drag(Active(string.Join(" ", words, 1, words.Length - 3)), dx, dy);
			else if(line == "key escape")
				Host.Key(KeyCode.Escape);
			else if(words[0] == "load")
			{
				if(!Host.LoadLevel(rest)) Console.WriteLine("no scene named " + rest);
			}
			else if(line == "show")
				Console.Write(Host.Show());
			else if(words[0] == "click" || words[0] == "drag")
				Console.WriteLine("no active object named that: " + line);
			else
				Console.WriteLine("unknown command: " + line + " (wait S, click NAME, drag NAME DX DY, key escape, load SCENE, show)");
		}
		Host.Quit();
	}

	static GameObject Active(string name) { return GameObject.Find(name); }

	static bool Number(string word, ref float value) { return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value); }
}
