/*
 * Fades the splash image out after a delay of `time` seconds, then hides it and, if isfalse is
 * set, clears MSuperClass.isSplashScreen and shows groupPanel. Once that shared flag is false,
 * groupPanel is shown at start and the image is hidden every frame, so no fade runs.
 */
using UnityEngine;
using UnityEngine.UI;
public class FateoutScreen : MonoBehaviour {
    public Image screens;
    Color imgColor;
    bool fading;
    public float time;
    public bool isfalse;
    public GameObject groupPanel;
	// Use this for initialization
	void Start () {
        imgColor = screens.color;
        imgColor.a = 0f;
        // The fade waits `time` seconds, then startfate flips fading.
        Invoke("startfate", time);
        if (MSuperClass.isSplashScreen==false) {
            groupPanel.SetActive(true);
        }
	}
	
	// Update is called once per frame
    void Update()
    {
        if (MSuperClass.isSplashScreen==false) {

            screens.gameObject.SetActive(false);
        }
        if (fading && MSuperClass.isSplashScreen==true)
        {
            // Each frame Lerp closes 3*deltaTime of the remaining gap, so alpha never reaches
            // exactly zero; the 0.01 cut-off ends the fade.
            screens.color = Color.Lerp(screens.color, imgColor, 3f * Time.deltaTime);
            if (screens.color.a < 0.01f)
            {
                screens.gameObject.SetActive(false);
                fading = false;
                if (isfalse)
                {
                    MSuperClass.isSplashScreen = false;
                    groupPanel.SetActive(true);
                }
            }
        }
    }
    void startfate()
    {
        fading = !fading;
    }
}
