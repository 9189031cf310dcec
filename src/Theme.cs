/*
 * Picks the theme for each level and reskins the scene to match. Awake cycles MSuperClass.theme
 * through 1, 2, 3 and back to 1 whenever a different scene loads, unless customTheme is set. For
 * theme 2 or 3, Start swaps each nail and hanger sprite for the same-named sprite from that
 * theme's sheet and sets the wall texture. Theme 1 leaves the scene as it is.
 */
using UnityEngine;

public class Theme : MonoBehaviour {


	public GameObject nails;
	public GameObject hangers;
	public GameObject walls;
	public Texture steelTex;
	public Texture pipetex;



	void Awake ()
	{
		// Reloading the same scene keeps the current theme, because currentLevel still matches the
		// loaded scene.
		if (MSuperClass.customTheme == 0 && MSuperClass.currentLevel != Application.loadedLevelName)
		{
			MSuperClass.theme ++;
			if (MSuperClass.theme == 4)
			{

				MSuperClass.theme = 1;
			}

		}

		MSuperClass.currentLevel = Application.loadedLevelName;
	}

	void Start()
	{
		if (MSuperClass.theme == 2)
		{
			Sprite[] mySprites = Resources.LoadAll<Sprite>("Steel_Sheet");
			GameObject[] nailbases=  Resources.LoadAll<GameObject>("some");
		
			foreach (SpriteRenderer sr in nails.GetComponentsInChildren<SpriteRenderer>())
			{
				// A sprite with no same-named match in the sheet keeps its current sprite.
				foreach (Sprite sp in mySprites)
				{
					if (sp.name==sr.sprite.name)
					{
						sr.sprite=sp;
						
					}
					
				}
				
			}
			
			
			foreach (SpriteRenderer sr in hangers.GetComponentsInChildren<SpriteRenderer>())
			{
				foreach (Sprite sp in mySprites)
				{
					if (sp.name==sr.sprite.name)
					{
						sr.sprite=sp;
						

					}
					
				}
				
			}

			foreach (Renderer  sr in walls.GetComponentsInChildren<Renderer>())
			{

				sr.material.mainTexture=steelTex;
									
			}
		}

		if (MSuperClass.theme ==3)
		{


			
			Sprite[] mySprites = Resources.LoadAll<Sprite>("Sliver_Sheet");

			
			foreach (SpriteRenderer sr in nails.GetComponentsInChildren<SpriteRenderer>())
			{
				foreach (Sprite sp in mySprites)
				{
					if (sp.name==sr.sprite.name)
					{
						sr.sprite=sp;
						
					}
					
				}
				
			}
			
			
			foreach (SpriteRenderer sr in hangers.GetComponentsInChildren<SpriteRenderer>())
			{
				foreach (Sprite sp in mySprites)
				{
					if (sp.name==sr.sprite.name)
					{
						sr.sprite=sp;
						
						
					}
					
				}
				
			}


			foreach (Renderer  sr in walls.GetComponentsInChildren<Renderer>())
			{
				
				sr.material.mainTexture=pipetex;
				
			}

		}

	}
	


}
