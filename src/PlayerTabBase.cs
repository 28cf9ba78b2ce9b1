/*
 * Base class for player profile tabs that load their data on demand. RequestData marks a request
 * as sent, and PopulateData marks the data as received, keeps the player and shows the nested
 * scroll view that Init hid. The player id comes from the owning PlayerProfileScreen, and a free
 * player passes CanRequestData whatever the base answers. Overrides should call these base methods
 * so the flags stay right.
 */
using UnityEngine;

public class PlayerTabBase : DataRequestTab
{
    protected Player player;

    public override void Init()
    {
        base.Init();

        // Hidden until PopulateData arrives, so an empty tab shows no list.
        scrollRectNested.gameObject.SetActive(false);
    }

    public virtual void RequestData(int playerId)
    {
        MarkDataRequested();
    }

    public virtual void PopulateData(Player player)
    {
        MarkDataReceived();
        this.player = player;

        scrollRectNested.gameObject.SetActive(true);
    }

    public override bool CanRequestData()
    {
        bool performRequest = base.CanRequestData();

        //also perfom for a free player
        if (game.IsFreePlayer(GetPlayerIdFromScreenOwner()))
        {
            performRequest = true;
        }

        return performRequest;
    }

    /// <summary>
    /// The widget goes in as the first child and reads the stored player, so call this only after
    /// PopulateData.
    /// </summary>
    protected void AddAverageAttributes(Transform parent)
    {
        GameObject widgetPrefab = game.PrefabPool.GetPrefab("UI/Widgets/AverageAttributesWidget");
        GameObject widget = Instantiate(widgetPrefab);
        widget.transform.SetParent(parent, false);
        widget.transform.SetAsFirstSibling();

        AverageAttributesWidget progressWidget = widget.GetComponent<AverageAttributesWidget>();
        progressWidget.Init(game, player);
    }

    protected override bool IsFreePlayer()
    {
        return game.IsFreePlayer(GetPlayerIdFromScreenOwner());
    }

    /// <summary>
    /// Returns 0 when the owner is not a PlayerProfileScreen.
    /// </summary>
    protected int GetPlayerIdFromScreenOwner()
    {
        if(ScreenOwner is PlayerProfileScreen)
        {
            PlayerProfileScreen owner = ScreenOwner as PlayerProfileScreen;
            return owner.Player.StaffID;
        }

        return 0;
    }

    public override void OnSelected()
    {
        base.OnSelected();
    }
}
