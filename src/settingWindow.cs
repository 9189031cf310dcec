/*
 * Shows a draggable IMGUI window, toggled by openOption, where a slider picks one of ten named
 * balloon colours and writes the choice into MSuperClass. Start restores the index saved under the
 * balloonColor key, which MenuScript also writes.
 */
using UnityEngine;
using System.Collections.Generic;

public class settingWindow : MonoBehaviour {
    public float hSliderValue = 0;
    static float windowHeight=150f ;
    static float windowwidth=300f;
    bool showWindow;
    List<Color> colors;
    List<string> colorNames;
    public GUISkin style;
    int index = 0;

    /// <summary>
    /// Centres the window from the screen size when the component is created.
    /// </summary>
    Rect windowRect = new Rect((Screen.width / 2) - (windowwidth / 2), (Screen.height / 2) - (windowHeight / 2), windowwidth,windowHeight);
	// Use this for initialization
  	void Awake () {
        // Ten colours. colorNames must name them in the same order.
        colors = new List<Color>()
        {
          Color.red,
Color.blue,
Color.cyan,
Color.gray,
Color.green,
Color.magenta,
Color.black,
Color.white,
Color.yellow,
Color.grey,
        };
        colorNames = new List<string>(){ "red",
"blue",
"cyan",
"gray",
"green",
"magenta",
"Black",
"white",
"yellow",
"grey",};
    }

    void Start()
    {
        if (PlayerPrefs.HasKey("balloonColor"))
        {
            MSuperClass.ColorIndex = PlayerPrefs.GetInt("balloonColor");
            // A saved index from 0 to 9 is valid here.
            MSuperClass.BallonColor = colors[MSuperClass.ColorIndex];
            index = MSuperClass.ColorIndex;
        }
        else
        {
            MSuperClass.ColorIndex = index;
            MSuperClass.BallonColor = colors[index];
        }
    }
    void OnGUI()
    {
        GUI.skin = style;
        if (showWindow)
        {
            windowRect = GUI.Window(0, windowRect, DoMyWindow, "My Window");

        }
    }

    void DoMyWindow(int windowID)
    {
        // Only the top 20 pixels of the window act as the drag handle.
        GUI.DragWindow(new Rect(0, 0, 10000, 20));
        if (GUI.Button(new Rect(260, 1, 40, 40), "X"))
        {
            showWindow = false;
        }
        GUI.Label(new Rect(2, 20, 150, 20), "Balloon Color : " + colorNames[index]);
        hSliderValue = GUI.HorizontalSlider(new Rect(145, 24, 80, 20), hSliderValue, 0.0f, 10.0f);
        if (GUI.changed)
        {
            // The slider runs from 0 to 10, so its far end floors to 10, and Mathf.Min clamps that
            // to the last index, 9.
            index = Mathf.Min(Mathf.FloorToInt(hSliderValue), colors.Count - 1);
            MSuperClass.BallonColor = colors[index];
            MSuperClass.ColorIndex = index;
        }

    }
    public void openOption() 
    {
        showWindow = !showWindow;
    }
  
}
