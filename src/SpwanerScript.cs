/*
 * Picks the nail sprite for the theme, then loops forever. Each pass spawns a nail at this
 * object's height and waits a random time between minMax.x and minMax.y seconds.
 */
using UnityEngine;
using System.Collections;

public class SpwanerScript : MonoBehaviour {

	public Vector2 minMax = Vector2.zero;
	public Transform campos;
	public GameObject nail;

	public Sprite steelnail;
	public Sprite slivernail;
	public Sprite woodnail;
	Sprite currentnail ;



	void Start ()
	{
		

		if (MSuperClass.theme==2)
		{
			currentnail = steelnail;

		}

		if (MSuperClass.theme==3)
		{
			currentnail = slivernail;
			
		}
		// A theme outside 1 to 3 leaves currentnail unset.
		if (MSuperClass.theme==1)
		{
			currentnail = woodnail;
			
		}

		
		StartCoroutine("movespwan");
	}

	IEnumerator movespwan()	
	{
		bool speedUpPending = true;
		float ranMax = minMax.y;
		float ranMin = minMax.x;
		while (true)
		{
			// Spawning ends for good once the camera passes y 80.
			if (campos.position.y>80)
			{
				break;
			}
			// Past y 40, both bounds drop by 2 seconds once, so a 3–5 range becomes 1–3.
			if (campos.position.y>40&&speedUpPending)
			{
				speedUpPending=false;
				ranMax-=2;
				ranMin-=2;
			}

		

			Instantiate(nail,new Vector3(0,transform.position.y,-3),Quaternion.identity).GetComponent<SpriteRenderer>().sprite=currentnail;
			yield return new WaitForSeconds(Random.Range(ranMin,ranMax));

		}
	}
}
