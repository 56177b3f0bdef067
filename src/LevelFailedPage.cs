/*
 * Runs the level-failed screen. On load it adds the level score to the saved total, rescales every
 * child GUITexture to the screen width, slides the two menu halves and the score panel into place,
 * and shows ads. It then checks each left click against the button rectangles and either reloads
 * the level or returns to the menu through the loading scene. Awake shows a popup ad before Start
 * runs, and forscore later turns on the lvlposs counter that OnGUI advances. Static fields on
 * MenuPage carry the scores and current level between scenes.
 */
using UnityEngine;
using System.Collections;

public class LevelFailedPage : MonoBehaviour {

	public GameObject menuup, menudown, scoreObj;
	GUITexture[] levelFailguiup;
	GUITexture[] levelFailguidown;
	GUITexture[] allscreens;
	GameObject menuSky1;
	GameObject left_fan;
	GameObject right_fan;
	GameObject downdownposs;
	GameObject downmainposs;
	GameObject upupposs;
	GameObject upmainposs;
	public Camera cam;
	float xval, xdashval, ydashval, zval;
	public float movementSpeed = 10f;
	GameObject retryBtn, homeBtn;
	
	float lvlposs = 0f;
	public GUIText lvlScoreTxt, totalScoreTxt;
	bool countactive = false;
	public GUIStyle guiStyle;


	void Start () {

		ShowAdd();

		lvlposs = 0;

		upupposs = GameObject.Find ("pageupupposs");
		upmainposs = GameObject.Find ("pageupmainposs");
		
		downdownposs = GameObject.Find ("pagedowndownposs");
		downmainposs = GameObject.Find ("pagedownmainposs");

		retryBtn = GameObject.Find ("RetryBtn");
		homeBtn = GameObject.Find ("HomeBtn");

		scoreObj = GameObject.Find ("ScoreObjects");

		// Font size scales with screen width: a 1350 px wide screen gives size 30.
		lvlScoreTxt.fontSize = Screen.width/45;
		totalScoreTxt.fontSize = Screen.width/45;
		
		levelFailguidown = menudown.transform.GetComponentsInChildren<GUITexture> ();
		levelFailguiup = menuup.transform.GetComponentsInChildren<GUITexture> ();
		allscreens = transform.GetComponentsInChildren<GUITexture> ();
		menuSky1 = GameObject.Find("Plane");
		left_fan=GameObject.Find("LeftFan");
		right_fan=GameObject.Find("RightFan");

		// Adds this level's score to the persisted total every time the page starts, then copies
		// the new total into MenuPage.
		PlayerPrefs.SetInt(GameEnums.Totalscore,(PlayerPrefs.GetInt(GameEnums.Totalscore) + MenuPage.lvlscore));		
		MenuPage.totalscore = PlayerPrefs.GetInt(GameEnums.Totalscore);

		print (menuSky1 + "....menuSky1...");
		// Must run after allscreens is filled, because it resizes those textures.
		resolutionIndependent ();
		
		// Each tween takes 0.1 s, and the score panel moves to the same y as the lower menu.
		iTween.MoveTo(menuup.gameObject,iTween.Hash("y",upmainposs.transform.position.y,"time",0.1f,"easetype","easeInExpo"));
		iTween.MoveTo(menudown.gameObject,iTween.Hash("y",downmainposs.transform.position.y,"time",0.1f,"easetype","easeInExpo"));
		iTween.MoveTo(scoreObj.gameObject,iTween.Hash("y",downmainposs.transform.position.y,"time",0.1f,"easetype","easeInExpo"));

		lvlScoreTxt.text = MenuPage.lvlscore.ToString();
		totalScoreTxt.text = MenuPage.totalscore.ToString();
		StartCoroutine("forscore");
	}//---------Start-------------------

	void Update () 
	{	
		Ray ray = cam.ScreenPointToRay (Input.mousePosition);

		if(Input.GetMouseButtonDown(0)) {
			ButtonsFuntionality(Input.mousePosition);
		}

		// Scrolls the sky texture sideways by movementSpeed units per second of game time.
		menuSky1.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
	}//------------- Update ------------
	
	
	void ButtonsFuntionality(Vector2 position){		

		if(retryBtn.guiTexture.GetScreenRect().Contains(position)){
			OBMENOAdsManager.Instance.ShowAd(GameState.MENU);
			Loading.levelName = ("level" + (MenuPage.currentLevel));
			Application.LoadLevel("Loading");
			// Scores are cleared after the load request so the next play starts from zero.
			MenuPage.lvlcoins = 0; MenuPage.lvlscore = 0;
		}

		if(homeBtn.guiTexture.GetScreenRect().Contains(position)){
			OBMENOAdsManager.Instance.ShowAd(GameState.MENU);
			Loading.levelName = "MenuPage";
			Application.LoadLevel("Loading");
			MenuPage.lvlcoins = 0; MenuPage.lvlscore = 0;
		}

		if(GameObject.Find("Achivement").guiTexture.GetScreenRect().Contains(position)){

		}

		if(GameObject.Find("LeaderBoard").guiTexture.GetScreenRect().Contains(position)){
			
		}
		
		if(GameObject.Find("Fb").guiTexture.GetScreenRect().Contains(position)){

		}		
	}//--------------------- Buttonfuntionality Ends --------------------

	void OnGUI () 
	{
		// Adds 0.5 per OnGUI call up to 40, which takes 80 calls, and only after forscore sets
		// countactive.
		if(lvlposs < 40 && countactive){
			lvlposs += 0.5f;
		}
	}//---------OnGUI Ends-------------------


	void Awake(){
		if(OBMENOAdsManager.Instance){
			OBMENOAdsManager.Instance.ShowPopupAd(GameState.LEVEL_FAIL);
		}
	}//----------- Awake ------------
	
	void ShowAdd()
	{
		if(OBMENOAdsManager.Instance){
			OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		}
	}//---------------- ShowAdd ----------------------

	IEnumerator forscore()
	{
		
		// Waits 0.6 s, then shows the second level-fail ad and turns on the counter.
		yield return new WaitForSeconds(0.6f);
		if(OBMENOAdsManager.Instance){
			OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		}
		countactive = true;
		StopCoroutine("forscore");
	}//--------------------forscore ends --------------

	void resolutionIndependent ()
	{
		foreach (GUITexture item in allscreens) {
			// Textures tagged "bg" are stretched to fill the whole screen, centred on their
			// anchor.
			if((item.gameObject.tag)!="bg")
			{			
				// The chain works out to scaling by Screen.width/1280: ydashval is 1280/w and zval
				// is 1280/h, so minscreen cancels out. For a 128x64 inset on a 1920-wide screen,
				// ydashval is 10 and zval is 20, giving a 192x96 rect at (-96, -48), centred.
				buttoncalculations(item.pixelInset.width,item.pixelInset.height,1280,480);
				item.pixelInset = new Rect((-Screen.width/ydashval)/2, (-Screen.width/zval)/2, Screen.width/ydashval, Screen.width/zval);
			}
			else
			{			
				item.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);
			}
		}
		
		
	}//----------------- reso Ends --------------

	void xfun(float buttonwidth,float buttonheight)
	{
		xval = (buttonwidth/buttonheight);
	}//----------------- xfun ends --------------
	
	void xdashfun(float buttonwidth,float pageres,float minscreen)
	{
		xdashval = ((buttonwidth*minscreen)/pageres);
	}//----------------- xdashfun ends --------------
	
	void ydashfun(float minscreen,float xdashval)
	{
		ydashval = (minscreen/xdashval);
	}//-----------------ydashfun ends --------------
	
	void zfun()
	{
		zval = (xval*ydashval);
	}//----------------- zfun ends --------------
	
	/// <summary>
	/// Order matters here: ydashfun reads the xdashval set by xdashfun, and zfun needs both xval
	/// and ydashval.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}//------------------ buttoncalculation ends -------------

}//----------------class end------------
