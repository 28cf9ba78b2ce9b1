/*
 * Gives a tab two flags for whether its data has been requested and received, showing a loading
 * dialog when the request is marked and removing it on receipt. A subscription change on a tab
 * that requires a subscription resets both flags.
 */
using UnityEngine;

public class DataRequestTab : TabBase
{
    protected bool dataReady;
    protected bool dataRequested;

    public override void Init()
    {
        base.Init();

        dataReady = false;
        dataRequested = false;
    }

    public bool HasAllData()
    {
        return dataReady;
    }

    public bool HasRequestedData()
    {
        return dataRequested;
    }

    public virtual void MarkDataRequested()
    {
        AddLoadingDialog();
        dataRequested = true;
    }

    public virtual void MarkDataReceived()
    {
        RemoveLoadingDialog(true);
        dataReady = true;
    }

    public override void UserSubscriptionChanged()
    {
        base.UserSubscriptionChanged();

        if (RequiresSubscription)
        {
            dataRequested = false;
            dataReady = false;
        }
    }

    /// <summary>
    /// Tabs with no subscription requirement can always request data; the rest can only while the
    /// user is subscribed.
    /// </summary>
    public virtual bool CanRequestData()
    {
        if (!RequiresSubscription)
            return true;

        if (game.IsUserSubscribed())
            return true;

        return false;
    }
}
