// Does Unity's part for the level-failed screen: lays out its scene, runs its frames and clicks.
using System;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Positions are screen fractions that GetScreenRect scales by the Screen size; a GUITexture,
	/// with its inset at the origin, is added only when width is above zero.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y, float width = 0, float height = 0) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.position = new Vector3(x, y);
		if (width > 0) o.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, width, height);
		return o;
	}

	public static LevelFailedPage Lay(int width, int height, int level, int score, int savedTotal) {
		Scene.New();
		Screen.width = width; Screen.height = height;
		MenuPage.currentLevel = level; MenuPage.lvlscore = score;
		PlayerPrefs.SetInt(GameEnums.Totalscore, savedTotal);
		Transform page = Make("LevelFailedPage", null, 0, 0).transform;
		Make("Background", page, 0.5f, 0.5f, 1280, 720).tag = "bg";
		// AddComponent runs Awake at once, before menuup and the other fields below are set; Start
		// comes on the first Scene.Frame, after all of them are set.
		LevelFailedPage lf = page.gameObject.AddComponent<LevelFailedPage>();
		// The panels start off screen, at 1.5 and -0.5; the tests expect them at 0.75 and 0.25
		// after ten frames, which are the heights of the two markers made below.
		lf.menuup = Make("UpperPanel", page, 0.5f, 1.5f, 1280, 256);
		lf.menudown = Make("LowerPanel", page, 0.5f, -0.5f, 1280, 256);
		Make("RetryBtn", page, 0.25f, 0.35f, 256, 128);
		Make("HomeBtn", page, 0.75f, 0.35f, 256, 128);
		Make("Achivement", page, 0.25f, 0.1f, 128, 128);
		Make("LeaderBoard", page, 0.5f, 0.1f, 128, 128);
		Make("Fb", page, 0.75f, 0.1f, 128, 128);
		lf.scoreObj = Make("ScoreObjects", page, 0.5f, -0.5f);
		lf.lvlScoreTxt = Make("LevelScore", lf.scoreObj.transform, 0, 0).AddComponent<GUIText>();
		lf.totalScoreTxt = Make("TotalScore", lf.scoreObj.transform, 0, 0).AddComponent<GUIText>();
		Make("pageupmainposs", null, 0.5f, 0.75f);
		Make("pagedownmainposs", null, 0.5f, 0.25f);
		Make("Plane", null, 0, 0).AddComponent<Renderer>();
		lf.cam = Make("Camera", null, 0, 0).AddComponent<Camera>();
		return lf;
	}

	/// <summary>
	/// Scene.Frame clears Input.pressed after the frame, so exactly one frame sees the press.
	/// </summary>
	public static void Click(float x, float y) {
		Input.mousePosition = new Vector3(x, y);
		Input.pressed = true;
		Scene.Frame(1);
	}

	static void Main(string[] args) {
		// The arguments are width, height, level, level score and saved total, then an optional
		// click x and y; any argument that is not a number makes int.Parse throw.
		int[] a = Array.ConvertAll(args, int.Parse);
		LevelFailedPage lf = Lay(a[0], a[1], a[2], a[3], a[4]);
		// Sixty frames of 1/60 s move Time.time on by one second before the state is printed.
		Scene.Frame(60);
		foreach (GUITexture t in lf.GetComponentsInChildren<GUITexture>()) {
			Rect r = t.GetScreenRect();
			Console.WriteLine(t.gameObject.name + " " + r.x + "," + r.y + " " + r.width + "x" + r.height);
		}
		Console.WriteLine("scores " + lf.lvlScoreTxt.text + " " + lf.totalScoreTxt.text + " size " + lf.lvlScoreTxt.fontSize + ", saved " + PlayerPrefs.GetInt(GameEnums.Totalscore));
		Console.WriteLine("y " + lf.menuup.transform.position.y + " " + lf.menudown.transform.position.y + " " + lf.scoreObj.transform.position.y + ", sky " + GameObject.Find("Plane").renderer.material.mainTextureOffset.x);
		// Unless both click coordinates are given, the run ends after the printout.
		if (a.Length < 7) return;
		Click(a[5], a[6]);
		Console.WriteLine("loaded " + (Application.loadedLevelName ?? "none") + ", levelName " + Loading.levelName + ", lvlscore " + MenuPage.lvlscore);
	}
}
