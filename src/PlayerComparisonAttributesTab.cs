/*
 * Fills a comparison tab with one attribute row per skill for two players, each row pairing their
 * byte ratings under a label key. PopulateData stores both players in the base-class fields. It
 * then chooses between the goalkeeper and outfield technical sets, fills the mental and physical
 * sets, and adds the compare buttons through the base class. The populate helpers read player1 and
 * player2 from those fields, so they only work after PopulateData has assigned them. Every row
 * goes through AddComparisonAttribute, which hands the tab's game and the target parent to a
 * shared UI helper.
 */
using TMPro;
using UnityEngine;

public class PlayerComparisonAttributesTab : PlayerComparisonBaseTab
{
    #region Members

    [Header("Player Comparison Attributes Tab")]
    [SerializeField] TextMeshProUGUI technicalGoalkeeperTitle;
    /// <summary>
    /// Shared by the outfield technical set and the goalkeeper set; each PopulateData call adds
    /// only one of the two.
    /// </summary>
    [SerializeField] RectTransform technicalAttributesParent;
    [SerializeField] RectTransform mentalAttributesParent;
    [SerializeField] RectTransform physicAttributesParent;
        
    #endregion

    public void PopulateData(Player player1, Player player2)
    {
        // Stored first because the populate helpers and AddCompareButtons read these fields rather
        // than taking parameters.
        this.player1 = player1;
        this.player2 = player2;

        // The goalkeeper set is used only when both players are goalkeepers. A goalkeeper compared
        // with a striker, or two outfield players, falls to the else branch and gets the technical
        // set.
        if (player1.IsGoalkeeper() && player2.IsGoalkeeper())
        {
            technicalGoalkeeperTitle.text = Singleton<LocalisationManager>.Instance.GetPlayerAttributesString("Goalkeeper");
            
            PopulateGoalkeeperAttributes();
        }
        else
        {
            technicalGoalkeeperTitle.text = Singleton<LocalisationManager>.Instance.GetPlayerAttributesString("Technical");
            
            PopulateTechnicalAttributes();
        }

        // Mental and physical sections are filled for every pair, whichever branch ran above.
        PopulateMentalAttributes();
        
        PopulatePhysicalAttributes();

        // Added after all rows, so the buttons receive the players already stored.
        AddCompareButtons();
    }

    /// <summary>
    /// Adds 14 outfield technical rows. Label keys do not always match field names: "PenaltyTaking"
    /// reads StaffPlayerPenalties.
    /// </summary>
    void PopulateTechnicalAttributes()
    {
        AddComparisonAttribute("Corners", player1.StaffPlayerCorners, player2.StaffPlayerCorners, technicalAttributesParent);
        AddComparisonAttribute("Crossing", player1.StaffPlayerCrossing, player2.StaffPlayerCrossing, technicalAttributesParent);
        AddComparisonAttribute("Dribbling", player1.StaffPlayerDribbling, player2.StaffPlayerDribbling, technicalAttributesParent);
        AddComparisonAttribute("Finishing", player1.StaffPlayerFinishing, player2.StaffPlayerFinishing, technicalAttributesParent);
        AddComparisonAttribute("FirstTouch", player1.StaffPlayerFirstTouch, player2.StaffPlayerFirstTouch, technicalAttributesParent);
        AddComparisonAttribute("FreeKicks", player1.StaffPlayerFreeKicks, player2.StaffPlayerFreeKicks, technicalAttributesParent);
        AddComparisonAttribute("Heading", player1.StaffPlayerHeading, player2.StaffPlayerHeading, technicalAttributesParent);
        AddComparisonAttribute("LongShots", player1.StaffPlayerLongShots, player2.StaffPlayerLongShots, technicalAttributesParent);
        AddComparisonAttribute("LongThrows", player1.StaffPlayerLongThrows, player2.StaffPlayerLongThrows, technicalAttributesParent);
        AddComparisonAttribute("Marking", player1.StaffPlayerMarking, player2.StaffPlayerMarking, technicalAttributesParent);
        AddComparisonAttribute("Passing", player1.StaffPlayerPassing, player2.StaffPlayerPassing, technicalAttributesParent);
        AddComparisonAttribute("PenaltyTaking", player1.StaffPlayerPenalties, player2.StaffPlayerPenalties, technicalAttributesParent);
        AddComparisonAttribute("Tackling", player1.StaffPlayerTackling, player2.StaffPlayerTackling, technicalAttributesParent);
        AddComparisonAttribute("Technique", player1.StaffPlayerTechnique, player2.StaffPlayerTechnique, technicalAttributesParent);
    }

    /// <summary>
    /// Adds 14 goalkeeper rows into the same technical parent. FirstTouch and Passing read the same
    /// fields as the outfield set, while Handling, OneOnOnes and Reflexes use fields without the GK
    /// prefix.
    /// </summary>
    void PopulateGoalkeeperAttributes()
    {
        AddComparisonAttribute("AerialAbility", player1.StaffPlayerGKAerialAbility, player2.StaffPlayerGKAerialAbility, technicalAttributesParent);
        AddComparisonAttribute("CommandOfArea", player1.StaffPlayerGKCommandOfArea, player2.StaffPlayerGKCommandOfArea, technicalAttributesParent);
        AddComparisonAttribute("Communication", player1.StaffPlayerGKCommunication, player2.StaffPlayerGKCommunication, technicalAttributesParent);
        AddComparisonAttribute("Eccentricity", player1.StaffPlayerGKEccentricity, player2.StaffPlayerGKEccentricity, technicalAttributesParent);
        AddComparisonAttribute("FirstTouch", player1.StaffPlayerFirstTouch, player2.StaffPlayerFirstTouch, technicalAttributesParent);
        AddComparisonAttribute("Handling", player1.StaffPlayerHandling, player2.StaffPlayerHandling, technicalAttributesParent);
        AddComparisonAttribute("Kicking", player1.StaffPlayerGKKicking, player2.StaffPlayerGKKicking, technicalAttributesParent);
        AddComparisonAttribute("OneOnOnes", player1.StaffPlayerOneOnOnes, player2.StaffPlayerOneOnOnes, technicalAttributesParent);
        AddComparisonAttribute("Passing", player1.StaffPlayerPassing, player2.StaffPlayerPassing, technicalAttributesParent);
        AddComparisonAttribute("PenaltySaving", player1.StaffPlayerGKPenaltySaving, player2.StaffPlayerGKPenaltySaving, technicalAttributesParent);
        AddComparisonAttribute("Reflexes", player1.StaffPlayerReflexes, player2.StaffPlayerReflexes, technicalAttributesParent);
        AddComparisonAttribute("RushingOut", player1.StaffPlayerGKRushingOut, player2.StaffPlayerGKRushingOut, technicalAttributesParent);
        // The label key "TendencyToPunch" reads the StaffPlayerGKTendencyToPunchBall field.
        AddComparisonAttribute("TendencyToPunch", player1.StaffPlayerGKTendencyToPunchBall, player2.StaffPlayerGKTendencyToPunchBall, technicalAttributesParent);
        AddComparisonAttribute("Throwing", player1.StaffPlayerGKThrowing, player2.StaffPlayerGKThrowing, technicalAttributesParent);
    }

    /// <summary>
    /// Adds 14 mental rows. "Determination" reads StaffDetermination, and "OffTheBall" reads
    /// StaffPlayerMovement.
    /// </summary>
    void PopulateMentalAttributes()
    {
        AddComparisonAttribute("Aggression", player1.StaffPlayerAggression, player2.StaffPlayerAggression, mentalAttributesParent);
        AddComparisonAttribute("Anticipation", player1.StaffPlayerAnticipation, player2.StaffPlayerAnticipation, mentalAttributesParent);
        AddComparisonAttribute("Bravery", player1.StaffPlayerBravery, player2.StaffPlayerBravery, mentalAttributesParent);
        AddComparisonAttribute("Composure", player1.StaffPlayerComposure, player2.StaffPlayerComposure, mentalAttributesParent);
        AddComparisonAttribute("Concentration", player1.StaffPlayerConcentration, player2.StaffPlayerConcentration, mentalAttributesParent);
        AddComparisonAttribute("Decisions", player1.StaffPlayerDecisions, player2.StaffPlayerDecisions, mentalAttributesParent);
        AddComparisonAttribute("Determination", player1.StaffDetermination, player2.StaffDetermination, mentalAttributesParent);
        AddComparisonAttribute("Flair", player1.StaffPlayerFlair, player2.StaffPlayerFlair, mentalAttributesParent);
        AddComparisonAttribute("Leadership", player1.StaffPlayerLeadership, player2.StaffPlayerLeadership, mentalAttributesParent);
        AddComparisonAttribute("OffTheBall", player1.StaffPlayerMovement, player2.StaffPlayerMovement, mentalAttributesParent);
        AddComparisonAttribute("Positioning", player1.StaffPlayerPositioning, player2.StaffPlayerPositioning, mentalAttributesParent);
        AddComparisonAttribute("Teamwork", player1.StaffPlayerTeamwork, player2.StaffPlayerTeamwork, mentalAttributesParent);
        AddComparisonAttribute("Vision", player1.StaffPlayerVision, player2.StaffPlayerVision, mentalAttributesParent);
        AddComparisonAttribute("WorkRate", player1.StaffPlayerWorkRate, player2.StaffPlayerWorkRate, mentalAttributesParent);
    }

    /// <summary>
    /// Adds 8 physical rows into physicAttributesParent; "JumpingReach" reads StaffPlayerJumping.
    /// </summary>
    void PopulatePhysicalAttributes()
    {
        AddComparisonAttribute("Acceleration", player1.StaffPlayerAcceleration, player2.StaffPlayerAcceleration, physicAttributesParent);
        AddComparisonAttribute("Agility", player1.StaffPlayerAgility, player2.StaffPlayerAgility, physicAttributesParent);
        AddComparisonAttribute("Balance", player1.StaffPlayerBalance, player2.StaffPlayerBalance, physicAttributesParent);
        AddComparisonAttribute("JumpingReach", player1.StaffPlayerJumping, player2.StaffPlayerJumping, physicAttributesParent);
        AddComparisonAttribute("NaturalFitness", player1.StaffPlayerNaturalFitness, player2.StaffPlayerNaturalFitness, physicAttributesParent);
        AddComparisonAttribute("Pace", player1.StaffPlayerPace, player2.StaffPlayerPace, physicAttributesParent);
        AddComparisonAttribute("Stamina", player1.StaffPlayerStamina, player2.StaffPlayerStamina, physicAttributesParent);
        AddComparisonAttribute("Strength", player1.StaffPlayerStrength, player2.StaffPlayerStrength, physicAttributesParent);
    }

    /// <summary>
    /// Single funnel for every row, so the game reference and helper call live in one place. The
    /// name is the label key passed through unchanged; value1 belongs to player1 and value2 to
    /// player2, each a byte from 0 to 255.
    /// </summary>
    void AddComparisonAttribute(string name, byte value1, byte value2, RectTransform parent)
    {
        UiUtilities.AddPlayerComparisonAttribute(game, parent, name, value1, value2);       
    }
}
