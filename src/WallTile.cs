/*
 * Tiles the wall texture by setting its scale to localScale divided by scaleValue. For example, a
 * scale of 4 with scaleValue 2 repeats the texture twice.
 */
using UnityEngine;

public class WallTile : MonoBehaviour {

	public int scaleValue = 2;

	void Start () 
	{
		gameObject.GetComponent<Renderer>().material.mainTextureScale=gameObject.transform.localScale / scaleValue;
		
	}
	
}
