/*
 * A player entering this trigger loses tap control and gravity, and GmScript records the win.
 */
using UnityEngine;


public class EndLine : MonoBehaviour {


	void OnTriggerEnter2D(Collider2D other) {

		if (other.gameObject.tag=="player")
		{
			other.GetComponent<BallVelocity>().enabled=false;
			other.GetComponent<Rigidbody2D>().gravityScale=0;
			GmScript.instance.winGame();
		}
	}
}
