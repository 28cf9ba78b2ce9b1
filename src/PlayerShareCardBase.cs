/*
 * Shared base for the player share cards. Create stores the game and player and then fills the
 * common elements: card frame by ability, ability text, name, nation flag and best position.
 * Subclasses add their own elements and override the message. BuildMessage picks one localisation
 * key from playerMessages at random. BuildDeepLink and BuildHashTags give the pieces that each
 * subclass's BuildCardMessage joins together.
 */
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class PlayerShareCardBase : MonoBehaviour
{
    [Header("PlayerShareCardBase")]
    [SerializeField] protected Image playerAbilityImage = null;
    [SerializeField] protected TMPro.TextMeshProUGUI playerAbility = null;
    [SerializeField] protected TMPro.TextMeshProUGUI playerName = null;
    [SerializeField] protected RectTransform playerPositionContainer = null;
    [SerializeField] protected Image playerNationFlag = null;

    [Header("Message properties")]
    [SerializeField] protected List<string> playerMessages = null;
    [SerializeField] protected List<string> hashTags = null;

    protected Game game;
    protected Player player;

    public abstract string BuildCardMessage();

    public virtual void Create(Game game, Player player)
    {
        // Both fields are set first because AddPlayerCard and later message building read them.
        this.game = game;
        this.player = player;

        AddPlayerCard();
        playerAbility.text = player.GetCurrentAbilityString();
        playerName.text = player.GetFullName();
        playerNationFlag.sprite = game.SpritePool.GetFlagSprite(player.GetNationDeclared());

        // A player with no best position gets no position element, and the container is left
        // empty.
        PlayerPosition playerPosition = player.GetBestPosition();
        if (playerPosition != null) {
            UiUtilities.AddPlayerPositionElement(game.PrefabPool, playerPosition, playerPositionContainer);
        }
    }

    protected virtual void AddPlayerCard()
    {
        // Bands: below 30 is basic, 30–49 bronze, 50–69 silver, 70–84 gold, 85 and above
        // world-class. So 69 gives silver and 70 gives gold. Only world-class also recolours the
        // ability and name text; the other bands keep the prefab's colours.
        int ability = player.GetCurrentAbility();
        if (ability >= 30 && ability < 50)
        {
            playerAbilityImage.sprite = game.SpritePool.GetSpriteFromSpritesheet("player-cards-spritesheet", "card-bronze");
        }
        else if (ability >= 50 && ability < 70)
        {
            playerAbilityImage.sprite = game.SpritePool.GetSpriteFromSpritesheet("player-cards-spritesheet", "card-silver");
        }
        else if (ability >= 70 && ability < 85)
        {
            playerAbilityImage.sprite = game.SpritePool.GetSpriteFromSpritesheet("player-cards-spritesheet", "card-gold");
        }
        else if (ability >= 85)
        {
            playerAbilityImage.sprite = game.SpritePool.GetSpriteFromSpritesheet("player-cards-spritesheet", "card-world-class");
            playerAbility.color = GameConstants.PLAYER_CATEGORY_WORLD_CLASS_TEXT_COLOUR;
            playerName.color = GameConstants.PLAYER_CATEGORY_WORLD_CLASS_TEXT_COLOUR;
        }
        else
        {
            playerAbilityImage.sprite = game.SpritePool.GetSpriteFromSpritesheet("player-cards-spritesheet", "card-basic");
        }
    }

    protected virtual string BuildMessage()
    {
        if (playerMessages.Count > 0)
        {
            // Random.Range with int arguments excludes the upper bound, so any index in the list
            // can be picked. An empty list gives an empty string.
            return Singleton<LocalisationManager>.Instance.GetString(playerMessages[Random.Range(0, playerMessages.Count)]);
        }
        return string.Empty;
    }

    protected string BuildDeepLink()
    {
        // The link carries the player's StaffID as its p query parameter.
        return string.Format("https://share-app.example/dl.html?p={0}", player.StaffID.ToString());
    }

    protected string BuildHashTags()
    {
        string hashTags = string.Empty;
        foreach (string ht in this.hashTags)
        {
            // Tags ["transfers","football"] build "#transfers #football " and the trim removes the
            // trailing space. An empty list gives an empty string.
            hashTags += string.Format("#{0} ", ht);
        }
        return hashTags.Trim();
    }
}
