/*
 * A player pickup adds 10 points and removes the coin. The sound plays only when maudio is not
 * already playing.
 */
using UnityEngine;

public class TakeCoin : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag=="player")
		{
			if (!GmScript.instance.maudio.isPlaying)
			{
				GmScript.instance.playAudio();
			}
			   
			GmScript.instance.SetScore(10);
			Destroy(gameObject);
		}
	}
}
