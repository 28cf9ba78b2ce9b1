/*
 * Provides the shared frame for a titled block of player entries. Subclasses supply the
 * AddPlayers, AddPlayerTransfers and AddPlayerRumours methods that fill playersParent. Init either
 * sets a title and icon or hides the title area, and the "more" button stays hidden until
 * AddViewMoreButton is called. While data loads, a loading dialog can be placed over the content
 * with a timeout. If RemoveLoadingDialog is not called before the timeout ends, a request-timeout
 * message is shown.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public abstract class PlayerContainerBase : WidgetBase
{
    [Header("PlayerContainerBase")]
    [SerializeField] protected RectTransform contentParent = null;
    [SerializeField] protected GameObject titleArea = null;
    [SerializeField] protected Image titleIcon = null;
    [SerializeField] protected TextMeshProUGUI titleText = null;
    [SerializeField] protected RectTransform playersParent = null;
    [SerializeField] protected Button moreButton = null;

    protected Game game = null;
    private LoadingDialog loadingDialog = null;
    private Coroutine loadingDialogCoroutine = null;

    /// <summary>
    /// The icon string is a sprite name looked up in the "ui-spritesheet" atlas.
    /// </summary>
    public void Init(Game game, string title, string icon)
    {
        this.game = game;
        titleText.text = title;
        titleIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", icon);
        moreButton.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Used for blocks without a header; titleArea is hidden, so titleIcon and titleText are not
    /// set.
    /// </summary>
    public void Init(Game game)
    {
        this.game = game;
        titleArea.SetActive(false);
        moreButton.gameObject.SetActive(false);
    }

    public void SetIconColour(Color colour)
    {
        titleIcon.color = colour;
    }

    /// <summary>
    /// Listeners build up, so calling this twice runs both callbacks; OnDestroy clears them all.
    /// </summary>
    public void AddViewMoreButton(UnityAction onViewMoreClicked)
    {
        moreButton.gameObject.SetActive(true);
        moreButton.onClick.AddListener(onViewMoreClicked);
    }

    /// <summary>
    /// Removing first keeps a single dialog and a single timeout running, even when loading starts
    /// again.
    /// </summary>
    public void AddLoadingDialog()
    {
        RemoveLoadingDialog();

        loadingDialog = UiUtilities.AddLoadingDialog(game, contentParent);

        loadingDialogCoroutine = StartCoroutine(LoadingDialogRoutine());
    }

    /// <summary>
    /// Runs only while the dialog is up. If it is not stopped within
    /// GameConstants.LOADING_DIALOG_TIMEOUT_SECONDS, it removes the dialog and tells the user the
    /// request timed out.
    /// </summary>
    IEnumerator LoadingDialogRoutine()
    {
        yield return new WaitForSeconds(GameConstants.LOADING_DIALOG_TIMEOUT_SECONDS);

        // The dialog is removed before the message is shown so the spinner does not stay behind
        // it.
        RemoveLoadingDialog();

        game.UiManager.ShowGenericDialog(LocalisationManager.Instance.GetString("RequestTimeout_Title"),
            LocalisationManager.Instance.GetString("RequestTimeout_Message"),
            LocalisationManager.Instance.GetGenericString("Ok"),
            null);
    }

    /// <summary>
    /// Stopping the coroutine first keeps the timeout message from showing after data has arrived.
    /// Calling this with nothing active does nothing.
    /// </summary>
    public void RemoveLoadingDialog()
    {
        if (loadingDialogCoroutine != null)
        {
            StopCoroutine(loadingDialogCoroutine);
            loadingDialogCoroutine = null;
        }

        if (loadingDialog != null)
        {
            Destroy(loadingDialog.gameObject);
            loadingDialog = null;
        }
    }

    protected override void OnDestroy()
    {
        moreButton.onClick.RemoveAllListeners();

        base.OnDestroy();
    }

    public abstract void AddPlayers(List<Player> players);
    public abstract void AddPlayerTransfers(List<Player> playerTransfers);
    public abstract void AddPlayerRumours(List<Player> playerRumours);
}
