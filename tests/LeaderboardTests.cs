/*
 * Plays full rounds against a Leaderboard replacement, which the player reaches through its proxy
 * setting, and also queries the replacement directly. Together these check uploads, ordering, the
 * marking of the player's own row, keeping a name's higher score, refused requests and the second
 * page of ranks.
 */
using System.IO;
using System.Linq;
using System.Net;
using Xunit;

public class LeaderboardTests
{
	/// <summary>Plays a round as NAME to game over and its upload, with one frog shot when shoot is set.</summary>
	static Game PlayToGameOver(Leaderboard board, string name, bool shoot)
	{
		Game game = new Game(proxy: board.proxy).Do("type PlayerName " + name, "click GameSettings.Save", "click GameMenu.GamePlay", "tap 750 475", "tap 640 360", "wait 1.2");
		if (shoot) { Assert.True(game.Shoot("Frog")); }
		// With or without a shot, the round runs out during this wait, and the test goes on only
		// once the upload is reported.
		game.Do("wait 14").Until("Upload Successful");
		return game;
	}

	[Fact]
	public void UploadedScoresComeBackOnTheLeaderboardInOrderWithThePlayersOwnRowMarked()
	{
		using Leaderboard board = new Leaderboard();
		PlayToGameOver(board, "Sam Lee", true).Dispose();
		using Game game = PlayToGameOver(board, "Ann", false);
		game.Do("click GameMenu.OnlineHighScore", "wait 1");
		game.Until("Rank1: 1. Sam Lee: 1 - 100 % - GOLD");
		// Only Ann's game is running here, so her row is the one marked in red, while Sam Lee's
		// row, uploaded by another game, stays plain.
		Assert.Equal("Rank2: 2. <COLOR=RED>< Ann >: </COLOR>0 - 0 % - SILVER", game.Until("Rank2")[0]);
		Assert.Equal("Rank3: 3. ", game.Until("Rank3")[0]);
	}

	[Fact]
	public void TheReplacementKeepsTheHigherScoreOfANameAndRefusesOtherRequests()
	{
		using Leaderboard board = new Leaderboard();
		board.Get("YOUR_DREAMLO_PRIVATE_CODE/add/Big+Ball%3Dab12cd/5/9000");
		// This lower score for the same name is ignored, so the row keeps 5 and 9000 and ranks
		// second, index 1, behind Cy's 7.
		board.Get("YOUR_DREAMLO_PRIVATE_CODE/add/Big+Ball%3Dab12cd/3/100");
		board.Get("YOUR_DREAMLO_PRIVATE_CODE/add/Cy%3Dzz/7/5000");
		string[] rows = board.Get("YOUR_DREAMLO_PUBLIC_CODE/pipe/0/10").Item2.Split('\n');
		Assert.StartsWith("Cy=zz|7|5000||", rows[0]);
		Assert.StartsWith("Big+Ball=ab12cd|5|9000||", rows[1]);
		Assert.EndsWith("|1", rows[1]);
		Assert.Equal(HttpStatusCode.NotFound, board.Get("YOUR_DREAMLO_PUBLIC_CODE/add/Eve/9/0").Item1);
		Assert.Equal(HttpStatusCode.NotFound, board.Get("OTHER/pipe/0/10").Item1);
	}

	[Fact]
	public void TheSecondBoardShowsRanks101To200AndTellsAPlayerOnNeitherBoard()
	{
		using Leaderboard board = new Leaderboard();
		// Scores run from 200 down to 100 for P0 to P100, so P99 with 101 is rank 100 and P100
		// with 100 opens the second board at 101.
		for (int i = 0; i < 101; i++) { board.Get("YOUR_DREAMLO_PRIVATE_CODE/add/P" + i + "%3Did/" + (200 - i) + "/0"); }
		using Game game = new Game(proxy: board.proxy);
		game.Do("type PlayerName Zed", "click GameSettings.Save", "click GameMenu.OnlineHighScore", "wait 1");
		game.Until("Rank100: 100. <COLOR=WHITE>P99: </COLOR>101 - 0 %");
		game.Until("Rank101: 101. <COLOR=WHITE>P100: </COLOR>100 - 0 %");
		game.Until("NotInTop: Zed you're not in TOP 200 list.");
	}
}
