/*
 * Builds a column of attribute averages for one player by creating one AverageAttributeElement per
 * attribute group as a child of this widget. Goalkeepers get handling and kicking rows, and
 * everyone else gets attack, defence and technique rows. Both then get mental and physical rows,
 * so there are four or five rows in all. Each label is a localised string in upper case.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AverageAttributesWidget : WidgetBase
{
    /// <summary>
    /// Stored by Init before any row is added, because AddAverageAttribute needs its PrefabPool.
    /// </summary>
    private Game game;

    public void Init(Game game, Player player)
    {
        this.game = game;

        // Rows appear in the order they are added here, so the goalkeeper branch puts its two rows
        // above mental and physical.
        if (player.IsGoalkeeper())
        {
            AddAverageAttribute(Singleton<LocalisationManager>.Instance.GetPlayerAttributesString("HAN").ToUpper(), player.GetAttributesAverage(Player.ATTRIBUTES_GROUP.HANDLING, true));
            AddAverageAttribute(Singleton<LocalisationManager>.Instance.GetPlayerAttributesString("KIC").ToUpper(), player.GetAttributesAverage(Player.ATTRIBUTES_GROUP.KICKING, true));
        }
        else 
        {
            AddAverageAttribute(Singleton<LocalisationManager>.Instance.GetPlayerAttributesString("ATT").ToUpper(), player.GetAttributesAverage(Player.ATTRIBUTES_GROUP.ATTACK, true));
            AddAverageAttribute(Singleton<LocalisationManager>.Instance.GetPlayerAttributesString("DEF").ToUpper(), player.GetAttributesAverage(Player.ATTRIBUTES_GROUP.DEFENCE, true));
            AddAverageAttribute(Singleton<LocalisationManager>.Instance.GetPlayerAttributesString("TEC").ToUpper(), player.GetAttributesAverage(Player.ATTRIBUTES_GROUP.TECHNIQUE, true));
        }
        AddAverageAttribute(Singleton<LocalisationManager>.Instance.GetPlayerAttributesString("MEN").ToUpper(), player.GetAttributesAverage(Player.ATTRIBUTES_GROUP.MENTAL, true));
        AddAverageAttribute(Singleton<LocalisationManager>.Instance.GetPlayerAttributesString("PHY").ToUpper(), player.GetAttributesAverage(Player.ATTRIBUTES_GROUP.PHYSICAL, true));
    }

    private void AddAverageAttribute(string name, int average)
    {
        // Each row gets its own new instance of the pooled prefab.
        GameObject elementPrefab = game.PrefabPool.GetPrefab("UI/Widgets/AverageAttributeElement");
        GameObject newElement = Instantiate(elementPrefab);
        // Passing false keeps the prefab's local layout values instead of its world position, so
        // the parent's layout can place the row.
        newElement.transform.SetParent(transform, false);

        AverageAttributeElement newScript = newElement.GetComponent<AverageAttributeElement>();
        newScript.Init(name, average);
    }
}
