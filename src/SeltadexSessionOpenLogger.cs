using UnityEngine;

/// <summary>
/// Session start with language and subscription level, sent under the ClientStartSeltadex id.
/// </summary>
public sealed class SeltadexSessionOpenLogger : ClientStartLogger
{
    public string language;
    public string subscription_level;

    public SeltadexSessionOpenLogger(string language) : base(PrismHelper.PrismEvents.ClientStartSeltadex, PrismHelper.Instance.GetEventName(PrismHelper.PrismEvents.ClientStartSeltadex))
	{
        this.language = language;
        // Taken when the event is built, so it reports Pending if user data is not loaded yet.
        this.subscription_level = PrismHelper.Instance.GetUserSubscriptionLevel();
	}
}
