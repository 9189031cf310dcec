/*
 * Follows the ball shared through GmScript.instance, keeping the offset taken at start and easing
 * toward it on each fixed step.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

	Vector3 offset;

	void Start()
	{
		if (GmScript.instance.ballref!=null)
		{
			offset = transform.position - GmScript.instance.ballref.transform.position;

		}

	}

	void FixedUpdate()
	{
		if (GmScript.instance.ballref!=null)
		{
			Vector3 targetCamPos = GmScript.instance.ballref.transform.position + offset; 
			// Only height follows the ball; x is held at 0.
			targetCamPos.x = 0f;
			transform.position = Vector3.Lerp(transform.position,targetCamPos,5 * Time.deltaTime);
		}
	}
}
