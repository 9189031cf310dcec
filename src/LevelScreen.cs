/*
 * Makes the first MSuperClass.levelToOpen child buttons, in hierarchy order, clickable with the
 * unlock sprite; levelToOpen must not exceed the button count.
 */
using UnityEngine;
using UnityEngine.UI;



public class LevelScreen : MonoBehaviour {

    public Sprite unlock;

	// Use this for initialization
	void Start () {
        Button[] mybuttons = GetComponentsInChildren<Button>();
        for (int i = 0; i < MSuperClass.levelToOpen; i++)
        {
            mybuttons[i].GetComponent<Image>().sprite = unlock;
            mybuttons[i].interactable = true;
        }

	}
}
