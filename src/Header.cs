/*
 * Runs the top bar: a back button that is shown only when navigation can go back, and, for users
 * who are not subscribed, a token balance and a rewarded-video button. Init must receive the game
 * before the first Update, because Update reads it every frame. Update keeps the tokens area in
 * step with subscription state and toggles the video button as availability changes while no video
 * is playing. It also rewrites the balance text every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Header : WidgetBase
{
    [SerializeField] private Image backgroundImage;
    public Button backButton;

    [SerializeField] private GameObject tokensObject;
    [SerializeField] private TextMeshProUGUI tokensText;
    [SerializeField] private Button watchRewardedVideoButton;

    private Game game;
    private Color defaulColour;
    private bool isReadyForVideo;
    private bool canUserWatchVideo;


    public void Init(Game game)
    {
        this.game = game;

        defaulColour = backgroundImage.color;

        backButton.onClick.AddListener(OnBackClicked);

        UpdateBackButtonVisibility();

        if (!game.IsUserSubscribed())
        {
            AddTokensButton();
        }
    }

    void AddTokensButton()
    {
        tokensObject.SetActive(true);
        // The video button starts hidden and disabled, and Update enables it once a video is
        // ready, so isReadyForVideo and the button state stay in step.
        watchRewardedVideoButton.gameObject.SetActive(false);
        watchRewardedVideoButton.interactable = false;
        watchRewardedVideoButton.onClick.AddListener(OnTokensClicked);
    }

    void RemoveTokensButton()
    {
        tokensObject.SetActive(false);
        watchRewardedVideoButton.gameObject.SetActive(false);
        watchRewardedVideoButton.onClick.RemoveAllListeners();
    }

    public void ChangedScreen(ScreenBase screen)
    {
        UpdateBackButtonVisibility();
    }

    public void ChangeBackgroundColour(Color colour)
    {
        backgroundImage.color = colour;
    }

    void OnBackClicked()
    {
        game.NavigationManager.OnBackClicked();
    }

    void UpdateBackButtonVisibility()
    {
        var canGoBack = game.NavigationManager.CanGoToPreviousScreen();
        backButton.gameObject.SetActive(canGoBack);
    }

    private void Update()
    {
        // Polled every frame so the tokens area follows subscription changes made anywhere.
        // Adding checks activeSelf, because activeInHierarchy is also false when a parent is
        // inactive.
        if (tokensObject.activeInHierarchy && game.IsUserSubscribed())
        {
            RemoveTokensButton();
        }
        else if (!tokensObject.activeSelf && game.IsUserSubscribed() == false)
        {
            AddTokensButton();
        }

        canUserWatchVideo = game.CanUserWatchRewardedVideo();

        // While a rewarded video is playing the button is left as it is, so availability changes
        // during playback do not toggle it.
        if (!game.AdsHelper.ShowingRewardedVideo)
        {
            // isReadyForVideo makes each branch fire only on a change of state: enabling needs it
            // to be false with every condition met, and disabling needs it to be true with any
            // condition failing.
            if (!isReadyForVideo && canUserWatchVideo && game.IsRewardedVideoReady() && !game.IsUserSubscribed())
            {
                EnableWatchRewardedVideoButton();
            }
            else if (isReadyForVideo && (!canUserWatchVideo || !game.IsRewardedVideoReady() || game.IsUserSubscribed()))
            {
                DisableWatchRewardedVideoButton();
            }
        }

        UpdateTokensText();
    }

    void EnableWatchRewardedVideoButton()
    {
        isReadyForVideo = true;
        watchRewardedVideoButton.gameObject.SetActive(true);
        watchRewardedVideoButton.interactable = true;
    }

    void DisableWatchRewardedVideoButton()
    {
        isReadyForVideo = false;
        watchRewardedVideoButton.gameObject.SetActive(false);
        watchRewardedVideoButton.interactable = false;
    }

    void UpdateTokensText()
    {
        // The balance is read from static user data rather than from the game instance passed to
        // Init.
        tokensText.text = string.Format("{0}", Game.userData.profile.tokens.Balance());
    }

    void OnTokensClicked()
    {
        game.ShowRewardedVideo();
    }

    protected override void OnDestroy()
    {
        backButton.onClick.RemoveAllListeners();

        watchRewardedVideoButton.onClick.RemoveAllListeners();

        base.OnDestroy();
    }
}
