using UnityEngine;
using System;

public class ChekerForInstallEntry : MonoBehaviour
{
    AndroidJavaObject testobj;
    AndroidJavaObject context;
    string strUrl;
    WWW request;
    string strGamename = "notSet";

    // Use this for initialization
    void Start()
    {
        // The game name must be set before callGCM runs, because sendGCMReq builds the posted app
        // name from it.
        strGamename = PPs.GAMENAME;
        callGCM();
    }

    void callGCM()
    {
        // A missing key means this is the first run on this device. The flag is saved as soon as
        // the request starts, without waiting for a reply, so later launches skip the post.
        if (!PlayerPrefs.HasKey(PPs.PPINTALLCOUNT))
        {
            sendGCMReq();
            PlayerPrefs.SetInt(PPs.PPINTALLCOUNT, 1);
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetInt(PPs.PPINTALLCOUNT) == 1)
        {
            print("Its Done");
        }
    }
    #region GetcountryVoter
    void sendGCMReq()
    {
        try
        {
            strUrl = PPs.GCMLINK;
            WWWForm f = new WWWForm();
            f.AddField("appname", strGamename + "(ZS)");
            // Building WWW with a form starts an asynchronous POST. The catch only covers errors
            // thrown while building it, not network failures.
            request = new WWW(strUrl, f);
        }
        catch (System.Exception e)
        {
            Debug.Log("Error in json gcm : " + e.ToString());
        }
    }

    // Update is called once per frame  
    void Update()
    {

    }
    #endregion GetcountryVoter
}
