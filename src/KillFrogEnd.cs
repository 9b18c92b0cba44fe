/*
 * Each frame of a run, a shot while HitInfo.hit is set takes one point of the shared
 * GameSetup.health. At zero health the target under the crosshair is destroyed and 10 points are
 * added. Any new high score is saved to PlayerPrefs.
 */
using UnityEngine;

public class KillFrogEnd : MonoBehaviour {
	
	void Update () {
		if(GameSetup.runOver<1){
			RaycastHit2D ray = Physics2D.Raycast(GameObject.Find("Crosshair").transform.position, Vector2.zero);
			
			if(ray.collider!=null){
				
				if (HitInfo.hit == 1 && (GameSetup.fire==1||Input.GetKeyDown("space"))) {
					if(ray.collider.gameObject.name !="Crosshair"){
						// hit is not cleared here, so each further shot keeps lowering health; a
						// health of 3 needs three shots.
						GameSetup.health -=1;
						
						if(GameSetup.health <=0){
							
							Destroy(ray.collider.gameObject);
							KillFrog.score += 10;
							HitInfo.hit =0;
						}
						
						
						if(KillFrog.score > GameSetup.highscore){
							GameSetup.highscore = KillFrog.score;
							PlayerPrefs.SetInt("HighScore", GameSetup.highscore);
							PlayerPrefs.Save();
						}
						
						GameSetup.fire =0;
					}
				}
				// Cleared whenever a collider is under the crosshair, so a shot there fires once
				// even on a miss.
				GameSetup.fire =0;
			}
		}
	}
}
