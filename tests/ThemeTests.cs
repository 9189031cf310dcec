/*
 * These tests check the three-step theme cycle, when it holds, and how the wall's texture tiling
 * is set.
 */
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class ThemeTests : Play
	{
		/// <summary>
		/// Both helpers read the art that the current theme put on named objects.
		/// </summary>
		static Sprite Sprite(string name) { return Find(name).GetComponent<SpriteRenderer>().sprite; }
		static Texture WallTexture() { return Find("wall").GetComponent<Renderer>().material.mainTexture; }

		[Fact]
		public void ThemeCyclesOnEachNewLevelAndSwapsNailHangerAndWallArt()
		{
			// Coming from Level_01, each new level moves the theme 1→2→3→1, swapping the sheet
			// sprites and the wall texture.
			Load("Level_02");
			Assert.Equal(2, MSuperClass.theme);
			Assert.Same(Resources.LoadAll<Sprite>("Steel_Sheet")[1], Sprite("wallNail"));
			Assert.Same(Resources.LoadAll<Sprite>("Steel_Sheet")[0], Sprite("hanger"));
			Assert.Equal("steel", WallTexture().name);
			Load("Level_03");
			Assert.Equal(3, MSuperClass.theme);
			Assert.Same(Resources.LoadAll<Sprite>("Sliver_Sheet")[1], Sprite("wallNail"));
			Assert.Equal("pipe", WallTexture().name);
			Load("Level_04");
			Assert.Equal(1, MSuperClass.theme);
			Assert.Equal("wood", WallTexture().name);
		}

		[Fact]
		public void ThemeHoldsOnReloadingTheSameLevelOrWithACustomTheme()
		{
			Load("Level_02");
			// Reloading the same level keeps theme 2.
			Load("Level_02");
			Assert.Equal(2, MSuperClass.theme);
			// With a custom theme set, a new level does not advance it.
			MSuperClass.customTheme = 1;
			Load("Level_03");
			Assert.Equal(2, MSuperClass.theme);
		}

		[Fact]
		public void WallTilingFollowsTheWallsScale()
		{
			Load("Level_01");
			// The wall's texture scale is (0.5, 50), following the wall's scale.
			Assert.Equal(new Vector2(0.5f, 50), Find("wall").GetComponent<Renderer>().material.mainTextureScale);
		}
	}
}
