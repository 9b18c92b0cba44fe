// The start: a small player program that does the engine's and the device's part. It builds the four scenes
// that the scripts load as code (no scene files, no art), loads GameMenu, runs frames and takes typed input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static string shown;

	public static void Main()
	{
		Engine.AddScene("GameMenu", GameMenuScene);
		Engine.AddScene("GamePlay-Day", GamePlayScene);
		Engine.AddScene("GamePlay-Night", GamePlayScene);
		Engine.AddScene("OnlineHighScore", OnlineHighScoreScene);
		Engine.Load("GameMenu");
		Run(1);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try { Command(line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) { Console.WriteLine(e.InnerException?.ToString() ?? e.Message); }
		}
	}

	/// <summary>wait S, tap X Y, drag DX DY, key NAME, click Type.Method [ARG], type NAME TEXT, look.</summary>
	static void Command(string[] words)
	{
		switch (words.FirstOrDefault())
		{
			case null:
				return;
			case "wait":
				Run((int)Math.Round(Number(words[1]) / Engine.frameTime));
				return;
			case "tap":
				Engine.Tap(Number(words[1]), Number(words[2]));
				break;
			case "drag":
				Engine.Drag(Number(words[1]), Number(words[2]));
				break;
			case "key":
				Engine.Key(words[1]);
				break;
			case "click":
				Click(words[1], words.ElementAtOrDefault(2));
				break;
			case "type":
				GameObject.Find(words[1]).GetComponent<InputField>().text = words.ElementAtOrDefault(2) ?? "";
				break;
			case "look":
				foreach (GameObject o in Engine.Objects())
				{
					Console.WriteLine(o.name + " " + o.tag + " " + (int)Math.Round(o.transform.position.x) + " " + (int)Math.Round(o.transform.position.y));
				}
				Console.WriteLine("---\n" + Screen());
				return;
			default:
				throw new ArgumentException("unknown command: " + words[0]);
		}
		Run(1);
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	/// <summary>What a scene's UI button, slider or toggle does: a public method of the scene's component of that type.</summary>
	static void Click(string target, string arg)
	{
		string[] names = target.Split('.');
		Type type = typeof(GameSetup).Assembly.GetType(names[0]);
		Component component = Engine.Objects().Select(o => o.GetComponent(type)).First(c => c != null);
		MethodInfo method = type.GetMethod(names[1]);
		method.Invoke(component, arg == null ? null : new[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
	}

	/// <summary>Runs frames and prints the screen after each frame that changed it.</summary>
	static void Run(int frames)
	{
		for (int i = 0; i < frames && !Engine.quit; i++)
		{
			Engine.Frame();
			string screen = Screen();
			if (screen != shown) { Console.WriteLine("---\n" + screen); }
			shown = screen;
		}
	}

	/// <summary>The OnGUI lines, then each UI Text and InputField as NAME: text.</summary>
	static string Screen() => string.Join("\n", Engine.gui.Concat(
		from o in Engine.Objects()
		let text = o.GetComponent<Text>()?.text ?? o.GetComponent<InputField>()?.text
		where text != null
		select o.name + ": " + text));

	/// <summary>Sets a component's fields as a scene file does: public and [SerializeField] ones.</summary>
	static T Set<T>(T component, params (string field, object value)[] fields)
	{
		foreach ((string field, object value) in fields)
		{
			typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
		}
		return component;
	}

	static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	static Collider2D Circle(GameObject o, float radius, bool isTrigger)
	{
		Collider2D collider = o.AddComponent<Collider2D>();
		collider.radius = radius;
		collider.isTrigger = isTrigger;
		return collider;
	}

	/// <summary>A target prefab: a circle of radius 1, scaled by GameSetup, with its script.</summary>
	static GameObject Target<T>(string name, string tag) where T : MonoBehaviour, new()
	{
		GameObject prefab = Engine.Prefab(name, tag);
		Circle(prefab, 1, false);
		prefab.AddComponent<T>();
		return prefab;
	}

	static void GameMenuScene()
	{
		GameObject menu = new GameObject("Menu");
		GameObject music = Engine.Prefab("Music", "BGM");
		music.AddComponent<AudioSource>();
		Set(menu.AddComponent<GameSettings>(), ("musicPrefab", music.transform), ("slider", Make<Slider>("Volume")),
			("toggleD", Make<Toggle>("Day")), ("toggleN", Make<Toggle>("Night")), ("userName", Make<InputField>("PlayerName")));
		menu.AddComponent<GameMenu>();
		menu.AddComponent<AdsScript01>();
		menu.AddComponent<RevMobB>();
		menu.AddComponent<AdsScript02>();
	}

	/// <summary>GamePlay-Day and GamePlay-Night are alike: GameSetup picks the frogs by GameSettings.nightMode.</summary>
	static void GamePlayScene()
	{
		GameObject setup = new GameObject("GameSetup");
		setup.AddComponent<AudioSource>();
		GameObject end = new GameObject("End"), reset = new GameObject("Reset");
		end.SetActive(false);
		reset.SetActive(false);
		// On layer 2, Ignore Raycast, so that the scripts' rays find what lies under it.
		GameObject crosshair = new GameObject("Crosshair") { layer = 2 };
		Circle(crosshair, 10, true);
		crosshair.AddComponent<HitInfo>();
		AudioSource empty = Make<AudioSource>("Empty"), gunfire = Make<AudioSource>("Gunfire");
		Set(crosshair.AddComponent<TouchMove>(), ("empty", empty), ("gunfire", gunfire), ("reload", Make<AudioSource>("Reload")));
		GameObject bonus = Target<HitInfoBonus>("Bonus", "Bonus");
		bonus.AddComponent<KillBonus>();
		Set(setup.AddComponent<GameSetup>(), ("End", end), ("Reset", reset), ("Crosshair", crosshair), ("BonusPrefab", bonus),
			("frog01Prefab", Target<KillFrog>("Frog01", "Frog")), ("frog02Prefab", Target<KillFrog>("Frog02", "Frog")),
			("frog01EndPrefab", Target<KillFrogEnd>("Frog01End", "Frog")), ("frog02EndPrefab", Target<KillFrogEnd>("Frog02End", "Frog")),
			("empty", empty), ("gunfire", gunfire), ("evilLaugh", Make<AudioSource>("EvilLaugh")), ("killBonus", Make<AudioSource>("KillBonus")),
			("theSkinDay", new GUISkin()), ("theSkinNight", new GUISkin()));
		setup.AddComponent<GameMenu>();
		setup.AddComponent<AdsScript02>();
		setup.AddComponent<Highscores>();
	}

	static void OnlineHighScoreScene()
	{
		GameObject board = new GameObject("Leaderboard");
		Text[] top100 = Ranks(1), next100 = Ranks(101);
		InputField notInTop = Make<InputField>("NotInTop");
		board.AddComponent<Highscores>();
		Set(board.AddComponent<DisplayHighscores>(), ("highscoreFields", top100), ("notInTOP", notInTop));
		board.AddComponent<Highscores100>();
		Set(board.AddComponent<DisplayHighscores100>(), ("highscoreFields100", next100), ("notInTOP", notInTop));
		board.AddComponent<GameMenu>();
	}

	static Text[] Ranks(int first) => Enumerable.Range(first, 100).Select(i => Make<Text>("Rank" + i)).ToArray();
}
