/*
 * Start scales movement against a 1280x720 layout and picks a drag speed by screen width. Update
 * fires from a ten-round magazine on space, refills it on r, and moves the object by touch drag.
 * The object is held inside a box near the screen edges.
 */
using UnityEngine;

public class TouchMove : MonoBehaviour {
	private float speed = 10.0f;
	private float native_width = 1280.0f;
	private float native_height = 720.0f;
	private float rx;
	private float ry;
	public AudioSource empty;
	public AudioSource gunfire;
	public AudioSource reload;

	void Start () {
		// Integer width over a float gives a float ratio; 1920x1080 gives rx and ry of 1.5.
		rx = Screen.width / native_width;
		ry = Screen.height / native_height;



		if(Screen.width == 800){
			speed = 3.5f;
		}
		if(Screen.width == 960){
			speed = 13.5f;
		}
		if(Screen.width > 1101 && Screen.width < 1201){
			speed = 12f;
		}

	}
	
	void Update () {

		if(Input.GetKeyDown ("space") && GameSetup.runOver<=1){
			if(GameSetup.reload>0){
				gunfire.Play();
				GameSetup.bulets+=1;
				GameSetup.buletcount+=1;
				
				// Counts the remaining rounds. From a full magazine, the first shot makes
				// buletcount 1 and reload 9. After ten shots reload is 0, and space then only
				// plays the empty sound.
				GameSetup.reload=10-GameSetup.buletcount;
			}
			else if(GameSetup.reload<=0){
				empty.Play();
				GameSetup.reload=0;
			}
		}
		if(Input.GetKeyDown ("r")){
			reload.Play();
			GameSetup.reload =10;
			GameSetup.buletcount =0;
		}
		if (Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
				// Only one branch runs per move, so an out-of-bounds frame snaps the object back
				// instead of moving it.
				if(this.transform.position.x > (Screen.width*0.67/rx)){
					// Screen.width/100 is integer division: at 1280 wide, rx is 1 and the snap
					// point is 12*66 = 792, inside the 857.6 limit.
					this.transform.position = new Vector3((Screen.width/100*66/rx), this.transform.position.y,0);
				}
				else if(this.transform.position.x < -(Screen.width*0.67/rx)){
					this.transform.position = new Vector3(-(Screen.width/100*66/rx), this.transform.position.y,0);
				}
				else if(this.transform.position.y > (Screen.height*0.7/ry)){
					this.transform.position =new Vector3(this.transform.position.x, (Screen.height/100*67/ry),0);
				}else if(this.transform.position.y <(-Screen.height*0.7/ry)){
					this.transform.position =new Vector3(this.transform.position.x, (-Screen.height/100*67/ry),0);
				}else{
					// The finger's movement is multiplied by speed and divided by the scale
					// ratios, so a larger screen moves the object fewer units per pixel.
					transform.Translate(touchDeltaPosition.x *speed / rx,touchDeltaPosition.y *speed / ry, 0);
				}
			}
		}
		
	}
}
