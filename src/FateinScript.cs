/*
 * Eases the screen image toward opaque black. Once alpha passes 0.9 it snaps to black, stops, and
 * shows the text and button.
 */
using UnityEngine;
using UnityEngine.UI;

public class FateinScript : MonoBehaviour {

	bool fading = true;
	public Image screens;
	Color imgColor =Color.black ;

	public GameObject text;
	public GameObject button;


	void Update () 
	{
		if (fading)
		{
			screens.color = Color.Lerp(screens.color, imgColor, 3 * Time.deltaTime);
			// Lerping by 3*deltaTime only approaches the target and never quite reaches it, so a
			// cutoff is used to end the fade.
			if (screens.color.a > 0.9f)
			{
				screens.color = imgColor;
				fading = false;
				text.SetActive(true);
				button.SetActive(true);
			}
		}
	}
}
