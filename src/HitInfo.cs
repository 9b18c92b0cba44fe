/*
 * Sets the static hit to 1 while a trigger overlaps this object and to 0 on exit.
 */
using UnityEngine;

public class HitInfo : MonoBehaviour {

    public static int hit = 0;

    public void OnTriggerEnter2D() {
		hit = 1;
    }

    public void OnTriggerExit2D() {
		hit = 0;
    }
}
