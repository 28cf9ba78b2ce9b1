/*
 * Panel offering two ways to get a player unlocked: opening the store, or an unlock button. One
 * public Init records the owning tab and derives the player ID from it. The other records an
 * owning dialog plus an explicit ID. Both then go through the private Init. The unlock button's
 * label, icon, listener and interactivity depend on the SUBUNLOCKPLAYER token price and on whether
 * the user can pay or watch a rewarded video. Refresh rebuilds the button, and the handlers close
 * the owning dialog if there is one.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class NotSubscribedTabContent : UIBase
{
    [SerializeField]
    RectTransform backgroundTransform;

    [SerializeField]
    UnityEngine.UI.Button storeBtn;

    [SerializeField]
    UnityEngine.UI.Button useTokensBtn;

    [SerializeField]
    UnityEngine.UI.Image tokensIcon;

	/// <summary>
	/// Only one owner is set, depending on which Init ran. In the tab path dialogOwner stays null,
	/// so no handler closes anything.
	/// </summary>
	TabBase tabOwner;
    DialogBase dialogOwner;
	int playerId;

    public void Init(Game game, TabBase tabOwner)
    {
		this.tabOwner = tabOwner;
		// tabOwner has to be assigned first, because GetPlayerIdFromTabOwner reads the field
		// rather than a parameter.
		Init(game, GetPlayerIdFromTabOwner());
	}

    public void Init(Game game, DialogBase dialogOwner, int playerId)
    {
		this.dialogOwner = dialogOwner;
		Init(game, playerId);
	}

	private void Init(Game game, int playerId)
    {
        Begin (game);
		this.playerId = playerId;

        storeBtn.onClick.AddListener(OnStoreButtonClicked);

		AddTokensButton();
    }

	/// <summary>
	/// Yields the staff ID only when the tab is a PlayerTabBase whose screen is a
	/// PlayerProfileScreen; otherwise it returns 0. The click handlers ignore IDs of zero or less,
	/// so the buttons then do nothing.
	/// </summary>
	private int GetPlayerIdFromTabOwner()
	{
		if (tabOwner != null && tabOwner is PlayerTabBase)
		{
			PlayerTabBase playerTabBase = tabOwner as PlayerTabBase;

			if (playerTabBase.ScreenOwner != null && playerTabBase.ScreenOwner is PlayerProfileScreen)
			{
				PlayerProfileScreen playerProfileScreen = playerTabBase.ScreenOwner as PlayerProfileScreen;

				return playerProfileScreen.Player.StaffID;
			}
		}

		return 0;
    }

    void AddTokensButton()
    {
        int tokenPrice = Game.userData.profile.GetTokenPriceForAction("SUBUNLOCKPLAYER");

        // A price of 0 is treated as "not found", which leaves the button exactly as it was.
        if(tokenPrice != 0)
        {
			// The button is reactivated, made interactable and stripped of listeners before each
			// rebuild, because Refresh calls this again. Without that, listeners would stack and
			// an earlier disabled state would stick.
			useTokensBtn.gameObject.SetActive(true);
            useTokensBtn.interactable = true;
			useTokensBtn.onClick.RemoveAllListeners();

			if (game.CanUserUnlockPlayer())
			{
				useTokensBtn.onClick.AddListener(OnUseTokensButtonClicked);
				// Math.Abs makes the label show the magnitude whatever the stored sign, so a price
				// of -5 and a price of 5 both display as 5.
				useTokensBtn.GetComponentInChildren<TextMeshProUGUI>().text = Singleton<LocalisationManager>.Instance.GetString("Tokens_UnlockPlayerWith") + " " + System.Math.Abs(tokenPrice);
                tokensIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-token");
			}
			else
			{
				// The video route is offered only when the user is both allowed to watch and a
				// video is already loaded.
				bool canWatchRewardedVideo = game.CanUserWatchRewardedVideo();
				canWatchRewardedVideo = canWatchRewardedVideo && game.IsRewardedVideoReady();

				if (canWatchRewardedVideo)
				{
					useTokensBtn.onClick.AddListener(OnWatchVideoAndUnlockButtonClicked);
					useTokensBtn.GetComponentInChildren<TextMeshProUGUI>().text = Singleton<LocalisationManager>.Instance.GetString("Tokens_UnlockPlayerWatchingVideo");
                    tokensIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-view-ad");
				}
				else
				{
					// With neither route available, the token label still appears, but the button
					// is disabled and has no listener.
					useTokensBtn.GetComponentInChildren<TextMeshProUGUI>().text = Singleton<LocalisationManager>.Instance.GetString("Tokens_UnlockPlayerWith") + " " + System.Math.Abs(tokenPrice);
                    tokensIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-token");
                    useTokensBtn.interactable = false;
				}				
			}
		}
        else
        {
            Debug.LogError("ERROR! Couldn't find tokens price for SUBUNLOCKPLAYER");
        }
    }

	private void OnStoreButtonClicked()
    {
        game.UiManager.ShowStoreScreen();

        // Only the dialog-hosted variant closes itself after opening the store.
        if (dialogOwner != null)
        {
            dialogOwner.Close();
        }
    }

    private void OnUseTokensButtonClicked()
    {
		// A non-positive ID, as returned for an unrecognised tab owner, skips both the unlock and
		// the dialog close.
		if (playerId > 0)
        {
			Debug.Log("UNLOCKING PLAYER " + playerId);
			game.UnlockPlayer(playerId);

            if (dialogOwner != null)
            {
                dialogOwner.Close();
            }
        }
	}

    private void OnWatchVideoAndUnlockButtonClicked()
    {
        if (playerId > 0)
        {
			Debug.Log("WATCHING REWARDED VIDEO AND AFTER UNLOCKING PLAYER " + playerId);
			game.ShowRewardedVideo(playerId);

            if (dialogOwner != null)
            {
                dialogOwner.Close();
            }
        }
    }

	public void Refresh()
	{
		// The rebuild is skipped while a loading dialog is showing, so a later Refresh call is
		// needed to update the button.
		if (!game.UiManager.IsShowingLoadingDialog())
		{
			AddTokensButton();
		}
	}

	public void SetBackgroundSize(float x, float y)
	{
		backgroundTransform.sizeDelta = new Vector2 (x, y);
	}

    void OnDestroy()
    {
        storeBtn.onClick.RemoveAllListeners();
        useTokensBtn.onClick.RemoveAllListeners();
    }
}
