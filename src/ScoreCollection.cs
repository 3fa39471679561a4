using UnityEngine;
using UnityEngine.UI;

public class ScoreCollection : MonoBehaviour {

	public static int score;
	// Use this for initialization
	void Start () {
		score = 0;
	}
	
	// Update is called once per frame
	void Update () {
				// Levels are 1-based here, so level 1 reads index 0 of LevelFinishNeededDiamond.
				this.gameObject.GetComponent<Text> ().text = score.ToString() + " / " + GameLoader.LevelFinishNeededDiamond[GameLoader.CurrentLevel-1]; 
	}//update.

	public void timer_set_zero(){
		score =0;
	}
}
