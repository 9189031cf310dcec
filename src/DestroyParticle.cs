using UnityEngine;

public class DestroyParticle : MonoBehaviour {


	void Awake()
	{
		// soundOff true means sound is on: volume 0.2, otherwise muted.
		if (!MSuperClass.soundOff)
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
		// Removed two seconds after spawning.
		Destroy(gameObject,2);
	}

}
