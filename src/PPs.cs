/*
 * Holds shared static settings: string values derived from one bundle-id prefix, the level count,
 * store and server address strings, ad unit identifiers, and one method that returns to the main
 * menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PPs : MonoBehaviour {

    public static int currLangNumber = 0;
    /// <summary>
    /// Static initializers run in declaration order, so BNDLID must stay above every field that
    /// concatenates it; otherwise those fields would be built from null and lose the prefix.
    /// </summary>
    public static string BNDLID = "com.pumpkin.halloween";


    public static string PPCURR_LEVEL = BNDLID + ".curr_level_1";
    public static string PPMAX_LEVEL = BNDLID + ".max_level_1";
    public static string PPHIGHSCORE = BNDLID + ".high.score_9";
    public static string PPAUDIO_TOGGLE = BNDLID + ".audio_toggle";
    public static string PPINTALLCOUNT = BNDLID + ".check_counter";

    public static string ppsCurrLanguage = BNDLID +".language";

    public static int TOTAL_LEVEL = 7;
  

    public static string PPSHSCORECMN = BNDLID + ".highscore_1_9";

    public static string PPADSTATUS = BNDLID + ".ppadsstatus"; 
    //-----for iapppp.
    public static string IAPPRODUCT_NOADS = BNDLID + ".removeadsproduct";
    public static string IAPITEM_ID_NOADS = "NoadsItem";



    /// <summary>
    /// Each per-level value appends the level digit to PPSHSCORECMN, so for level 3 the value is
    /// PPSHSCORECMN followed by "3"; PPSHSCORECMN must therefore be declared first.
    /// </summary>
    public static string PPSHSCOREL1 = PPSHSCORECMN + "1";
    public static string PPSHSCOREL2 = PPSHSCORECMN + "2";
    public static string PPSHSCOREL3 = PPSHSCORECMN + "3";
    public static string PPSHSCOREL4 = PPSHSCORECMN + "4";
    public static string PPSHSCOREL5 = PPSHSCORECMN + "5";
    public static string PPSHSCOREL6 = PPSHSCORECMN + "6";
    public static string PPSHSCOREL7 = PPSHSCORECMN + "7";
    public static string PPSHSCOREL8 = PPSHSCORECMN + "8";
    public static string PPSHSCOREL9 = PPSHSCORECMN + "9";


   

    public static string ACC4GAME = "https://play.google.com/store/apps/developer?id=Demo%20Games&hl=en";
    public static string GAMENAME = "3D Ball Balance";

    /// <summary>
    /// Built from BNDLID, so it follows any change to the prefix.
    /// </summary>
    public static string RATE_US = "market://details?id="+BNDLID;


    public static string GCMLINK = "http://games.example/GCM/customegcmusers1.php";
    public static string SERVERLINK = "http://games.example/More%20Apps/";
    public static string MOREAPPSLINK = SERVERLINK + "json.php?";
    public static string MOREAPPS_CATAGNAME = "categoryName";
    public static string MOREAPPS_GAMENAME = "";



     public static string ADS_ADMOB_BANNER = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
     public static string ADS_ADMOB_INTERSTT ="ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    

    public void Quite_POP()
    {
        // Loads the scene by the name MainMenu, so a scene with that name must be in the build's
        // scene list.
        Application.LoadLevel("MainMenu");
    }


}
