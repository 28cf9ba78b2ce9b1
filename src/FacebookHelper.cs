/*
 * Wraps the Facebook Unity SDK. Awake initialises the SDK or, when it is already initialised, logs
 * an app activation. Once initialised, an existing login passes its access token to
 * game.SaveAzureAuthToken, and so does a successful LogIn. SendFacebookUserToken posts a token as
 * JSON to a login endpoint and saves the authenticationToken from the reply. ShareLink needs a
 * login and the publish_actions permission, requesting that permission first and re-entering from
 * its callback. Init must supply the Game before any callback that saves a token runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine.Networking;
using Facebook.Unity;
using UnityEngine;

public class FacebookHelper : MonoBehaviour
{
    private Game game;

    /// <summary>
    /// When the SDK is already initialised, only the activation event is sent and InitCallback is
    /// not called again.
    /// </summary>
    public void Awake()
    {
        if (!FB.IsInitialized)
        {
            FB.Init(InitCallback, OnHideUnity);
        }
        else
        {
            FB.ActivateApp();
        }
    }

    /// <summary>
    /// Passed to FB.Init as the completion callback; it checks IsInitialized because the callback
    /// itself carries no success flag.
    /// </summary>
    private void InitCallback()
    {
        if (FB.IsInitialized)
        {
            // Signal an app activation App Event
            FB.ActivateApp();

            Debug.Log("FACEBOOK INITIALISED!!!!");


            Debug.Log("Asking if we are already LoggedIn...");

            // Continue with Facebook SDK
            if (FB.IsLoggedIn)
            {
                Debug.Log("YEAH We are already LoggedIn on FACEBOOK");

                AccessToken aToken = AccessToken.CurrentAccessToken;
                Debug.Log("USER ID: " + aToken.UserId);

                // A session that already exists at startup is saved the same way as a fresh login.
                game.SaveAzureAuthToken(aToken.TokenString, Game.SOCIAL_NETWORK_AUTHENTICATION.FACEBOOK);
            }
            else
            {
                Debug.Log("NOPE We aren't LoggedIn on FACEBOOK");
            }
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }

    /// <summary>
    /// Passed to FB.Init as the hide callback. A time scale of 0 freezes deltaTime-driven updates
    /// while the SDK covers the app, and 1 restores normal speed.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            // Pause the game - we will need to hide
            Time.timeScale = 0;
        }
        else
        {
            // Resume the game - we're getting focus again
            Time.timeScale = 1;
        }
    }

    public void Init(Game game)
    {
        this.game = game;
    }

    /// <summary>
    /// The login result arrives asynchronously in AuthCallback; the try only catches exceptions
    /// thrown while starting the request.
    /// </summary>
    public void LogIn()
    {
        try
        {
            var perms = new List<string>() { "public_profile", "email", "user_friends" };
            FB.LogInWithReadPermissions(perms, AuthCallback);
        }
        catch (Exception e)
        {
            Debug.LogError("Facebook LogIn failed! Exception: " + e.Message);
        }
    }

    /// <summary>
    /// Success is judged from FB.IsLoggedIn rather than from the result object, and on success the
    /// token is passed to the game.
    /// </summary>
    private void AuthCallback(ILoginResult result)
    {
        if (FB.IsLoggedIn)
        {
            AccessToken aToken = AccessToken.CurrentAccessToken;
            Debug.Log("USER TOKEN: " + aToken.UserId);
            Debug.Log("aToken String: " + aToken.ToString());

            foreach (string perm in aToken.Permissions)
            {
                Debug.Log("Permission: " + perm);
            }

            game.SaveAzureAuthToken(aToken.TokenString, Game.SOCIAL_NETWORK_AUTHENTICATION.FACEBOOK);
        }
        else
        {
            Debug.Log("User cancelled login READ");
        }
    }

    public void LogOut()
    {
        FB.LogOut();
    }


    /// <summary>
    /// The coroutine runs on this MonoBehaviour, so it stops if the object is destroyed.
    /// </summary>
    public void SendFacebookUserToken(string userToken)
    {
        StartCoroutine(SendUserToken_Routine(userToken));
    }

    private IEnumerator SendUserToken_Routine(string userToken)
    {
        // Your url and body data
        string url = "https://api.example/.auth/login/facebook";
        string bodyJsonString = "{\"access_token\":\"" + userToken + "\"}";

        // Create and send web request with json formated raw body 
        var request = new UnityWebRequest(url, "POST");
        // UploadHandlerRaw sends these UTF-8 bytes as the raw request body, declared as JSON by
        // the headers below.
        byte[] bodyRaw = new UTF8Encoding().GetBytes(bodyJsonString);
        request.uploadHandler = new UploadHandlerRaw(bodyRaw);
        request.downloadHandler = new DownloadHandlerBuffer();
        request.SetRequestHeader("Content-Type", "application/json");
        request.SetRequestHeader("Accept", "application/json");

        // Send request and wait for the desired response
        yield return request.SendWebRequest();

        // Network and HTTP failures are only logged: nothing is saved and no caller is notified.
        if (request.isNetworkError || request.isHttpError)
        {
            Debug.Log("ERROR!!");

            Debug.Log("Response Code: " + request.responseCode);
            Debug.Log("Error: " + request.error);
            Debug.Log("URL: " + request.url);
        }
        else
        {
            Debug.Log("SUCCESS!!");

            string jsonResult = request.downloadHandler.text;

            // JsonUtility fills AzureUser fields by name, and only authenticationToken is used.
            AzureUser azureUser = JsonUtility.FromJson<AzureUser>(jsonResult);

            game.SaveAzureAuthToken(azureUser.authenticationToken, Game.SOCIAL_NETWORK_AUTHENTICATION.FACEBOOK);
        }
    }

    /// <summary>
    /// Has three outcomes. When not logged in, it only logs. When logged in without
    /// publish_actions, it requests the permission and returns. With the permission, it opens the
    /// share dialog, whose result goes to ShareCallback.
    /// </summary>
    public void ShareLink()
    {
        if (FB.IsLoggedIn)
        {
            if (AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
            {
                Debug.Log("We HAVE publish permissions!");

                try
                {
                    FB.ShareLink(new Uri("http://app.example"), "SeltaDex", "Check out all the players in the SeltaDex App!", new Uri("https://images.example/sharing.png"), ShareCallback);
                }
                catch (Exception e)
                {
                    Debug.LogError("Facebook Share Link failed! Exception: " + e.Message);
                }
            }
            else
            {
                Debug.Log("We do NOT have publish permissions!");

                var perms = new List<string>() { "publish_actions" };
                // AuthPublishCallback re-enters ShareLink only once the permission has been
                // granted.
                FB.LogInWithPublishPermissions(perms, AuthPublishCallback);
            }
        }
        else
        {
            Debug.Log("We are NOT logged in on Facebook. Log In first if you want to share to FB!");
        }
    }

    private void TakeScreenshotAndShare()
    {
        StartCoroutine(TakeScreenshotAndShare_Routine());
    }
    private IEnumerator TakeScreenshotAndShare_Routine()
    {
        // Pixels are read only after the frame has finished rendering, so the capture holds the
        // full frame.
        yield return new WaitForEndOfFrame();

        var width = Screen.width;
        var height = Screen.height;

        // RGB24 without mipmaps, so the PNG covers the whole screen and has no alpha channel.
        var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        byte[] screenshot = tex.EncodeToPNG();

        var wwwForm = new WWWForm();
        wwwForm.AddBinaryData("image", screenshot, "Screenshot.png");
        // Uploads the PNG as the form field image to the user's photos through the Graph API, and
        // APICallback logs the outcome.
        FB.API("me/photos", HttpMethod.POST, APICallback, wwwForm);
    }

    private void APICallback(IGraphResult result)
    {
        if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Graph API Error: " + result.Error);
        }
        else
        {
            Debug.Log("Graph API call success!");
        }
    }

    /// <summary>
    /// Re-checks the permission before calling ShareLink, so a declined request does not trigger
    /// another permission prompt.
    /// </summary>
    private void AuthPublishCallback(ILoginResult result)
    {
        if (FB.IsLoggedIn && AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions"))
        {
            Debug.Log("User Logged In with Publish permissions. Sharing link...");
            ShareLink();
        }
        else
        {
            Debug.Log("User cancelled login PUBLISH");
        }
    }

    /// <summary>
    /// A cancelled share is logged the same way as an error, while a success without a PostId is
    /// still logged as success.
    /// </summary>
    private void ShareCallback(IShareResult result)
    {
        if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("ShareLink Error: " + result.Error);
        }
        else if (!string.IsNullOrEmpty(result.PostId))
        {
            // Print post identifier of the shared content
            Debug.Log("ShareLink SUCCESS: PostId: " + result.PostId);
        }
        else
        {
            // Share succeeded without postID
            Debug.Log("ShareLink success!");
        }
    }
}
