using UnityEngine;
using UnityEngine.UI;

public class TimerText : MonoBehaviour {

	public static float timerc;

	// Use this for initialization
	void Start () {
		timerc = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Scaled delta, so the clock stops while timeScale is 0.
		timerc += Time.deltaTime;
		int minutes = Mathf.FloorToInt(timerc / 60F);
		// Example: 125.7 s gives 2 and 5, shown as " 02:05".
		int seconds = Mathf.FloorToInt(timerc - minutes * 60);
		string niceTime = string.Format("{0:00}:{1:00}", minutes, seconds);
		gameObject.GetComponent<Text>().text = " "+niceTime;
	}

	public void timer_set_zero(){
		timerc = 0;
	}
}
