/*
 * Search-result entry for a nation. Init shows the name and flag, tints the logo block with the
 * nation's colours, and hooks the button so a click searches by that nation's ID through the game
 * requester. OnDestroy removes the listener.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class NationSearchElement : WidgetBase
{
    private Game game;
    private Nation nation;

    [SerializeField]
    Button button;

    [SerializeField]
    TextMeshProUGUI textNationName;

    [SerializeField]
    Image nationFlag;

    [SerializeField]
    Image logoBlock;

    public void Init(Game game, Nation nation)
    {
        this.game = game;
        this.nation = nation;

        button.onClick.AddListener(NationClicked);

        textNationName.text = nation.NationName;
        nationFlag.sprite = game.SpritePool.GetFlagSprite(nation.NationID);

        UiUtilities.AddNationColoursToLogoBlock(nation, logoBlock);
    }

    void NationClicked()
    {
        game.GameRequester.PerformSearchForNationId(nation.NationID);
    }

    protected override void OnDestroy()
    {
        button.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
