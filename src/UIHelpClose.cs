/*
 * Two click handlers that swap panels: each activates the first child of a named object and then
 * hides the object this script sits on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIHelpClose : MonoBehaviour {

    public UIHelpClose()
    {

    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void OnClick_Help_Open()
    {
        
            // The named object must be active for GameObject.Find to return it.
            GameObject.Find("CanvasInstructore").transform.GetChild(0).gameObject.SetActive(true);
           
        this.gameObject.SetActive(false);

    }

    public void OnClick_Help_Close()
    {
        
            GameObject.Find("MainMenu").transform.GetChild(0).gameObject.SetActive(true);
           
         this.gameObject.SetActive(false);

    }
}
