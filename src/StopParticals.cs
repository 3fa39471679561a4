using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Destroys the whole object 0.9 s after Start, waiting in scaled time.
/// </summary>
public class StopParticals : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (deActive_Particals());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator deActive_Particals(){
		yield return new WaitForSeconds (0.9f);
		Destroy (this.gameObject);
	}
}
