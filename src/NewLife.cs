/*
 * Any collider entering, with no tag check, grants a life, plays the extra-life sound and removes
 * the pickup.
 */
using UnityEngine;

public class NewLife : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
	{
		GmScript.instance.lifeChange(1);
		GmScript.instance.ExtraLifePlay();
		Destroy(gameObject);

	}
}
