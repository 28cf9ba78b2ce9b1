/*
 * Shows a localised "send feedback" button for either a player or a club. The button's
 * FeedbackSender is another component on the same GameObject. The FeedbackType chosen at Init is
 * passed along with the entity on each click.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FeedbackButton : WidgetBase
{
    [SerializeField]
    private Button button;
    [SerializeField]
    private TextMeshProUGUI buttonText;

    public enum FeedbackType
    {
        AllAttributesMissing,
        PartialAttributesMissing,
        WrongData
    }

    private FeedbackType feedbackType;

    //Sender class
    private FeedbackSender sender;

    //Objects
    private Club club;
    private Player player;

    public void Init(FeedbackType feedbackType, Player player, Club club)
    {
        this.feedbackType = feedbackType;
        // GetComponent looks only on this GameObject, so the FeedbackSender must sit beside this
        // component.
        this.sender = GetComponent<FeedbackSender>();
        this.player = player;
        this.club = club;

        SetButtonText();

        button.onClick.AddListener(OnSendFeedbackClicked);
    }

    private void SetButtonText()
    {
        buttonText.text = Singleton<LocalisationManager>.Instance.GetString("Feedback_SendFeedback");
    }

    private void OnSendFeedbackClicked()
    {
        // A player takes precedence, so the club is used only when the player is null. If both are
        // null, clicking does nothing.
        if (player != null)
        {
            sender.SendFeedback(player, feedbackType);
        }
        else if (club != null)
        {
            sender.SendFeedback(club, feedbackType);
        }
    }

    protected override void OnDestroy()
    {
        button.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
