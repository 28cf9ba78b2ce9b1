/*
 * Base for tabs inside a screen. Setup records the owner, the tab type and whether a subscription
 * is needed, and links the nested scroll area to the screen's scroller. It must run before Init,
 * which hides the scroll area behind not-subscribed content when the user lacks access. A loading
 * dialog can replace the scroll area and closes itself after a timeout with a generic error.
 * UserSubscriptionChanged adds or removes the not-subscribed content as access changes.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;

public class TabBase : UIBase
{
    [UnityEngine.Header("TabBase")]
    [SerializeField] protected ScrollRectNested scrollRectNested;
    [SerializeField] protected RectTransform contentContainer;

    public ScreenBase ScreenOwner { get; set; }
    public System.Enum TabType { get; set; }
    public int TabSuffix { get; private set; }
    public bool RequiresSubscription { get; set; }

    private LoadingDialog loadingDialog;
    private Coroutine loadingDialogCoroutine;

    protected NotSubscribedTabContent notSubscribedTabContent;

    public virtual void Setup(Game game, ScreenBase screenOwner, System.Enum tabType, ScrollRect parentScroll, bool requiresSubscription)
    {
        Begin(game);

        ScreenOwner = screenOwner;
        TabType = tabType;
        // Convert.ToInt32 gives the enum member's underlying number, so a member with value 3
        // gives a TabSuffix of 3.
        TabSuffix = Convert.ToInt32(TabType);
        RequiresSubscription = requiresSubscription;
        scrollRectNested.SetParentScroll(parentScroll.transform);
    }

    public void AddLoadingDialog()
    {
        // Any earlier dialog and its timeout are cleared first, so repeated calls leave one dialog
        // and one timer.
        RemoveLoadingDialog(true);

        scrollRectNested.gameObject.SetActive(false);

        loadingDialog = UiUtilities.AddLoadingDialog(game, contentContainer);

        loadingDialogCoroutine = StartCoroutine(LoadingDialogRoutine());
    }

    private IEnumerator LoadingDialogRoutine()
    {
        // If the timeout ends before RemoveLoadingDialog is called, the dialog is removed without
        // showing the scroll area again, and an error dialog appears.
        yield return new WaitForSeconds(GameConstants.LOADING_DIALOG_TIMEOUT_SECONDS);

        // Stop loading dialog
        RemoveLoadingDialog(false);

        // Launch generic error
        game.UiManager.ShowGenericDialog(Singleton<LocalisationManager>.Instance.GetString("RequestTimeout_Title"), Singleton<LocalisationManager>.Instance.GetString("RequestTimeout_Message"), Singleton<LocalisationManager>.Instance.GetGenericString("Ok"), null);
    }

    public void RemoveLoadingDialog(bool enableScrollArea = true)
    {
        if (enableScrollArea)
        {
            scrollRectNested.gameObject.SetActive(true);
        }

        if (null != loadingDialogCoroutine)
        {
            StopCoroutine(loadingDialogCoroutine);
            loadingDialogCoroutine = null;
        }

        if (null != loadingDialog)
        {
            Destroy(loadingDialog.gameObject);
            loadingDialog = null;
        }
    }

    public virtual void Init()
    {
        if (RequiresSubscription && !game.IsUserSubscribed())
        {
            AddNotSubscribedContent();
        }
    }

    private void AddNotSubscribedContent()
    {
        notSubscribedTabContent = UiUtilities.AddNotSubscribedContent(game, contentContainer, this);
        scrollRectNested.gameObject.SetActive(false);
    }

    public virtual void UserSubscriptionChanged()
    {
        if (RequiresSubscription)
        {
            // The content is removed once the user subscribes or the tab is free for this player,
            // and added back only when neither holds; the null checks keep this method from adding
            // a second instance.
            if (null != notSubscribedTabContent && (game.IsUserSubscribed() || IsFreePlayer()))
            {
                Destroy(notSubscribedTabContent.gameObject);
                notSubscribedTabContent = null;
                scrollRectNested.gameObject.SetActive(true);
            }
            else if (null == notSubscribedTabContent && !game.IsUserSubscribed() && !IsFreePlayer())
            {
                AddNotSubscribedContent();
            }
        }
    }

    protected virtual bool IsFreePlayer()
    {
        return false;
    }

    public virtual void Refresh()
    {
        if (null != notSubscribedTabContent)
        {
            notSubscribedTabContent.Refresh();
        }
    }

    protected virtual void OnDestroy()
    {

    }

    public virtual void OnSelected()
    {

    }
}
