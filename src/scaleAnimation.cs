/*
 * Makes the object pulse: one phase stretches its width and squashes its height, and the next
 * phase eases both back. The phase switches on whether the rounded game time is even or odd. The
 * scale moves 0.015 per frame, so the pulse speed depends on the frame rate.
 */
using UnityEngine;
using System;

public class scaleAnimation : MonoBehaviour {
    float tempX = 1.0f;
    float tempY = 1.0f;
    bool loopBegins = false;
	// Use this for initialization
	void Start () {
        tempX = this.transform.localScale.x;
        tempY = this.transform.localScale.y;
	}
	
	// Update is called once per frame
	void Update() {
        Debug.Log("(Convert.ToInt32(Time.time) % 2): " + Convert.ToInt32(Time.time) % 2);
        // Convert.ToInt32 rounds to the nearest integer, with halves going to even, so the phase
        // changes near each half-second mark. Time.time 1.6 and 2.4 both give 2 and widen the
        // object, while 2.6 gives 3 and restores it.
        if (Convert.ToInt32(Time.time) % 2 == 0) {
            // This flag is set on the first even phase, so the restore branch does nothing until
            // the object has widened once.
            loopBegins = true;
            Debug.Log("inside update % 2");
            // Each bound is tested before the step is added, so X can pass 1.03, and Y can drop
            // below 0.74, by up to 0.015.
            if (tempX < 1.030f) {
                tempX += 0.015f;
                // The second block reads transform.localScale.x, which already holds this write,
                // so both axes change in the same frame.
                transform.localScale = new Vector3(tempX, transform.localScale.y, transform.localScale.z);
            }
            if (tempY > 0.74f) {
                tempY -= 0.015f;
                transform.localScale = new Vector3(transform.localScale.x, tempY, transform.localScale.z);
            }
            Debug.Log("inc scaleValues: " + transform.localScale);
        }
        else if(loopBegins){
            if (tempX > 1.000f) {
                tempX -= 0.015f;
                transform.localScale = new Vector3(tempX, transform.localScale.y, transform.localScale.z);
            }
            if (tempY < 0.800f) {
                tempY += 0.015f;
                transform.localScale = new Vector3(transform.localScale.x, tempY, transform.localScale.z);
            }
            Debug.Log("inside update % odd");
            Debug.Log("dec scaleValues: " + transform.localScale);
        }
	}

}
