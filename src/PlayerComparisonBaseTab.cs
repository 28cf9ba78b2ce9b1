/*
 * Base for comparison tabs that holds the two players being compared. Subclasses assign player1
 * and player2 before calling AddCompareButtons, which instantiates the compare-buttons widget
 * under compareButtonsParent and passes it both players.
 */
using UnityEngine;

public class PlayerComparisonBaseTab : TabBase
{
    #region Members

    [Header("Player Comparison Base Tab")]
    [SerializeField] RectTransform compareButtonsParent;

    protected Player player1;
    protected Player player2;
    
    #endregion

    public override void   Init()               
    {
        
    }
    
    protected void AddCompareButtons()
    {
        GameObject widget = game.PrefabPool.GetPrefab("UI/Widgets/Player/PlayerComparisonCompareButtons");
        GameObject itemGO = Instantiate(widget);
        itemGO.transform.SetParent(compareButtonsParent, false);

        PlayerComparisonCompareButtons script = itemGO.GetComponent<PlayerComparisonCompareButtons>();
        script.Init(game, player1, player2);
    }
}
