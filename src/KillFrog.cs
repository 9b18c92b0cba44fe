using UnityEngine;

public class KillFrog : MonoBehaviour {
	
	public static int score = 0;
	
	void Update () {
		if(GameSetup.j<1){
			RaycastHit2D ray = Physics2D.Raycast(Vector2.zero, GameObject.Find("Crosshair").transform.position);
			
			// Skipped while a bonus trigger is entered, so KillBonus scores that shot instead.
			if(ray.collider!=null && HitInfoBonus.hitBonus == 0){
				if (HitInfo.hit == 1 && (GameSetup.fire==1||Input.GetKeyDown("space"))) {
					if(ray.collider.collider2D.gameObject.name !="Crosshair"){
						
						Destroy(ray.collider.gameObject);
						score += 1;
						if(score > GameSetup.highscore){
							GameSetup.highscore = score;
							PlayerPrefs.SetInt("HighScore", GameSetup.highscore);
							PlayerPrefs.Save();
						}
						GameSetup.fire =0;
					}
				}
				// Cleared whenever the ray hits something, so a tap never carries over to later
				// frames.
				GameSetup.fire =0;
			}
		}
	}
}
