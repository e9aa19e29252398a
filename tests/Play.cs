using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays a scene as a user would: the example's layout, the stand-in's frames, taps and drags.
/// </summary>
static class Play {
	/// <summary>A fresh world with scene n loaded and its first frame run.</summary>
	public static void Load(int n) {
		Player.Reset();
		Layouts.Install();
		SceneManager.LoadScene(n);
		Player.Frame();
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static void Tap(string name) {
		Player.Click(Find(name));
		Player.Frame();
	}

	public static void Drag(string name, float x, float y) { Player.Drag(Find(name), x, y); }

	public static void Wait(float seconds) { Player.Run(seconds); }

	public static Vector3 Pos(string name) { return Find(name).transform.position; }

	public static float Alpha(string name) { return Find(name).GetComponent<SpriteRenderer>().color.a; }

	public static void At(float x, float y, string name) {
		Assert.Equal(x, Pos(name).x, 2);
		Assert.Equal(y, Pos(name).y, 2);
	}

	/// <summary>Taps NextBtn, which must be in view at (3.44, -2.29), and checks scene n loads.</summary>
	public static void Next(int n) {
		At(3.44f, -2.29f, "NextBtn");
		Tap("NextBtn");
		Player.Frame();
		Assert.Equal(n, Player.Scene);
	}

	/// <summary>What the action prints.</summary>
	public static string Output(Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
