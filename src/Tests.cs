using UnityEngine;

public class Tests : MonoBehaviour {
    RectTransform rect;
	// Use this for initialization
	void Start () {
        rect = GetComponent<RectTransform>();
	}
	
	// Update is called once per frame
	void Update () {
        // Moves right 20 units per second at any frame rate, and y and z are forced to 0.
        rect.position = new Vector3(rect.position.x + (20f * Time.deltaTime), 0, 0);
    }
}
