/*
 * Drives the player program through Game, sending menu clicks, taps, keys and waits, and reading
 * its output and look listings. It checks the menus, the preferences, the rewarded-video offer,
 * shooting, reloading and the level, boss and game-over screens. Pref reads the file the player
 * writes, so a second Game started on the same file can check what was kept. One test instead
 * builds targets in this process and steps Engine.Frame itself.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// These taps answer the rewarded-video offer with no or yes, and start a round; Yes is the
	/// answer that leads to the video.
	/// </summary>
	const string No = "tap 750 475", Yes = "tap 500 475", TapToStart = "tap 640 360";

	/// <summary>
	/// A preferences line is tab-separated, with the key in field 1 and the value in field 2;
	/// Single fails when the key is missing or repeated.
	/// </summary>
	static string Pref(Game game, string key) => File.ReadAllLines(game.prefs).Select(l => l.Split('\t')).Single(f => f[1] == key)[2];

	/// <summary>A round started with NO and a tap, one second on: the first frog is up.</summary>
	static Game Round(string prefs = null)
	{
		// Until only waits for the prompt; the 1.2 second wait queued after the start tap is what
		// brings the first frog up.
		Game game = new Game(prefs).Do("click GameMenu.GamePlay", No, TapToStart, "wait 1.2");
		game.Until("TAP TO START!");
		return game;
	}

	[Fact]
	public void TheMenuSavesTheNameKeepsTheIdMadeOnTheFirstStartAndChoosesNight()
	{
		using Game first = new Game();
		first.Do("type PlayerName Sam Lee", "click GameSettings.Save", "click GameMenu.QuitGame").Exit();
		string id = Pref(first, "UID");
		Assert.Matches("^[0-9a-z]{6,8}$", id);
		Assert.Equal("Sam Lee", Pref(first, "PlayerName"));

		using Game again = new Game(first.prefs);
		again.Until("PlayerName: Sam Lee");
		again.Do("click GameSettings.setToggle 2", "click GameMenu.GamePlay", No, TapToStart, "wait 1.2");
		Assert.Contains(again.Look(), o => o.name == "Frog02(Clone)");
		Assert.Equal(id, Pref(again, "UID"));
	}

	[Fact]
	public void TheMenuLeadsToTheLeaderboardBackWithOneMusicAndQuits()
	{
		using Game game = new Game();
		game.Do("click GameMenu.OnlineHighScore", "wait 1").Until("Rank200: 200. Loading...");
		game.Do("click GameMenu.MainMenu", "wait 1");
		Assert.Single(game.Look(), o => o.tag == "BGM");
		game.Do("click GameMenu.GamePlay", "wait 0.1").Until("WATCH REWARDED");
		game.Do("click GameMenu.QuitGame").Exit();
	}

	[Fact]
	public void ARoundWaitsForItsStartAndYesRewardsASecondThroughTheVideo()
	{
		using Game game = new Game();
		game.Do("click GameMenu.GamePlay", "wait 2", Yes).Until("[StartApp] REWARDED_VIDEO ad shown");
		game.Until("+1 SECOND");
		game.Do("wait 2");
		Assert.DoesNotContain(game.Look(), o => o.tag == "Frog");
		game.Do(TapToStart, "wait 1.2");
		Assert.Contains(game.Look(), o => o.tag == "Frog");

		game.Do("click GameMenu.MainMenu", "click GameMenu.GamePlay", No, "wait 2").Until("TAP TO START!");
		Assert.DoesNotContain(game.Look(), o => o.tag == "Frog");
		game.Do(TapToStart, "wait 1.2");
		Assert.Contains(game.Look(), o => o.name == "Frog01(Clone)");
	}

	[Fact]
	public void ShootingAFrogScoresUsesABulletAndSavesTheHighScore()
	{
		using Game game = Round();
		Assert.True(game.Shoot("Frog"));
		game.Until("[sound] Gunfire");
		game.Until("BULETS: 9");
		game.Until("HIGH SCORE: 1");
		// The HIGH SCORE line also holds SCORE but was read by the previous Until, so the next
		// such line must be exactly the round's score.
		Assert.Equal("SCORE: 1", game.Until("SCORE")[0]);
		game.Do("click GameMenu.QuitGame").Exit();

		using Game again = Round(game.prefs);
		again.Until("HIGH SCORE: 1");
	}

	/// <summary>
	/// Targets as the player's scene makes them, run in this process: the bonus made first, then a frog on the way
	/// from the world origin, a frog and the boss, all on one line; a tap with the crosshair on each in turn.
	/// </summary>
	[Fact]
	public void ATapKillsWhatLiesUnderTheCrosshair()
	{
		static GameObject Circle(string name, float x, float radius)
		{
			GameObject o = new GameObject(name);
			o.transform.position = new Vector3(x, 0, 1);
			o.AddComponent<Collider2D>().radius = radius;
			return o;
		}
		GameObject bonus = Circle("Bonus", 250, 20), onTheWay = Circle("Frog", 100, 20), frog = Circle("Frog", 400, 20), boss = Circle("Frog", 550, 20);
		bonus.AddComponent<HitInfoBonus>();
		bonus.AddComponent<KillBonus>();
		frog.AddComponent<KillFrog>();
		boss.AddComponent<KillFrogEnd>();
		GameObject crosshair = Circle("Crosshair", 0, 10);
		crosshair.layer = 2;
		crosshair.GetComponent<Collider2D>().isTrigger = true;
		crosshair.AddComponent<HitInfo>();
		GameSetup.health = 1;
		// Above any score, so that no preferences file is written.
		GameSetup.highscore = int.MaxValue;
		// Each target is hit with the crosshair placed straight on it, one fire and one frame; a
		// destroyed object tests false, while the frog at x 100, never under the crosshair, must
		// survive.
		foreach (GameObject target in new[] { frog, bonus, boss })
		{
			crosshair.transform.position = target.transform.position;
			GameSetup.fire = 1;
			Engine.Frame();
			Assert.False(target);
		}
		Assert.True(onTheWay);
	}

	[Fact]
	public void HittingTheBonusGivesHalfASecond()
	{
		using Game game = Round();
		Assert.True(game.Shoot("Bonus"));
		game.Until("[sound] KillBonus");
		game.Until("+0.5 SECOND");
	}

	[Fact]
	public void AMissedWaveEndsTheRunWithTheGameOverScreen()
	{
		using Game game = new Game().Do("click GameMenu.GamePlay", No, TapToStart, "key space", "wait 1.2");
		Assert.True(game.Shoot("Frog"));
		game.Do("wait 12");
		game.Until("[sound] GameSetup");
		game.Until("[RevMob] banner shown");
		game.Until("GAME OVER");
		// Only the lines after GAME OVER up to the new high score are joined, so both figures must
		// appear between them.
		string screen = string.Join("\n", game.Until("NEW HIGH SCORE: 1"));
		Assert.Contains("BULETS FIRED: 2", screen);
		Assert.Contains("ACCURACY: 50 %", screen);
		Assert.Contains(game.Look(), o => o.name == "End");
	}

	[Fact]
	public void ClearingALevelShowsLevelComplete()
	{
		using Game game = Round();
		game.ShootFrogsUntil("LEVEL  1  COMPLETE");
		game.Until("ACCURACY: 100 %");
	}

	[Fact]
	public void TheBossStageTakesTenHitsAndEndsTheGame()
	{
		using Game game = Round();
		game.ShootFrogsUntil("FROG HEALTH: 10");
		game.ShootFrogsUntil("CONGRATULATIONS!");
		Assert.Contains(game.seen, l => l.Contains("FROG HEALTH: 0"));
		// The score shown on the end screen must come back as the high score in a new player on
		// the same file.
		string score = Regex.Match(string.Join("\n", game.Do("wait 8").Until("THE END")), @"NEW HIGH SCORE: (\d+)").Groups[1].Value;
		game.Do("click GameMenu.QuitGame").Exit();

		using Game again = Round(game.prefs);
		again.Until("HIGH SCORE: " + score);
	}

	[Fact]
	public void TheMagazineHoldsTenShotsUntilReloaded()
	{
		using Game game = Round();
		// Ten shots empty the magazine, an eleventh gives only the empty sound, and r refills it
		// to ten.
		game.Do(Enumerable.Repeat("key space", 10).ToArray()).Until("BULETS: 0");
		game.Do("key space").Until("[sound] Empty");
		game.Do("key r").Until("BULETS: 10");
	}

	[Fact]
	public void ALaterRoundOfTheSessionStartsWithoutTheOffer()
	{
		using Game game = Round();
		// No offer answer or start tap is sent, so a frog after the wait shows that this round
		// starts by itself.
		game.Do("click GameMenu.GamePlay", "wait 1.2");
		Assert.DoesNotContain("WATCH REWARDED", string.Join("\n", game.Until("SCORE: 0")));
		Assert.Contains(game.Look(), o => o.tag == "Frog");
	}
}
