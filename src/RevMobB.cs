using UnityEngine;
using System.Collections.Generic;

public class RevMobB : MonoBehaviour {

	private static readonly Dictionary<string, string> REVMOB_APP_IDS = new Dictionary<string, string> {
		{ "Android", "YOUR_REVMOB_APP_ID" }
	};

	private static RevMob revmob;

	public static RevMobBanner banner;

	void Awake () {
		// CreateBanner uses this static instance, so CreateBanner works only after Awake has run.
		revmob = RevMob.Start(REVMOB_APP_IDS, "Ads");

	}
	public static void CreateBanner(){
		// Half the screen wide and centred: at 1280x720, x is 320, width 640, height 90.
		banner = revmob.CreateBanner(RevMob.Position.BOTTOM, Screen.width/2 - Screen.width/2/2, 0, Screen.width/2, Screen.height/8);
		banner.Show();
	}
}
