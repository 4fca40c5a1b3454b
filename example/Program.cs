// The host's part, and no more: loads the first scene, builds on each scene load the objects that
// the language and menu scenes need on this path, taps English as a player would, runs frames and
// prints each scene's name and the texts on screen.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	static GameObject Text(string name, string text)
	{
		var g = new GameObject(name, typeof(RectTransform), typeof(Text));
		g.GetComponent<Text>().text = text;
		return g;
	}

	static void Main()
	{
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			Console.WriteLine("scene: " + scene.name);
			if (scene.name == "language")
				new GameObject("language", typeof(AudioSource), typeof(language)).GetComponent<language>().check =
					GameObject.Find("language").GetComponent<AudioSource>();
			if (scene.name == "menu")
			{
				new GameObject("lng", typeof(lng));
				new GameObject("UI", typeof(UI_shooter));
				new GameObject("btn_main", typeof(btn_main));
				new GameObject("click5", typeof(AudioSource));
				new GameObject("rating", typeof(Result));
				new GameObject("fishwnd", typeof(FishWnd));
				new GameObject("lakeinfo", typeof(LakeInfo));
				Text("1btn_single_txt", "ИГРАТЬ");
				Text("money_txt", "");
			}
		};
		new GameObject("start", typeof(start));
		Engine.Step();
		Console.WriteLine("tap: English");
		UnityEngine.Object.FindObjectOfType<language>().onEng();
		Engine.Step(3);
		foreach (string name in new[] { "1btn_single_txt", "money_txt" })
			Console.WriteLine($"  {name}: {GameObject.Find(name).GetComponent<Text>().text}");
	}
}
