/*
 * Dialog that shows the not-subscribed content for one player, built through UiUtilities under the
 * dialog's own transform, with a close button.
 */
using UnityEngine.UI;

public class PaywallDialog : DialogBase
{
    [UnityEngine.SerializeField]
    private Button closeButton;

    public void Init(Game game, int playerId)
    {
        Init(game);

        AddNotSubscribedContent(playerId);

        closeButton.onClick.AddListener(Close);
        // The button is moved to the end of its siblings after the content is added, so that, if
        // both share a parent, it is drawn above that content.
        closeButton.transform.SetAsLastSibling();
    }

    private void AddNotSubscribedContent(int playerId)
    {
        NotSubscribedTabContent element = UiUtilities.AddNotSubscribedContent(game, this.transform as UnityEngine.RectTransform, null, this, playerId);
        element.SetBackgroundSize(0f, 0f);
    }

    protected override void OnDestroy()
    {
        closeButton.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
