/*
 * Resets a round and lays out its pickups. Start calls setAllNewStart, which clears the GameOver
 * flags, restores the player's collider, timer and zero velocity, unpauses time, activates the
 * current level's layout and then calls PlacePickUpObj. PlacePickUpObj first advances the ad
 * counter, then hides every child of each group under Golds and shows one random child per group.
 * Ads alternate between an AdsMonetizeManager interstitial and a Unity Ads video, and the static
 * counters keep their values across instances.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GamePlayLoader : MonoBehaviour {
    // ---------------------------------------------------
    public static float timer;
	public static float MaxDimondGenArea;
    //--------------------------------
  
    public  static int totalPickupInLevel;

    private Transform GoldsMain;


    //------------------------------
    private static int incrementShowAds;//to show ads once in this value
    ///-------------
    public static int vidAdIncrement ;
    //-----for no use just instead of time maintian.
    public static int player_color_count = 0;

	void Start () {
        setAllNewStart();
     
	}

    private static int min1 = 1, max1 = 2;
    /// <summary>
    /// Picks which kind of ad comes next: 1 means an interstitial, 2 means a video, and each shown
    /// ad flips it.
    /// </summary>
    static int isAdsTurn = 1;
    void AdMgmnt()
    {
        incrementShowAds++;

        // Random.Range with int arguments excludes the max, so with min1 = 1 and max1 = 2 ran is
        // always 1; the counter goes from 0 to 1 and matches on every call.
        int ran = Random.Range(min1, max1);

        if (incrementShowAds == ran || incrementShowAds == max1)
        {
            if (isAdsTurn == 1)
            {
                Debug.Log("SHOW ADMOB ADS");
                isAdsTurn = 2;
                // Needs an active object named Admob_DnD that carries an AdsMonetizeManager.
                GameObject.Find("Admob_DnD").GetComponent<AdsMonetizeManager>().ShowInterstitial();

            }
            else if (isAdsTurn == 2)
            {
                Debug.Log("SHOW Vid ADS");
                isAdsTurn = 1;
                ShowUnityVidAd();
            }

            incrementShowAds = 0;
            print("Shown.. " + incrementShowAds);
        }//outer If
    } //void ad mgmt.

    public void ShowUnityVidAd()
    {
        // Check if UnityAds ready before calling Show method:
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }//void unity vid ad.

	public void PlacePickUpObj_SetAllHide(){
		
        // Counts pickup groups, not single pickups, because each direct child of Golds is one
        // group.
        totalPickupInLevel = GoldsMain.childCount;

        print(" : : " + totalPickupInLevel);

        for (int i = 0; i < GoldsMain.childCount; i++)
        {
			for (int j = 0; j < GoldsMain.GetChild (i).childCount; j++) {
				
                GoldsMain.GetChild(i).GetChild(j).gameObject.SetActive(false);
			}
        }
	}//void.

    public void PlacePickUpObj()
    {

        AdMgmnt();//admob adsing.....

        //Reset All to Hide
        PlacePickUpObj_SetAllHide();

        for (int i = 0; i < GoldsMain.childCount; i++)
        {
            // The max is exclusive, so index is always a valid child index; each group needs at
            // least one child.
            int index = Random.Range(0, GoldsMain.GetChild(i).childCount);

            GoldsMain.GetChild(i).GetChild(index).gameObject.SetActive(true);

        }
    }

    public void setAllNewStart()
    {
        vidAdIncrement++;//for  showing rewarded to play again with cp.

        GameOver.isGameOver = false;
        GameOver.isLevelFinish = false;
        GameOver.ischeckpoint = false;
        GameObject.Find("Player").transform.Find("Collider_").GetComponent<GameOver>().Reset_Tag_Var();
        GameObject.Find("Main Camera").transform.Find("BackSound").GetComponent<AudioSource>().Play();

        GameObject.Find("Player").transform.Find("Collider_").GetComponent<SphereCollider>().enabled = true;
        print("from setAllNewStart() gameover and level check.....");
        // Copies the static timer into the GameOver component so each restart begins from the same
        // value.
        GameObject.Find("Player").transform.Find("Collider_").GetComponent<GameOver>().tmr = timer;

        GameObject.Find("Player").GetComponent<Rigidbody>().velocity = Vector3.zero;
        GameObject.Find("Player").GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

        // Restores normal time flow in case it was lowered, so physics and Update run again.
        Time.timeScale = 1;

        // Must run before PlacePickUpObj, because it assigns GoldsMain, which PlacePickUpObj
        // reads.
        LoadCurrentLevel( GameLoader.CurrentLevel);

        PlacePickUpObj();

        print("all reset");
    }//SetAllNewStart() fun..



    void LoadCurrentLevel(int currLevel)
    {
        // GameObject.Find returns only active objects, so "Level"+n must already be active, while
        // transform.Find also reaches the inactive child; for level 3 this activates Level3/L3 and
        // then takes L3/Golds.
        GameObject.Find("Level" + currLevel).transform.Find("L" + currLevel).gameObject.SetActive(true);

        GoldsMain = GameObject.Find("Level" + currLevel).transform.Find("L" + currLevel).Find("Golds");
    }
}
