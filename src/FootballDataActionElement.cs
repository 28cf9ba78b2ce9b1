/*
 * Renders one match event, either a goal or a card, as a row with the time and the player's name
 * on the home or the away side. It also remembers that player and club, so tapping the row looks
 * the player up. Any other action type shows only its time.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FootballDataActionElement : WidgetBase
{
    [SerializeField]
    private Button button;
    [SerializeField]
    private TextMeshProUGUI textTime;
    [SerializeField]
    private TextMeshProUGUI textHomePlayer;
    [SerializeField]
    private Image homeIcon;
    [SerializeField]
    private TextMeshProUGUI textScore;
    [SerializeField]
    private Image awayIcon;
    [SerializeField]
    private TextMeshProUGUI textAwayPlayer;

    private Game game;
    private string playerName;
    private string clubName;

    public void Init(Game game, FootballDataAction action, string homeClubName, string awayClubName)
    {
        this.game = game;

        button.onClick.AddListener(OnActionClicked);

        textTime.text = action.time;

        // The home field is checked first, so if both home and away are filled only the home side
        // is shown. If neither is filled, nothing but the time, and for goals the score, is
        // enabled, and playerName stays null for the click handler.
        if (action is FootballDataGoalscorer)
        {
            FootballDataGoalscorer goalscorer = action as FootballDataGoalscorer;
            if (!string.IsNullOrEmpty(goalscorer.home_scorer))
            {
                textHomePlayer.enabled = true;
                homeIcon.enabled = true;
                // The parsed name is both displayed and kept for the click, paired with the side's
                // club name.
                textHomePlayer.text = playerName = FootballDataUtil.GetPlayerNameFromMatchAction(goalscorer.home_scorer);
                clubName = homeClubName;
                homeIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("common-spritesheet", "football-icon");
            }
            else if (!string.IsNullOrEmpty(goalscorer.away_scorer))
            {
                textAwayPlayer.enabled = true;
                awayIcon.enabled = true;
                textAwayPlayer.text = playerName = FootballDataUtil.GetPlayerNameFromMatchAction(goalscorer.away_scorer);
                clubName = awayClubName;
                awayIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("common-spritesheet", "football-icon");
            }

            // The running score is shown for every goal, whichever side scored.
            textScore.enabled = true;
            textScore.text = goalscorer.score;
        }
        else if (action is FootballDataCard)
        {
            FootballDataCard card = action as FootballDataCard;
            if (!string.IsNullOrEmpty(card.home_fault))
            {
                textHomePlayer.enabled = true;
                homeIcon.enabled = true;
                textHomePlayer.text = textHomePlayer.text = playerName = FootballDataUtil.GetPlayerNameFromMatchAction(card.home_fault);
                clubName = homeClubName;
                AddCardIcon(homeIcon, card.card, card.redCardForDoubleYellow);
            }
            else if (!string.IsNullOrEmpty(card.away_fault))
            {
                textAwayPlayer.enabled = true;
                awayIcon.enabled = true;
                textAwayPlayer.text = playerName = FootballDataUtil.GetPlayerNameFromMatchAction(card.away_fault);
                clubName = awayClubName;
                AddCardIcon(awayIcon, card.card, card.redCardForDoubleYellow);
            }
        }
    }

    /// <summary>
    /// The double-yellow flag overrides the card string. Otherwise only the exact strings
    /// "yellowcard" and "redcard" set a sprite, and any other value leaves the icon's current
    /// sprite in place.
    /// </summary>
    private void AddCardIcon(Image icon, string card, bool redForDoubleYellow)
    {
        if (redForDoubleYellow)
        {
            icon.sprite = game.SpritePool.GetSpriteFromSpritesheet("common-spritesheet", "yellow-red-card");
        }
        else if (card == "yellowcard")
        {
            icon.sprite = game.SpritePool.GetSpriteFromSpritesheet("common-spritesheet", "yellow-card");
        }
        else if (card == "redcard")
        {
            icon.sprite = game.SpritePool.GetSpriteFromSpritesheet("common-spritesheet", "red-card");
        }
    }

    private void OnActionClicked()
    {
        FootballDataUtil.OnPlayerClicked(game, playerName, clubName);
    }

    protected override void OnDestroy()
    {
        button.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
