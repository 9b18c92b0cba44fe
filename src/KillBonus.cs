using UnityEngine;

public class KillBonus : MonoBehaviour {
	
	void Update () {
		if(GameSetup.j<1){
			// The ray starts at the world origin and uses the crosshair position as its direction.
			RaycastHit2D ray = Physics2D.Raycast(Vector2.zero, GameObject.Find("Crosshair").transform.position);

			if(ray.collider!=null){
				
				if (HitInfoBonus.hitBonus == 1 && (GameSetup.fire==1||Input.GetKeyDown("space"))) {
					if(ray.collider.collider2D.gameObject.name !="Crosshair"){
						Destroy(ray.collider.gameObject);
						GameSetup.bonusTime=true;
						KillFrog.score += 1;
						if(KillFrog.score > GameSetup.highscore){
							GameSetup.highscore = KillFrog.score;
							PlayerPrefs.SetInt("HighScore", GameSetup.highscore);
							PlayerPrefs.Save();
						}
						GameSetup.sf += 0.5f;
						GameSetup.fire =0;
						HitInfoBonus.hitBonus =0; 
					}
				}
				// Cleared on every frame the ray hits anything, so one tap fires once even on a
				// miss.
				GameSetup.fire =0;
			}
		}
    }
}
