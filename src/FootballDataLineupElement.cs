/*
 * Renders one player in a team lineup, with the shirt number, optional goal, card and substitution
 * markers, and a tint for away players. Tapping the row looks the player up by name and club. The
 * per-player event data comes in a LineupData value built elsewhere.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FootballDataLineupElement : WidgetBase
{
    [SerializeField]
    private TextMeshProUGUI textPlayerName;
    [SerializeField]
    private TextMeshProUGUI textNumber;
    [SerializeField]
    private Image background;
    [SerializeField]
    private Image goalIcon;
    [SerializeField]
    private GameObject goalsObject;
    [SerializeField]
    private TextMeshProUGUI goalsText;
    [SerializeField]
    private Image cardIcon;
    [SerializeField]
    private Image subIcon;
    [SerializeField]
    private Button button;

    private Game game;
    private string playerName;
    private string clubName;

    public void Init(Game game, FootballDataLineup lineup, string clubName, bool isAway, FootballDataMatchScreen.LineupData lineupData)
    {
        this.game = game;
        this.clubName = clubName;
        textPlayerName.text = playerName = string.Format("{0}", lineup.lineup_player);
        textNumber.text = string.Format("{0}", lineup.lineup_number);

        // Away rows get a fixed colour; home rows keep the prefab background.
        if (isAway)
        {
            background.color = new Color(0.384f, 0.251f, 0.016f);
        }

        // One goal shows just the icon. The count text appears only from two goals up, so a player
        // with 3 goals shows the icon plus "3".
        if (lineupData.goals > 0)
        {
            goalIcon.gameObject.SetActive(true);

            if (lineupData.goals > 1)
            {
                goalsObject.SetActive(true);
                goalsText.text = string.Format("{0}", lineupData.goals);
            }
        }

        // Any card type other than None activates the icon. The three known types each pick a
        // sprite, and an unlisted type would show whatever sprite the prefab has.
        if (lineupData.cardType != FootballDataMatchScreen.LineupData.LineupDataCardType.None)
        {
            cardIcon.gameObject.SetActive(true);

            if (lineupData.cardType == FootballDataMatchScreen.LineupData.LineupDataCardType.Yellow)
            {
                cardIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("common-spritesheet", "yellow-card");
            }
            else if (lineupData.cardType == FootballDataMatchScreen.LineupData.LineupDataCardType.Red)
            {
                cardIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("common-spritesheet", "red-card");
            }
            else if (lineupData.cardType == FootballDataMatchScreen.LineupData.LineupDataCardType.YellowRed)
            {
                cardIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("common-spritesheet", "yellow-red-card");
            }
        }

        // The substitution icon is only ever switched on here; a row that is not subbed off keeps
        // the prefab's state.
        if (lineupData.subbedOff)
        {
            subIcon.gameObject.SetActive(true);
        }


        button.onClick.AddListener(OnButtonClicked);
    }

    private void OnButtonClicked()
    {
        FootballDataUtil.OnPlayerClicked(game, playerName, clubName);
    }

    protected override void OnDestroy()
    {
        button.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
