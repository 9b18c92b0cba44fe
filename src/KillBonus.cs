using UnityEngine;

public class KillBonus : MonoBehaviour {
	
	void Update () {
		if(GameSetup.runOver<1){
			// A ray of no length at the crosshair finds the collider under it.
			RaycastHit2D ray = Physics2D.Raycast(GameObject.Find("Crosshair").transform.position, Vector2.zero);

			if(ray.collider!=null){
				
				if (HitInfoBonus.hitBonus == 1 && (GameSetup.fire==1||Input.GetKeyDown("space"))) {
					if(ray.collider.gameObject.name !="Crosshair"){
						Destroy(ray.collider.gameObject);
						GameSetup.bonusTime=true;
						KillFrog.score += 1;
						if(KillFrog.score > GameSetup.highscore){
							GameSetup.highscore = KillFrog.score;
							PlayerPrefs.SetInt("HighScore", GameSetup.highscore);
							PlayerPrefs.Save();
						}
						GameSetup.waveTime += 0.5f;
						GameSetup.fire =0;
						HitInfoBonus.hitBonus =0; 
					}
				}
				// Cleared while the bonus is entered, where KillFrog skips the shot, so one tap
				// fires once even on a miss; else KillFrog reads and clears it.
				if(HitInfoBonus.hitBonus == 1){
					GameSetup.fire =0;
				}
			}
		}
    }
}
