using UnityEngine;

/// <summary>
/// State in static fields survives scene loads.
/// </summary>
public static class MSuperClass  {

	public static bool isSplashScreen = true;

 	public static Color BallonColor = Color.red;
	public static int ColorIndex = 0;

	/// <summary>
	/// Readers mute their audio when it is false.
	/// </summary>
	public static bool soundOn = true;

	public static int levelToOpen = 1;

	public static  int gameScore = 0;

	public static int theme = 1;
	public static int customTheme = 0;

	public static string currentLevel="Level_01";
}
