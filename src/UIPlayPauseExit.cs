/*
 * Pauses the game by setting the time scale to 0 when the panel starts; Play resumes and hides it,
 * Exit resumes and loads the main menu only from the GamePlay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIPlayPauseExit : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnClickPlay(){
		Time.timeScale = 1;
		this.gameObject.SetActive (false);

		// Unmutes only when the saved audio toggle is 1.
		if((PlayerPrefs.GetInt(PPs.PPAUDIO_TOGGLE)==1)&&(AudioListener.volume==0)){
			AudioListener.volume = 1;
		}
	}
	public void OnClickExit(){
		if(Application.loadedLevelName == "GamePlay"){
			Time.timeScale = 1;
			this.gameObject.SetActive (false);
			Application.LoadLevel ("MainMenu");
			
			if((PlayerPrefs.GetInt(PPs.PPAUDIO_TOGGLE)==1)&&(AudioListener.volume==0)){
				AudioListener.volume = 1;
			}
		}

	}
}
