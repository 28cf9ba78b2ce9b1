/*
 * Fills one subscription offer tile with its number of months, its price, an optional savings text
 * and an optional "popular" highlight.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SubscriptionElement : WidgetBase
{
    [SerializeField]
    private TextMeshProUGUI textMonthsAmount;

    [SerializeField]
    private TextMeshProUGUI textPrice;

    [SerializeField]
    private TextMeshProUGUI textSave;

    [SerializeField]
    private GameObject framePopular;

    [SerializeField]
    private GameObject popularLabel;

    [SerializeField]
    private Button button;

    private Game game;

    public void Init(Game game, int monthsAmount, string price, string saveText, bool isPopular)
    {
        this.game = game;

        textMonthsAmount.text = string.Format("{0}", monthsAmount);
        textPrice.text = string.Format("{0}", price);

        // The savings text and popular markers are only ever switched on. When saveText is empty
        // or isPopular is false, they keep whatever state the prefab gives them.
        if (!string.IsNullOrEmpty(saveText))
        {
            textSave.enabled = true;
            textSave.text = string.Format("{0}", saveText);
        }

        if (isPopular)
        {
            framePopular.SetActive(true);
            popularLabel.SetActive(true);
        }
    }
}
