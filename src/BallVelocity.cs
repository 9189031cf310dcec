/*
 * Pushes the player's body away from the tapped point. Update records a tap. On each fixed step,
 * TraceClick moves the shared pointer object from GmScript to the cursor. When a tap is waiting
 * and the cooldown has passed, it applies a force of size speed along the line from the pointer to
 * the ball. TraceTouch follows the same steps but reads the first touch instead of the mouse.
 */
using UnityEngine;

public class BallVelocity : MonoBehaviour {
	
	public float speed = 1.0f;  	
	Vector3 distance = Vector3.zero;
	Vector3 force = Vector3.zero;
	Rigidbody2D body2d;
	float timer;
    float time;
	bool tapped;
	

	void Start () 
	{
		body2d = GetComponent<Rigidbody2D> ();
		time = .2f;
	}

	// A tap is seen for one rendered frame only, and a frame may pass with no fixed step: it is
	// caught here, while the game runs, and kept for the next fixed step.
	void Update ()
	{
		if (Input.GetMouseButtonDown(0)&&Time.timeScale>0) tapped=true;
	}

	void FixedUpdate ()
	{
       TraceClick();		
	}

	void TraceClick()
	{
		timer+=Time.deltaTime;
		Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		GmScript.instance.mousePointref.transform.position = mousePos;


		// A tap that comes before time (0.2 s) has passed since the last push is dropped. The flag
		// is cleared either way, so one tap never carries over to a later step.
		if (tapped&&timer>time)
		{
			timer=0;
			distance = (transform.position - GmScript.instance.mousePointref.transform.position);
			// The force points from the pointer toward the ball. With the pointer straight below
			// the ball, distance is (0, d), the angle is 90 degrees and the force is (0, speed),
			// so the ball is pushed up.
			float angle = Mathf.Atan2(distance.y, distance.x);
			force.Set (Mathf.Cos(angle)*speed, Mathf.Sin(angle)*speed, 0.0f); 
			body2d.AddForce (force); 
			body2d.angularVelocity=Mathf.Sin(angle)*Mathf.Cos(angle)+(speed*3);
		}
		tapped=false;

		// When vertical speed is almost zero the body is stopped outright, which also clears
		// horizontal drift and spin.
		if (Mathf.Abs(body2d.velocity.y)<0.0001f)
		{
			body2d.velocity=Vector3.zero;
			body2d.angularVelocity=0;
		}

	}
	void TraceTouch()
	{
		timer+=Time.deltaTime;
		// Input.GetTouch(0) needs at least one touch on the screen.
		Touch myTouch = Input.GetTouch(0);
		Vector2 mousePos = Camera.main.ScreenToWorldPoint(myTouch.position);
		GmScript.instance.mousePointref.transform.position = mousePos;
		if (myTouch.phase==TouchPhase.Began && timer>time)
		{
			timer=0;
			distance = (transform.position - GmScript.instance.mousePointref.transform.position);
			float angle = Mathf.Atan2(distance.y, distance.x);
			force.Set (Mathf.Cos(angle)*speed, Mathf.Sin(angle)*speed, 0.0f); 
			body2d.AddForce (force); 
			body2d.angularVelocity=Mathf.Sin(angle)*Mathf.Cos(angle)+(speed*3);
		}
		if (Mathf.Abs(body2d.velocity.y)<0.0001f)
		{
			body2d.velocity=Vector3.zero;
			body2d.angularVelocity=0;
		}
	}
}
