using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit.Sdk;

/// <summary>The player program, started as a user starts it, with a preferences file of its own: commands are typed and the output read.</summary>
sealed class Game : IDisposable
{
	public readonly string prefs;
	public readonly List<string> seen = new List<string>();
	readonly bool ownPrefs;
	readonly Process process;
	readonly BlockingCollection<string> lines = new BlockingCollection<string>();

	public Game(string prefs = null, string proxy = null)
	{
		ownPrefs = prefs == null;
		this.prefs = prefs ?? Path.GetTempFileName();
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "player.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["UNITY_PLAYERPREFS"] = this.prefs;
		if (proxy != null) { start.Environment["http_proxy"] = proxy; }
		process = Process.Start(start);
		process.OutputDataReceived += (_, e) => { if (e.Data == null) { lines.CompleteAdding(); } else { lines.Add(e.Data); } };
		process.BeginOutputReadLine();
	}

	public Game Do(params string[] commands)
	{
		foreach (string command in commands) { process.StandardInput.WriteLine(command); }
		return this;
	}

	/// <summary>Reads on until a line holds text; fails when the player ends or stays silent first.</summary>
	public List<string> Until(string text)
	{
		List<string> read = new List<string>();
		while (lines.TryTake(out string line, TimeSpan.FromSeconds(30)))
		{
			seen.Add(line);
			read.Add(line);
			if (line.Contains(text)) { return read; }
		}
		throw new XunitException("no line with '" + text + "' after:\n" + string.Join("\n", seen.TakeLast(30)));
	}

	/// <summary>The objects that look lists (NAME TAG X Y), which end at the screen's "---".</summary>
	public List<(string name, string tag, float x, float y)> Look()
	{
		Do("look");
		Regex row = new Regex(@"^(\S+) (\S+) (-?\d+) (-?\d+)$");
		List<(string, string, float, float)> objects = new List<(string, string, float, float)>();
		for (string line = Until("")[0]; line != "---" || objects.Count == 0; line = Until("")[0])
		{
			Match m = row.Match(line);
			if (!m.Success) { objects.Clear(); }
			else { objects.Add((m.Groups[1].Value, m.Groups[2].Value, float.Parse(m.Groups[3].Value), float.Parse(m.Groups[4].Value))); }
		}
		return objects;
	}

	/// <summary>
	/// Drags the crosshair onto the first object with the tag by way of a spot below every target, so that its
	/// trigger enters there, and fires with the space key; false when there is none.
	/// </summary>
	public bool Shoot(string tag)
	{
		List<(string name, string tag, float x, float y)> objects = Look();
		(_, _, float cx, float cy) = objects.Single(o => o.name == "Crosshair");
		(string name, _, float x, float y) = objects.FirstOrDefault(o => o.tag == tag);
		if (name == null) { return false; }
		Do("drag " + N(-cx / 10) + " " + N((-480 - cy) / 10), "drag " + N(x / 10) + " " + N((y + 480) / 10), "key space", "key r");
		return true;
	}

	/// <summary>Shoots every frog that look shows until a line holds text.</summary>
	public void ShootFrogsUntil(string text)
	{
		int from = seen.Count;
		while (!seen.Skip(from).Any(l => l.Contains(text)))
		{
			if (!Shoot("Frog")) { Do("wait 0.2"); }
		}
	}

	static string N(float f) => f.ToString(CultureInfo.InvariantCulture);

	/// <summary>Ends the input and waits for the player to end.</summary>
	public void Exit()
	{
		process.StandardInput.Close();
		process.WaitForExit();
	}

	public void Dispose()
	{
		if (!process.HasExited) { process.Kill(); }
		if (ownPrefs) { File.Delete(prefs); }
	}
}
