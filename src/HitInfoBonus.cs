/*
 * Sets hitBonus the same way for the bonus target; KillBonus and KillFrog read it.
 */
using UnityEngine;

public class HitInfoBonus : MonoBehaviour {
	
	public static int hitBonus = 0;
	
	public void OnTriggerEnter2D() {
		hitBonus = 1;
	}
	
	public void OnTriggerExit2D() {
		hitBonus = 0;
	}
}
