/*
 * Builds the failed-level page through Program.Lay and checks its scores, layout, button loads,
 * sky scroll and ad timing after frames or a Click. Scene.New clears the objects and the loaded
 * level but not Time.time or PlayerPrefs, so Time.time keeps rising from test to test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's scene is static: one class, so the tests run one after another.
public class LevelFailedPageTests {

	[Fact]
	public void OpeningShowsAndSavesScoresAndLaysOutThePage() {
		// The expected total of 620 is the level score of 120 plus the saved 500.
		LevelFailedPage lf = Program.Lay(800, 480, 3, 120, 500);
		Scene.Frame(10);
		Assert.Equal("120", lf.lvlScoreTxt.text);
		Assert.Equal("620", lf.totalScoreTxt.text);
		Assert.Equal(17, lf.totalScoreTxt.fontSize);
		Assert.Equal(620, PlayerPrefs.GetInt(GameEnums.Totalscore));
		Assert.Equal(620, MenuPage.totalscore);
		Assert.Equal(new Rect(-80, -40, 160, 80), GameObject.Find("RetryBtn").guiTexture.pixelInset);
		Assert.Equal(new Rect(-400, -240, 800, 480), GameObject.Find("Background").guiTexture.pixelInset);
		Assert.Equal(0.75f, lf.menuup.transform.position.y);
		Assert.Equal(0.25f, lf.menudown.transform.position.y);
	}

	/// <summary>
	/// Each point is a button's anchor: 0.25 or 0.75 of 800 wide, and 0.35 of 480 high.
	/// </summary>
	[Theory]
	[InlineData(200, 168, "level3")]
	[InlineData(600, 168, "MenuPage")]
	public void RetryAndHomeLoadThroughLoading(float x, float y, string levelName) {
		Program.Lay(800, 480, 3, 120, 500);
		MenuPage.lvlcoins = 7;
		Program.Click(x, y);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(levelName, Loading.levelName);
		Assert.Equal(0, MenuPage.lvlscore);
		Assert.Equal(0, MenuPage.lvlcoins);
	}

	[Fact]
	public void AClickOnNoButtonDoesNothing() {
		Program.Lay(800, 480, 3, 120, 500);
		// The point (400, 300) lies above the buttons' anchor height of 168.
		Program.Click(400, 300);
		Assert.Null(Application.loadedLevelName);
		Assert.Equal(120, MenuPage.lvlscore);
	}

	[Fact]
	public void SkyScrollsWithTime() {
		Program.Lay(800, 480, 3, 120, 500);
		Scene.Frame(30);
		Assert.Equal(Time.time * 10f, GameObject.Find("Plane").renderer.material.mainTextureOffset.x);
	}

	[Fact]
	public void FollowUpAdComesOnlyAfterSixTenthsOfASecond() {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Program.Lay(800, 480, 3, 120, 500);
		int Ads() { return output.ToString().Split("ShowAd LEVEL_FAIL").Length - 1; }
		Scene.Frame(30);
		Assert.Equal(1, Ads());
		// After 42 frames, 0.7 s have passed since Lay, which is past the 0.6 s delay that the
		// first 30 frames (0.5 s) had not reached.
		Scene.Frame(12);
		Assert.Equal(2, Ads());
	}
}
