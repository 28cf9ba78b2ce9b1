/*
 * Tab content shown before the user signs in, with Facebook and Twitter buttons. Facebook starts
 * the social login only if the user is not yet authenticated, and it swaps the content for a
 * loading indicator. The Twitter button goes straight to LoginComplete, which asks the game to log
 * in with Twitter. LoginFailure only logs the error.
 */
using UnityEngine;

public class NotAuthenticatedTabContent : MonoBehaviour
{
    [SerializeField]
    UnityEngine.UI.Button facebookLogInBtn;
    [SerializeField]
    UnityEngine.UI.Button twitterLogInBtn;

    [SerializeField]
    GameObject contentObject;

    [SerializeField]
    GameObject loadingObject;

    Game game;

    public void Init(Game game)
    {
        this.game = game;
      
        facebookLogInBtn.onClick.AddListener(OnFacebookLogInClicked);
        twitterLogInBtn.onClick.AddListener(OnTwitterLogInClicked);
    }

    void OnTwitterLogInClicked()
    {
        // LoginComplete never reads its session argument, so passing null here has no effect on
        // the request.
        this.LoginComplete(null);
    }

    public void LoginComplete(TwitterKit.Unity.TwitterSession session)
    {           
        game.LogInSocialNetwork(Game.SOCIAL_NETWORK_AUTHENTICATION.TWITTER);
    }

    public void LoginFailure(TwitterKit.Unity.ApiError error)
    {
        Debug.Log("[Twitter] - Login failed, code=" + error.code + " msg=" + error.message);
    }

    void OnFacebookLogInClicked()
    {
        if (!game.IsUserAuthenticated())
        {
            game.LogInSocialNetwork(Game.SOCIAL_NETWORK_AUTHENTICATION.FACEBOOK);
            contentObject.SetActive(false);
            loadingObject.SetActive(true);
        }
    }

    void OnDestroy()
    {
        facebookLogInBtn.onClick.RemoveAllListeners();
        twitterLogInBtn.onClick.RemoveAllListeners();
    }
}
