// Stand-in for the RevMob ad SDK: no network; a banner shown or hidden prints one line.
using System;
using System.Collections.Generic;

public class RevMob
{
	public enum Position { BOTTOM }

	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName) => new RevMob();

	public RevMobBanner CreateBanner(Position position, int x, int y, int width, int height)
	{
		return new RevMobBanner { place = position + " " + x + "," + y + " " + width + "x" + height };
	}
}

public class RevMobBanner
{
	internal string place;

	public void Show() => Console.WriteLine("[RevMob] banner shown at " + place);

	public void Hide() => Console.WriteLine("[RevMob] banner hidden");
}
