/*
 * The start: registers the scenes in build order, loads scene 0 and plays commands read from
 * standard input, one a line: wait SECONDS, tap [X Y], key NAME, click NAME, show, quit.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Scene 0 is built and woken before the first command is read; between commands nothing runs,
	/// since only wait, tap and key advance frames.
	/// </summary>
	public static void Main()
	{
		Scenes.Register();
		Engine.Load(0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			switch (words[0])
			{
				case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
				case "tap":
					// Both Space and mouse button 0 are pressed, so scripts reading either see the
					// tap; Frame clears them at its end, so the press lasts one frame.
					Input.keysDown.Add(KeyCode.Space);
					Input.mouseButtonsDown.Add(0);
					Input.mousePosition = words.Length > 2 ? new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0) : new Vector3(Screen.width / 2, Screen.height / 2, 0);
					Engine.Frame(1 / 30f);
					break;
				case "key":
					KeyCode key;
					if (words.Length > 1 && Enum.TryParse(words[1], out key)) { Input.keysDown.Add(key); Engine.Frame(1 / 30f); }
					else Console.WriteLine("no key " + line.Substring(3).Trim());
					break;
				case "click":
					// The OnClick runs with no frame; a scene load or destroy it leaves happens on
					// the next frame.
					if (words.Length < 2 || !Scenes.Click(words[1])) Console.WriteLine("no active button " + line.Substring(5).Trim());
					break;
				case "show": Show(); break;
				case "quit": return;
				default: Console.WriteLine("commands: wait SECONDS, tap [X Y], key NAME, click NAME, show, quit"); break;
			}
		}
	}

	/// <summary>Frames of 1/30 s of real time.</summary>
	public static void Wait(float seconds)
	{
		// SECONDS times 30, rounded: 0.5 gives 15 frames, 0.01 gives none; it stops once
		// Application.Quit was called.
		for (int i = 0; i < Math.Round(seconds * 30) && !Engine.quit; i++) Engine.Frame(1 / 30f);
	}

	/// <summary>
	/// Lists the objects active in the hierarchy in the order they joined the scene; the state
	/// shown is a Text's text, else a Toggle's isOn, else an Image's fill.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("scene " + Engine.sceneName);
		foreach (GameObject go in Engine.objects.Where(g => g.activeInHierarchy))
		{
			string state = go.GetComponent<Text>() != null ? " \"" + go.GetComponent<Text>().text + "\""
				: go.GetComponent<Toggle>() != null ? " on=" + go.GetComponent<Toggle>().isOn
				: go.GetComponent<Image>() != null ? " fill=" + go.GetComponent<Image>().fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "";
			Console.WriteLine("  " + go.name + " " + go.transform.position + state);
		}
	}
}
