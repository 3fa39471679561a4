/*
 * Handles the main menu buttons: most switch screens by activating the first child of another
 * canvas, found by name, and hiding this object. Closing settings goes back to the main menu and
 * shows an interstitial ad only the first time in a run, tracked by a static flag. Play starts
 * loading the gameplay scene and shows a loader panel; other buttons open store pages or the
 * language scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIMainMenu : MonoBehaviour {
	
	/// <summary>
	/// Static, so it survives scene reloads; it is set to 0 after the first ad shows.
	/// </summary>
	static int isSettingAds = 1;//1=false,0=true
	private Transform canv_trans;
	
	// Use this for initialization
	void Start () {
		canv_trans = this.gameObject.transform;
	}

	public void onClickShowAds(){
		
		GameObject.Find("Admob_DnD").GetComponent<AdsMonetizeManager>().ShowInterstitial();
	}


	// Update is called once per frame
	void Update () {

	}

	//****************** Setting Control *******************
	public void OnClickSetting(){
		// GameObject.Find only sees active objects, so the canvas root must stay active while its
		// first child is toggled.
		GameObject.Find ("CanvasSetting").transform.GetChild (0).gameObject.SetActive (true);
		
		this.gameObject.SetActive(false);
	}
	
	public void OnClickSetting_Close(){
		
		GameObject.Find ("MainMenu").transform.GetChild (0).gameObject.SetActive (true);
		this.gameObject.SetActive(false);
		if(isSettingAds == 1){
			isSettingAds = 0;
			
			GameObject.Find("Admob_DnD").GetComponent<AdsMonetizeManager>().ShowInterstitial();

		}
		
	}
	public void OnClickLevels(){
		GameObject.Find ("CanvasLevels").transform.GetChild (0).gameObject.SetActive (true);
		
		this.gameObject.SetActive(false);
	}
	public void OnClick_Help_Open(){
		GameObject.Find ("CanvasInstructore").transform.GetChild (0).gameObject.SetActive (true);
		
		this.gameObject.SetActive(false);
	}

	public void OnClickInfo(){
		GameObject.Find ("CanvasInstructore").transform.GetChild (0).gameObject.SetActive (true);
		
		this.gameObject.SetActive(false);
	}

	public void OnClickPlay(){
		AsyncOperation async = Application.LoadLevelAsync ("GamePlay");
		GameObject.Find ("CanvasLoader").transform.GetChild (0).gameObject.SetActive (true);
		if(async.isDone){
			Application.LoadLevel ("GamePlay");
		}
	}

	public void OnClickRateUs(){

		Application.OpenURL (PPs.RATE_US);
	}
	public void Game_Sniper_Shooter(){
		
		Application.OpenURL ("market://details?id=com.example.snipershooter");
	}
	public void App_Music_Player(){
		Application.OpenURL ("market://details?id=com.example.musicplayer");
		
	}

	public void OnClickChooseLanguage(){

		SceneManager.LoadScene ("LanguageSelection");
	}


}
