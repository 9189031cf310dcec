/*
 * Runs the main menu. Start loads saved settings and progress from PlayerPrefs into MSuperClass
 * statics and sets the settings widgets to match. UI event handlers then change those statics and
 * save most of them back. One balloon colour index picks both a colour and a preview sprite, and
 * the theme slider picks a theme sprite numbered from 1. Levels load by scene names of the form
 * Level_NN.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class MenuScript : MonoBehaviour {

	// Use this for initialization

    //Panels Object
    public GameObject Settingpanel;
    public GameObject levelPanel;
    public GameObject helpPanel;
    List<Color> colors;
    public Slider colorslider;
    public Slider Themeslider;
    public Image balloonColor;
    public Image themeImage;
    public Toggle sounOnOffSwitch;
    public Toggle themeOn;
    public List<Sprite> themeList = new List<Sprite>();
    Sprite[] balloonsprites;
	void Start () {
        // Only the first six sprites from Resources/uiBalloon are kept. Their order must match
        // colors, so one ColorIndex picks both the sprite and the colour.
        balloonsprites = new Sprite[6];
        // LoadAll must return at least six sprites, or the copy loop throws.
        Sprite[] loadedSprites = Resources.LoadAll<Sprite>("uiBalloon");
        for (int i = 0; i < 6; i++)
        {
            balloonsprites[i] = loadedSprites[i];
        }

        colors = new List<Color>() 
        {
            new Color32(0,108,171,255),
            new Color32(0,198,74,255),
            new Color32(244,211,76,255),
            new Color32(209,55,52,255),
            new Color32(247,166,54,255),
            new Color32(244,168,189,255)
        };

        Time.timeScale = 1;
 
        if (PlayerPrefs.HasKey("balloonColor")) //intialization of game 
        {
            // colors has six entries, so a saved index outside 0..5 throws here.
            MSuperClass.ColorIndex = PlayerPrefs.GetInt("balloonColor");
            MSuperClass.BallonColor = colors[MSuperClass.ColorIndex];
        }
        else
        {
            MSuperClass.ColorIndex = 0;
            MSuperClass.BallonColor = colors[0];
            
        }

        if (PlayerPrefs.HasKey("soundNoOff")) //intialization of game 
        {
            // Saved as 1 or 0. When the toggle is on, sound plays.
            MSuperClass.soundOn = (PlayerPrefs.GetInt("soundNoOff") == 1 ? true : false);
            sounOnOffSwitch.isOn = MSuperClass.soundOn;
        }
        
        // With no saved value, levelToOpen keeps whatever MSuperClass already holds.
        if (PlayerPrefs.HasKey("Levels"))
        {
            MSuperClass.levelToOpen = PlayerPrefs.GetInt("Levels");
        }

        if (PlayerPrefs.HasKey("gameScore"))
        {
            MSuperClass.gameScore = PlayerPrefs.GetInt("gameScore");
        }
        else
        {
            MSuperClass.gameScore = 0;
        }

        if (PlayerPrefs.HasKey("customtheme"))
        {
            MSuperClass.customTheme = PlayerPrefs.GetInt("customtheme");
        }


        if (PlayerPrefs.HasKey("currentTheme"))
        {
            MSuperClass.theme = PlayerPrefs.GetInt("currentTheme");
            // Themes are numbered from 1, so theme 1 uses themeList[0], and the slider's range
            // must start at 1.
            themeImage.sprite = themeList[MSuperClass.theme - 1];
            Themeslider.value = MSuperClass.theme;
        }
       

        // A value of 1 shows the custom theme toggle as on; any other value shows it off.
        if (MSuperClass.customTheme == 1)
        {
            themeOn.isOn = true;
       }
       else
       {
           themeOn.isOn = false;
       }
       
    }

    public void playGame()
    {
        
        // The level number is padded to two digits, so levelToOpen 3 loads Level_03, and the same
        // name is stored in currentLevel.
        Application.LoadLevel("Level_" + MSuperClass.levelToOpen.ToString("00"));
        MSuperClass.currentLevel = "Level_" + MSuperClass.levelToOpen.ToString("00");
    }


    public void ExitGame()
    {
        Application.Quit();
    }

    public void SettingpanelOn()
    {
        Settingpanel.SetActive(true);
        // The slider and preview are set from the stored index each time the panel opens.
        colorslider.value = MSuperClass.ColorIndex;
        balloonColor.sprite = balloonsprites[MSuperClass.ColorIndex];
    }

    public void SettingpanelOff()
    {
        Settingpanel.SetActive(false);
    }

    public void onSlider()
    {
        
        // Flooring snaps a fractional slider value to an index, e.g. 2.7 gives 2, and writing it
        // back leaves the handle on that whole step. The index is saved, so Start restores it on
        // the next launch.
        MSuperClass.ColorIndex = Mathf.FloorToInt(colorslider.value);
        colorslider.value = MSuperClass.ColorIndex;
        MSuperClass.BallonColor = colors[MSuperClass.ColorIndex];
        balloonColor.sprite = balloonsprites[MSuperClass.ColorIndex];
        PlayerPrefs.SetInt("balloonColor", MSuperClass.ColorIndex);
    }

    public void onThemeSlider()
    {
        // Uses the same snapping as onSlider, but the chosen theme is not written to PlayerPrefs
        // here.
        MSuperClass.theme = Mathf.FloorToInt(Themeslider.value);
        Themeslider.value = MSuperClass.theme;
        themeImage.sprite = themeList[MSuperClass.theme-1];

    }

    public void SoundOnOff()
    {
        MSuperClass.soundOn = sounOnOffSwitch.isOn;
        // Saves 1 for on and 0 for off, the form Start reads back.
        PlayerPrefs.SetInt("soundNoOff", (MSuperClass.soundOn ? 1 : 0));
    }

    public void themeonOff()
    {
        // Each call flips the theme slider. customTheme follows its new state: 1 when the slider
        // becomes usable, 0 when it is locked, and the value is saved either way.
        Themeslider.interactable = !Themeslider.interactable;

        if (Themeslider.interactable == true)
        {
            MSuperClass.customTheme = 1;
            PlayerPrefs.SetInt("customtheme", MSuperClass.customTheme);
           
        }
        else
        {
            MSuperClass.customTheme = 0;
            PlayerPrefs.SetInt("customtheme", MSuperClass.customTheme);
         
        }
    }

    public void LevelPanelOn() 
    {
        levelPanel.SetActive(true);
    
    }

    public void LevelPanelOff()
    {
        levelPanel.SetActive(false);
    }

    public void HelpPanelOn()
    {
        helpPanel.SetActive(true);
    }

    public void HelpPanelOff()
    {
        helpPanel.SetActive(false);
    }

    //reset game
    public void resetGame()
    {
        // Progress goes back to the first level with zero score. Both are saved and copied into
        // MSuperClass, while colour, sound and theme settings are kept.
        PlayerPrefs.SetInt("Levels", 1);
        PlayerPrefs.SetInt("gameScore", 0);
        MSuperClass.levelToOpen = PlayerPrefs.GetInt("Levels");
        MSuperClass.gameScore = PlayerPrefs.GetInt("gameScore");
    }

    public void level1() 
    {
        // Each of these handlers loads one fixed scene, whatever levelToOpen holds.
        Application.LoadLevel("Level_01");
    }
    public void level2()
    {
        Application.LoadLevel("Level_02");
    }

    public void level3()
    {
        Application.LoadLevel("Level_03");
    }

    public void level4()
    {
        Application.LoadLevel("Level_04");
    }

    public void level5()
    {
        Application.LoadLevel("Level_05");
    }

    public void level6()
    {
        Application.LoadLevel("Level_06");
    }

    public void level7()
    {
        Application.LoadLevel("Level_07");
    }

    public void level8()
    {
        Application.LoadLevel("Level_08");
    }

    public void level9()
    {
        Application.LoadLevel("Level_09");
    }

    public void level10()
    {
        Application.LoadLevel("Level_10");
    }

    public void level11()
    {
        Application.LoadLevel("Level_11");
    }

    public void level12()
    {
        Application.LoadLevel("Level_12");
    }

    public void BuyGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.apps.balloon");
    }



}
