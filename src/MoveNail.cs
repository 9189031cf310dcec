/*
 * A falling hazard. It starts at a random x between -3.5 and 3.5, falls speed units per second
 * while spinning, and removes itself after 5 seconds.
 */
using UnityEngine;

public class MoveNail : MonoBehaviour {

	float speed = 10;
	float rotospeed = 200;


	Vector3 move = Vector3.zero;
	void Start () 
	{
		Destroy(gameObject,5);
		move.Set (Random.Range(-3.5f,3.5f),transform.position.y-(speed*Time.deltaTime),0); 
	}
	
	void Update ()
	{
		move.Set (move.x,transform.position.y-(speed*Time.deltaTime),0); 
		transform.Rotate(0,0,rotospeed*Time.deltaTime);
		transform.position= move;
	}
}
