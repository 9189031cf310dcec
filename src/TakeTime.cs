/*
 * A player pickup adds 10 seconds to the countdown, plays maudio's current clip and removes
 * itself.
 */
using UnityEngine;

public class TakeTime : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag=="player")
		{
			GmScript.instance.playAudio();

			GmScript.instance.RealtimeValue+=10;
			Destroy(gameObject);
		}

	}
}
