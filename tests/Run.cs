/*
 * Plays the example's scenes as a player would: a fresh data folder, the splash, Skip, Home's Play
 * button and the tutorial, then frames and input.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Run
{
	/// <summary>A first launch on an empty data folder, at the splash.</summary>
	public static void Fresh()
	{
		string folder = Path.Combine(Path.GetTempPath(), "runner-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
		AudioListener.pause = false;
		Engine.quit = false;
		if (Engine.sceneNames.Count == 0) Scenes.Register();
		Engine.Load(0);
	}

	/// <summary>The program started again on the same data folder, at Home.</summary>
	public static void Relaunch() { Engine.Load(Engine.sceneNames.IndexOf("Home")); Program.Wait(1); }

	public static void Home() { Fresh(); Program.Wait(2.1f); Click("Skip"); Program.Wait(1); }

	public static Player_Script Game() { Home(); return Play(); }

	/// <summary>Home's Play button, then the tutorial; the run waits for its first tap.</summary>
	public static Player_Script Play()
	{
		Click("Play");
		Program.Wait(0.5f);
		Click("Tutorial");
		return Player_Script.manager;
	}

	/// <summary>The run started, with the player floating in place.</summary>
	public static Player_Script Float(Player_Script player)
	{
		Tap();
		player.GetComponent<Rigidbody2D>().gravityScale = 0;
		player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		return player;
	}

	/// <summary>The run started, with no obstacles coming and the player floating in place.</summary>
	public static Player_Script Quiet(Player_Script player)
	{
		Float(player).generator.CancelInvoke("CreateObstacle");
		return player;
	}

	public static void Click(string name) { Assert.True(Scenes.Click(name), name + " is not shown"); }

	public static void Tap(float x = 400, float y = 240)
	{
		Input.keysDown.Add(KeyCode.Space);
		Input.mouseButtonsDown.Add(0);
		Input.mousePosition = new Vector3(x, y, 0);
		Engine.Frame(1 / 30f);
	}

	public static void Key(KeyCode key) { Input.keysDown.Add(key); Engine.Frame(1 / 30f); }

	/// <summary>A clone of the prefab that has run its Start, then put on the target, and a frame for them to meet.</summary>
	public static GameObject Meet(GameObject prefab, Component target)
	{
		var go = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(8, 0, 0), Quaternion.identity);
		Engine.Frame(1 / 30f);
		go.transform.position = target.transform.position;
		Engine.Frame(1 / 30f);
		return go;
	}

	public static GameObject Find(string name) { return Scenes.Find(name); }
	public static string Text(string name) { return Find(name).GetComponent<UnityEngine.UI.Text>().text; }
	public static bool Shown(string name) { return Find(name).activeInHierarchy; }
}
