/*
 * When the ball touches an object tagged enemy while alive, this spawns the emitter, asks GmScript
 * for a respawn and spends one life.
 */
using UnityEngine;

public class Colliusion : MonoBehaviour {

 	public bool isAlive = true;
	public GameObject emitter;


	void OnCollisionStay2D (Collision2D coll) {
		if (coll.gameObject.tag=="enemy"&&isAlive)
		{
			Instantiate(emitter,transform.position,Quaternion.identity);
			GmScript.instance.NewBall(gameObject.transform.position);
			GmScript.instance.Lives--;
			// At -1 lives the ball is destroyed. Otherwise it is only hidden, so newBallinvoke can
			// reactivate the same object.
			if (GmScript.instance.Lives==-1)
			{
				Destroy(gameObject);
			}
			else
			{
				gameObject.SetActive(false);
			}
		
		}
	}
}
