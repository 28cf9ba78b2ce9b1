/*
 * List item for a nation that shows its name and, when a flag image is assigned, its flag. By
 * default a click searches for that nation through the game requester. SetButtonCallback replaces
 * that listener so the click hands the nation to the caller instead, which means it must be called
 * after Init. Subclasses can override Init and NationClicked.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class NationItem : WidgetBase
{
    [Header("Nation Item")]
    [SerializeField]
    Button button;

    [SerializeField]
    TextMeshProUGUI textName;

    [SerializeField]
    Image nationFlag;

    private Game game;
    private Nation nation;

    public virtual void Init(Game game, Nation nation)
    {
        this.game = game;
        this.nation = nation;

        button.onClick.AddListener(NationClicked);

        textName.text = nation.NationName;

        // The flag field may be left unassigned on some prefabs; in that case the lookup is
        // skipped.
        if (nationFlag != null)
        {
            nationFlag.sprite = game.SpritePool.GetFlagSprite(nation.NationID);
        }
    }

    protected virtual void NationClicked()
    {
        game.GameRequester.PerformSearchForNationId(nation.NationID);
    }

    public void SetButtonCallback(UnityEngine.Events.UnityAction<Nation> callback)
    {
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() =>
        {
            callback(nation);
        });
    }

    protected override void OnDestroy()
    {
        button.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
