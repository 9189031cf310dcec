/*
 * UI button handlers: reload the level named by currentLevel, quit the application, or load the
 * menu scene.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour {

	public GameObject currentLevel;
	

	public void Restart()
	{
		Destroy(this.gameObject);
		Application.LoadLevel(currentLevel.name);
	}

	public void ExitGame()
	{
		Application.Quit();
	}

	public void MainMenu()
	{
		Application.LoadLevel("Level_menu");

	}
}
