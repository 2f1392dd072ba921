/*
 * Starts Facebook, logs the user in if needed, then requests the user's first name and a 128 by
 * 128 profile picture and shows them in two UI objects. fbLoginCheck resets the retry counters and
 * calls FB.Init. SetInit, or AuthCallBack after a login, sends both requests, and their callbacks
 * either re-send a failed request or write the result into the UI. The parsed profile is kept in a
 * static dictionary shared by all instances. onHideUnity stops game time while the game is hidden.
 */
using UnityEngine;
using Facebook;
using System.Collections.Generic;
using UnityEngine.UI;


public class Login_FB : MonoBehaviour {
    public GameObject UIFBusername;
    public GameObject UIFBuserprofilepicture;

    public static Dictionary<string, string> profile = null;

    // Failed name and picture requests are sent again, at most three times each per login check.
    int nametries;
    int picturetries;

    public void fbLoginCheck()
        {
        // Reset before Init so that each check gets its own retries.
        nametries = picturetries = 0;


        FB.Init(this.SetInit, this.onHideUnity);


        }

    public void SetInit()
    {

        print("fb initialised");

        if (FB.IsLoggedIn)
        {
            print("fb is logged in");
            FB.API("/me?fields=id,first_name",HttpMethod.GET,DealWithname);
          FB.API(Util.GetPictureURL("me", 128, 128), HttpMethod.GET, this.DealWithProfilePicture);


        }
        else {
            print("fb login failed");
            FBLogin();
           }

        


    }

    public void onHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }



    public void FBLogin()
    {
        

        FB.Login("email,user_friends,publish_actions", AuthCallBack);


    }

    void AuthCallBack(FBResult result)
    {




        if (FB.IsLoggedIn)
        {
           Debug.Log("fb login worked");
            FB.API(Util.GetPictureURL("me", 128, 128), HttpMethod.GET, this.DealWithProfilePicture);

            FB.API("/me?fields=id,first_name", Facebook.HttpMethod.GET, DealWithname);
        }
    }

    public void DealWithProfilePicture(FBResult result)
        {


        if (result.Error != null)
        {
            Debug.Log("picture cannot be loaded");
            // The counter is read before it is incremented, so values 0, 1 and 2 re-send and the
            // fourth error stops.
            if (picturetries++ < 3)
                FB.API(Util.GetPictureURL("me", 128, 128), HttpMethod.GET, this.DealWithProfilePicture);
        }
        else {
            // The sprite covers a 128 by 128 area from the texture's bottom-left corner, the size
            // requested.
            UIFBuserprofilepicture.GetComponent<Image>().sprite = Sprite.Create(result.Texture, new Rect(0, 0, 128, 128), new Vector2(0.0f, 0.0f));
            }
      }



    public void DealWithname(FBResult result)
    {


        if (result.Error != null)
        {
            if (nametries++ < 3)
                FB.API("/me?fields=id,first_name", Facebook.HttpMethod.GET, this.DealWithname);
        }
        else
        {

            profile = Util.DeserializeJSONProfile(result.Text);
            // Needs the first_name key, the field this request asked for.
            UIFBusername.GetComponent<Text>().text ="Hello , \n"+ profile["first_name"];
            

            
        }
    }
}
