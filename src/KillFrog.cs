using UnityEngine;

public class KillFrog : MonoBehaviour {
	
	public static int score = 0;
	
	void Update () {
		if(GameSetup.runOver<1){
			RaycastHit2D ray = Physics2D.Raycast(GameObject.Find("Crosshair").transform.position, Vector2.zero);
			
			// Skipped while a bonus trigger is entered, so KillBonus scores that shot instead.
			if(ray.collider!=null && HitInfoBonus.hitBonus == 0){
				if (HitInfo.hit == 1 && (GameSetup.fire==1||Input.GetKeyDown("space"))) {
					if(ray.collider.gameObject.name !="Crosshair"){
						
						Destroy(ray.collider.gameObject);
						score += 1;
						if(score > GameSetup.highscore){
							GameSetup.highscore = score;
							PlayerPrefs.SetInt("HighScore", GameSetup.highscore);
							PlayerPrefs.Save();
						}
						GameSetup.fire =0;
						HitInfo.hit =0;
					}
				}
				// Cleared whenever the ray finds something under the crosshair, so a tap there fires
				// once; elsewhere it holds until the fire button is let go (Fire(0)).
				GameSetup.fire =0;
			}
		}
	}
}
