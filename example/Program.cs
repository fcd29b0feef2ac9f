// The start: plays the engine's part for the scripts of src/. It builds one scene, sends Awake, Start, Update and
// the mouse messages, and feeds touches, keys and time from the commands read on standard input, one a line.
// The tests build the same scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Every object Build creates, in creation order. Find, Send, Frame and Print walk this list,
	/// so an object made without Add never gets messages and cannot be found.
	/// </summary>
	static List<GameObject> scene;
	static Texture2D normal = new Texture2D { name = "normal" };
	static Texture2D selected = new Texture2D { name = "selected" };
	static AudioClip sound = new AudioClip { name = "button_sound" };

	static GameObject Add(string name)
	{
		GameObject gameObject = new GameObject(name);
		scene.Add(gameObject);
		return gameObject;
	}

	// A button on its own rectangle of the screen, in a row.
	static GameObject Button(string name)
	{
		GameObject button = Add(name);
		GUITexture gui = button.AddComponent<GUITexture>();
		// Count already includes this button, so the x offset is set by position in the scene. The
		// first button is the sixth object: x = 600, spanning 600 up to 700 and 0 up to 50, centre
		// (650, 25). Rect.Contains leaves out the right edge, so neighbouring buttons never share
		// a point.
		gui.pixelInset = new Rect { x = scene.Count * 100, width = 100, height = 50 };
		gui.texture = normal;
		// The component's audio property looks this source up, and tests read its played list.
		button.AddComponent<AudioSource>();
		return button;
	}

	public static void Build()
	{
		// A fresh list drops the objects of any earlier Build, which the tests rely on when they
		// call Build once per test.
		scene = new List<GameObject>();
		GameObject window = Add("pause_window");
		GameObject joystick = Add("joystick");
		GameObject score = Add("score");
		GameObject minimap = Add("minimap");
		GameObject loading = Add("loading_window");
		// Both windows start inactive, so Frame sends them no Update until a script turns them on.
		window.active = false;
		loading.active = false;
		// One button per enum member, named by ToString, so names such as "Pause" must match the
		// member names exactly.
		foreach (statuss value in Enum.GetValues<statuss>())
		{
			pause script = Button(value.ToString()).AddComponent<pause>();
			script.btn = value;
			script.normal_texture = normal;
			script.selectr_texture = selected;
			script.btn_sound = sound;
			script.window_owned = window;
			script.window_joystick = joystick;
			script.window_score = score;
			script.window_minimap = minimap;
		}
		foreach (Statuss value in Enum.GetValues<Statuss>())
		{
			play_Match script = Button(value.ToString()).AddComponent<play_Match>();
			script.btn = value;
			script.normal_texture = normal;
			script.selectr_texture = selected;
			script.btn_sound = sound;
			script.Loaing_window = loading;
		}
		// The destructor gets a child under its transform, so the test can see whether Destroy
		// takes the child along or detachChildren saves it.
		Add("splash").AddComponent<splash>();
		GameObject destructor = Add("destructor");
		destructor.AddComponent<TimedObjectDestructor>().detachChildren = true;
		Add("child").transform.parent = destructor.transform;
	}

	public static GameObject Find(string name)
	{
		// Returns the first object with that name, or null. Center and Click then throw, and Main
		// catches that and prints "error:".
		return scene.Find(gameObject => gameObject.name == name);
	}

	public static Vector2 Center(string name)
	{
		Rect rect = Find(name).GetComponent<GUITexture>().pixelInset;
		return new Vector2 { x = rect.x + rect.width / 2, y = rect.y + rect.height / 2 };
	}

	/// <summary>
	/// Unlike Frame, this reaches inactive and destroyed objects too, so Awake and Start also reach
	/// the hidden windows.
	/// </summary>
	public static void Send(string message)
	{
		foreach (GameObject gameObject in scene)
		{
			gameObject.SendMessage(message);
		}
	}

	// One frame: Update goes to the scripts of active objects that are not destroyed.
	public static void Frame(params Touch[] touches)
	{
		// Touches are set before dispatch, so touchCount and GetTouch see them inside Update. They
		// and keyDown are cleared afterwards, so each lasts exactly one frame.
		Input.touches = touches;
		foreach (GameObject gameObject in scene)
		{
			if (gameObject.active && !gameObject.destroyed)
			{
				gameObject.SendMessage("Update");
			}
		}
		Input.touches = new Touch[0];
		Input.keyDown = KeyCode.None;
	}

	public static void Click(string name)
	{
		GameObject button = Find(name);
		// Enter, up, exit: hover, release, leave. This is sent even to inactive objects.
		button.SendMessage("OnMouseEnter");
		button.SendMessage("OnMouseUp");
		button.SendMessage("OnMouseExit");
	}

	static void Print()
	{
		Console.WriteLine("level: " + (Application.loadedLevelName ?? "none") + ", timeScale: " + Time.timeScale + ", quit asked: " + Application.quitAsked);
		foreach (GameObject gameObject in scene)
		{
			GUITexture gui = gameObject.GetComponent<GUITexture>();
			Console.WriteLine("  " + gameObject.name + ": " + (gameObject.destroyed ? "destroyed" : gameObject.active ? "active" : "inactive") + (gui == null ? "" : ", texture " + gui.texture.name));
		}
		// SortedDictionary lists prefs in key order, so the output is stable from run to run.
		foreach (KeyValuePair<string, int> pref in PlayerPrefs.values)
		{
			Console.WriteLine("  pref " + pref.Key + " = " + pref.Value);
		}
	}

	public static void Main(string[] args)
	{
		if (args.Length > 0)
		{
			// The name must be a RuntimePlatform member, such as "Android". This sits outside the
			// try, so a bad name ends the program.
			Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
		}
		Build();
		// Awake goes to every object before any Start.
		Send("Awake");
		Send("Start");
		Print();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			// "tap Pause" gives ["tap", "Pause"]. A missing word throws IndexOutOfRangeException,
			// which is caught below. An unknown command matches no case but still prints the
			// state.
			string[] words = line.Split(' ');
			try
			{
				switch (words[0])
				{
				case "tap":
					// A tap is two frames, Began then Ended, at the button's centre.
					Frame(new Touch { phase = TouchPhase.Began, position = Center(words[1]) });
					Frame(new Touch { phase = TouchPhase.Ended, position = Center(words[1]) });
					break;
				case "click":
					Click(words[1]);
					break;
				case "key":
					Input.keyDown = Enum.Parse<KeyCode>(words[1]);
					Frame();
					break;
				case "wait":
					// Invariant culture parses "0.5" the same in every locale. Pass scales the
					// time by timeScale, so while it is 0 no Invoke comes due.
					Time.Pass(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				case "pref":
					PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
					break;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
				// Skips Print, so a failed command shows only its error line.
				continue;
			}
			Print();
		}
	}
}
