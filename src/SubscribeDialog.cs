/*
 * Dialog listing subscription options, each a SubscriptionElement built from a pooled prefab under
 * subscriptionElementsParent during Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubscribeDialog : DialogBase
{
    [SerializeField]
    private RectTransform subscriptionElementsParent;

    [SerializeField]
    private Button closeButton;

    public override void Init(Game game)
    {
        base.Init(game);
        closeButton.onClick.AddListener(Close);

        AddSubscriptionElements();
    }

    private void AddSubscriptionElements()
    {
        // Options are added in this order: 12, 3 and 1 months, with prices and saving texts fixed
        // here. Only the 12-month option is flagged popular, and the 1-month option has an empty
        // saving text.
        AddMenuElement(12, "£4.99", "Save 58%", true);
        AddMenuElement(3, "£1.99", "Save 33%");
        AddMenuElement(1, "£0.99", string.Empty);
    }

    private void AddMenuElement(int monthsAmount, string price, string saveText, bool isPopular = false)
    {
        GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/SubscriptionElement");
        GameObject instance = Instantiate(prefab);
        // Passing false keeps the prefab's local layout values instead of its world position.
        instance.transform.SetParent(subscriptionElementsParent, false);

        SubscriptionElement element = instance.GetComponent<SubscriptionElement>();
        element.Init(game, monthsAmount, price, saveText, isPopular);
    }

    protected override void OnDestroy()
    {
        closeButton.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
