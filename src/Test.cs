using UnityEngine;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Reading .material gives this renderer its own material copy.
        Debug.Log(GetComponent<Renderer>().material.shader);
	
	}

}
