/*
 * Shows one match statistic as a row, with the home value, the statistic's type name and the away
 * value, each formatted to text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FootballDataStatElement : WidgetBase
{
    [SerializeField]
    private TextMeshProUGUI textHome;
    [SerializeField]
    private TextMeshProUGUI textName;
    [SerializeField]
    private TextMeshProUGUI textAway;

    public void Init(FootballDataStatistic stat)
    {
        textHome.text = string.Format("{0}", stat.home);
        textName.text = string.Format("{0}", stat.type);
        textAway.text = string.Format("{0}", stat.away);
    }
}
