// Stand-in for the Unity engine: time, input, physics, GUI, preferences, web requests and scenes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime => Engine.frameTime * timeScale;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>From min up to max, max left out, in either order: Range(-25, -325) gives -324 to -25.</summary>
		public static int Range(int min, int max) => min <= max ? random.Next(min, max) : random.Next(max + 1, min + 1);

		public static float Range(float min, float max) => min + (max - min) * (float)random.NextDouble();
	}

	public static class Screen
	{
		public static int width => 1280;

		public static int height => 720;
	}

	/// <summary>What the player queued for this frame.</summary>
	public static class Input
	{
		public static bool GetKeyDown(string name) => Engine.keys.Contains(name);

		public static int touchCount => Engine.touch == null ? 0 : 1;

		public static Touch GetTouch(int index) => Engine.touch.Value;
	}

	public static class Physics2D
	{
		/// <summary>
		/// The collider that the ray meets first; one that holds the origin is met at once. Layer 2, Ignore Raycast,
		/// is left out, as Unity's default layer mask does.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			float length = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y);
			foreach (Collider2D c in Engine.Colliders().Where(c => c.gameObject.layer != 2))
			{
				float dx = c.transform.position.x - origin.x, dy = c.transform.position.y - origin.y, r = Engine.Radius(c);
				float distance = 0;
				if (dx * dx + dy * dy > r * r)
				{
					float along = length == 0 ? -1 : (dx * direction.x + dy * direction.y) / length;
					float aside = dx * dx + dy * dy - along * along;
					if (along < 0 || aside > r * r) { continue; }
					distance = along - MathF.Sqrt(r * r - aside);
				}
				if (distance < nearest)
				{
					nearest = distance;
					hit.collider = c;
				}
			}
			return hit;
		}
	}

	/// <summary>Draws text only: each Label, Box and Button adds its text to the frame's screen.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static GUISkin skin;

		public static void Label(Rect position, string text)
		{
			if (text != string.Empty) { Engine.gui.Add(text); }
		}

		public static void Box(Rect position, string text) => Label(position, text);

		/// <summary>True for the first button, mapped through matrix, that holds the frame's tap; the tap is used up.</summary>
		public static bool Button(Rect position, string text)
		{
			Label(position, text);
			if (Engine.tap is Vector2 tap)
			{
				float x = (tap.x - matrix.position.x) / matrix.scale.x, y = (tap.y - matrix.position.y) / matrix.scale.y;
				if (x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height)
				{
					Engine.tap = null;
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Kept in one file, written by Save: the path is UNITY_PLAYERPREFS, or playerprefs.txt in the working directory.
	/// Each key keeps its type, and a getter of another type gives the default, as in Unity.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string path => Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "playerprefs.txt";

		static Dictionary<string, object> Prefs => prefs ??= Read();

		static Dictionary<string, object> Read()
		{
			Dictionary<string, object> read = new Dictionary<string, object>();
			foreach (string[] f in File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t', 3)) : Enumerable.Empty<string[]>())
			{
				read[f[1]] = f[0] == "int" ? int.Parse(f[2]) : f[0] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : f[2];
			}
			return read;
		}

		static T Get<T>(string key, T defaultValue) => Prefs.TryGetValue(key, out object value) && value is T t ? t : defaultValue;

		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);

		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);

		public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);

		public static void SetString(string key, string value) => Prefs[key] = value;

		public static void SetInt(string key, int value) => Prefs[key] = value;

		public static void SetFloat(string key, float value) => Prefs[key] = value;

		public static void DeleteAll() => Prefs.Clear();

		/// <summary>One line a key: its type, the key and the value, between tabs.</summary>
		public static void Save()
		{
			File.WriteAllLines(path, Prefs.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}

	/// <summary>A real HTTP GET, made at once, so a coroutine that yields it resumes the next frame with the answer.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();

		public string text;
		public string error;

		public WWW(string url)
		{
			try
			{
				HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
				text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) { error = (int)response.StatusCode + " " + response.ReasonPhrase; }
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		/// <summary>Encodes as a form does: a space becomes '+'.</summary>
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>The scene is replaced at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.next = name;

		public static void Quit() => Engine.quit = true;
	}
}
