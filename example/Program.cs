using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds each level's objects in code, attaches the scripts from src/
/// and runs frames of 0.02 s. The menu buttons are read from standard input, one a line.
/// </summary>
public class Program
{
	public static void Main()
	{
		MenuScript2 menu = Menu();
		Engine.Step(0.02f);
		Console.WriteLine("high score: " + GameObject.Find("highlbl").guiText.text);
		string line;
		while (!Engine.quit && Application.loadedLevelName == "" && (line = Console.ReadLine()) != null)
		{
			menu.gameObject.SendMessage(line.Trim());
			Run(50);
			GameObject[] objects = new[] { menu.loadingobj, menu.btnplay, menu.btnmoregames, menu.highobj, menu.sniperobj };
			Console.WriteLine("shown: " + string.Join(" ", objects.Where(o => o.activeSelf).Select(o => o.name)));
		}
		if (Application.loadedLevelName != "!!FPS Prefab Sandbox city")
		{
			return;
		}
		City();
		Transform camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		for (int frame = 1; frame <= 1500; frame++)
		{
			Run(1);
			if (frame == 1)
			{
				Console.WriteLine("bord1 " + GameObject.Find("bord1").transform.position + ", bord2 " + GameObject.Find("bord2").transform.position + ", camera " + camera.position);
			}
			if (frame % 50 == 0)
			{
				string cars = string.Join(" ", Cars().Select(c => c.tag + " z=" + c.transform.position.z.ToString("F1", CultureInfo.InvariantCulture)));
				Console.WriteLine(frame / 50 + " s: camera " + camera.position + "; cars: " + cars);
			}
		}
	}

	/// <summary>
	/// The menu level: the objects MenuScript2 finds by name, and one holding MenuScript2.
	/// </summary>
	public static MenuScript2 Menu()
	{
		new GameObject("highlbl").AddComponent<GUIText>();
		new GameObject("highscoresound").AddComponent<AudioSource>();
		new GameObject("btnselectsound").AddComponent<AudioSource>();
		MenuScript2 menu = new GameObject("menu").AddComponent<MenuScript2>();
		menu.loadingobj = new GameObject("loadingobj");
		menu.loadingobj.SetActiveRecursively(false);
		menu.btnplay = new GameObject("btnplay");
		menu.btnmoregames = new GameObject("btnmoregames");
		menu.highobj = new GameObject("highobj");
		menu.sniperobj = new GameObject("sniperobj");
		return menu;
	}

	/// <summary>
	/// The city level: a player car turned away from the camera that follows it, the two corner
	/// objects, and the traffic with its anchors on lanes and its prefabs held out of the scene.
	/// </summary>
	public static void City()
	{
		GameObject player = new GameObject("player");
		player.transform.rotation = Quaternion.Euler(0, 90, 0);
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 5, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollow>().target = player.transform;
		new GameObject("bord1").AddComponent<bord>().type = 1;
		new GameObject("bord2").AddComponent<bord>().type = 2;
		moveobj traffic = new GameObject("traffic").AddComponent<moveobj>();
		for (int i = 1; i <= 9; i++)
		{
			GameObject anchor = new GameObject("car" + i);
			anchor.transform.position = new Vector3(2 + 3 * ((i - 1) % 3), 0, -100 - 20 * ((i - 1) / 3));
			GameObject myanchor = new GameObject("mycar" + i);
			myanchor.transform.position = new Vector3(-2 - 3 * ((i - 1) % 3), 0, 100 + 20 * ((i - 1) / 3));
			GameObject prefab = new GameObject("cartogenerate" + i) { tag = Tag(i) };
			prefab.SetActiveRecursively(false);
			GameObject myprefab = new GameObject("mycartogenerate" + i) { tag = Tag(9 + i) };
			myprefab.SetActiveRecursively(false);
			typeof(moveobj).GetField("car" + i).SetValue(traffic, anchor);
			typeof(moveobj).GetField("mycar" + i).SetValue(traffic, myanchor);
			typeof(moveobj).GetField("cartogenerate" + i).SetValue(traffic, prefab);
			typeof(moveobj).GetField("mycartogenerate" + i).SetValue(traffic, myprefab);
		}
	}

	/// <summary>
	/// The traffic tags: TrafficCar for 1, then TrafficCar2 to TrafficCar18.
	/// </summary>
	public static string Tag(int number)
	{
		return number == 1 ? "TrafficCar" : "TrafficCar" + number;
	}

	/// <summary>
	/// The traffic cars in the scene, by tag from TrafficCar to TrafficCar18.
	/// </summary>
	public static GameObject[] Cars()
	{
		return Enumerable.Range(1, 18).SelectMany(k => GameObject.FindGameObjectsWithTag(Tag(k))).ToArray();
	}

	/// <summary>
	/// Runs that many frames of 0.02 s.
	/// </summary>
	public static void Run(int frames)
	{
		for (int frame = 0; frame < frames; frame++)
		{
			Engine.Step(0.02f);
		}
	}
}
