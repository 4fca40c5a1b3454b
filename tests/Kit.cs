// Shared test helpers: a clean engine per test, objects built by name, clicks, and scene hooks.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Kit
{
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	static Kit() { SceneManager.sceneLoaded += (s, m) => { if (scenes.TryGetValue(s.name, out Action a)) a(); }; }

	/// <summary>Engine.Reset, the ad SDK stand-in cleared, a fixed random seed and no scene builders.</summary>
	public static void Reset()
	{
		Engine.Reset();
		AppodealAds.Unity.Api.Appodeal.Reset();
		UnityEngine.Random.InitState(1);
		scenes.Clear();
	}

	/// <summary>Builds a scene's objects whenever the game loads it.</summary>
	public static void OnScene(string name, Action build) { scenes[name] = build; }

	/// <summary>A named object, optionally under a parent, with the given components.</summary>
	public static GameObject Obj(string name, GameObject parent = null, params Type[] types)
	{
		var g = new GameObject(name, types);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		return g;
	}

	public static Text Text(string name, GameObject parent = null) => Obj(name, parent, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
	public static Image Image(string name, GameObject parent = null) => Obj(name, parent, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
	public static string Read(string name) => GameObject.Find(name).GetComponent<Text>().text;

	/// <summary>Selects the clicked button, by name, before its handler runs.</summary>
	public static void Click(string buttonName)
	{
		EventSystem.current.SetSelectedGameObject(GameObject.Find(buttonName) ?? new GameObject(buttonName));
	}

	/// <summary>Reports a purchase to the game as the store would; the billing stand-in itself never does.</summary>
	public static void Paid(string productId)
	{
		var e = (Action<GooglePurchase>)typeof(GoogleIABManager).GetField("purchaseSucceededEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		e?.Invoke(new GooglePurchase { productId = productId });
	}

	/// <summary>Stores the earliest next-show time as a minute that many minutes before the clock's, across the hour too.</summary>
	public static void NextShow(int minutesAgo, int sec)
	{
		PlayerPrefs.SetInt("amin", (DateTime.Now.Minute - minutesAgo + 60) % 60);
		PlayerPrefs.SetInt("asec", sec);
	}

	// An ad is due: the stored next-show time lies three minutes before the clock's.
	public static void AdDue() => NextShow(3, DateTime.Now.Second);

	public static AudioSource Sound(GameObject g, float seconds = 1)
	{
		var a = g.AddComponent<AudioSource>();
		a.clip = AudioClip.Create(g.name, (int)(seconds * 1000), 1, 1000, false);
		return a;
	}
}
