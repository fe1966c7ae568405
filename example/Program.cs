using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does the engine's part on its stand-in. It builds the level (the first argument is its
/// number, 3 when none is given) and runs it on typed input, one command a line:
/// wait S, click X Y, key escape, move NAME X Y Z, show.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.loadedLevel = args.Length > 0 ? int.Parse(args[0]) : 3;
		Level.Build();
		for (string line; (line = Console.ReadLine()) != null;)
			Run(line);
	}

	static float[] Numbers(string[] words, int from)
	{
		float[] values = new float[words.Length - from];
		for (int i = 0; i < values.Length; i++)
			if (!float.TryParse(words[from + i], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
				return null;
		return values;
	}

	static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] n;
		if (w.Length == 0)
			return;
		if (w[0] == "wait" && w.Length == 2 && (n = Numbers(w, 1)) != null)
			Engine.Run(n[0]);
		else if (w[0] == "click" && w.Length == 3 && (n = Numbers(w, 1)) != null)
		{
			Input.Click(n[0], n[1]);
			Engine.Frame();
		}
		else if (w[0] == "key" && w.Length == 2 && w[1] == "escape")
		{
			Input.ReleaseKey(KeyCode.Escape);
			Engine.Frame();
		}
		else if (w[0] == "move" && w.Length >= 5 && (n = Numbers(w, w.Length - 3)) != null)
		{
			string name = string.Join(" ", w, 1, w.Length - 4);
			GameObject g = GameObject.Find(name);
			if (g == null)
				Console.WriteLine("no live object named " + name);
			else
				g.transform.position = new Vector3(n[0], n[1], n[2]);
		}
		else if (w[0] == "show" && w.Length == 1)
			Show();
		else
			Console.WriteLine("not understood: " + line);
	}

	static void Show()
	{
		GameObject main = GameObject.FindWithTag("MainCamera");
		foreach (GameObject g in Engine.Live)
		{
			string line = g.name;
			if (main != null)
			{
				Vector3 p = main.camera.WorldToScreenPoint(g.transform.position);
				line += string.Format(" screen ({0:F0}, {1:F0})", p.x, p.y);
			}
			line += " at " + g.transform.position + " facing " + g.transform.forward;
			TextMesh text = g.GetComponent<TextMesh>();
			if (text != null)
				line += " text \"" + text.text + "\"";
			Console.WriteLine(line);
		}
		Console.WriteLine("time scale " + Time.timeScale + ", level " + Application.loadedLevel);
	}
}
