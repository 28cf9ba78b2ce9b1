/*
 * One clickable pitch position that toggles its own selected state and icon, then reports the new
 * state to its owning AdvancedSearchParameterContentPositions.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdvancedSearchPitchPosition : WidgetBase
{
    public string PositionName;

    #region SerializeFields

    [SerializeField]
    private Button button;

    [SerializeField]
    private Image icon;

    #endregion

    #region PublicVariables

    public bool Selected { get; private set; }

    #endregion

    private Game game;
    private AdvancedSearchParameterContentPositions owner;

    public void Init(Game game, AdvancedSearchParameterContentPositions owner)
    {
        this.game = game;
        this.owner = owner;
        Selected = false;

        button.onClick.AddListener(OnPositionClicked);
    }

    private void OnPositionClicked()
    {
        // The state flips before the owner is told, so the owner receives the new value. Select
        // and Unselect called by the owner change only the flag and icon, with no callback.
        if (Selected)
        {
            Unselect();
        }
        else
        {
            Select();
        }

        owner.OnPositionClicked(this, Selected);
    }

    public void Select()
    {
        Selected = true;
        icon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-yes");
    }

    public void Unselect()
    {
        Selected = false;
        icon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-yes-off");
    }

    protected override void OnDestroy()
    {
        // Removes the click listener added in Init.
        button.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
