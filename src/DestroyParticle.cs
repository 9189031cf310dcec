/*
 * Sets this effect's volume from the global sound flag, tints its material with
 * MSuperClass.BallonColor and removes it after 2 seconds.
 */
using UnityEngine;

public class DestroyParticle : MonoBehaviour {


	void Awake()
	{
		// Volume 0.2 with sound on, otherwise muted.
		if (!MSuperClass.soundOn)
		{
			GetComponent<AudioSource>().volume=0;
		}
		else
		{
			
			GetComponent<AudioSource>().volume=0.2f;
		}
	}

	void Start ()
	{
		GetComponent<Renderer>().material.SetColor("_TintColor", MSuperClass.BallonColor);
		Destroy(gameObject,2);
	}

}
