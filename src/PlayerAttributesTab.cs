/*
 * Builds a player's attributes tab. It asks the game requester for this tab's player data, and
 * when the data arrives it fills technical or goalkeeping, mental and physical attribute rows, the
 * averages block and a list of traits. A player with no attributes at all gets only a placeholder
 * and a feedback button. While rows are added, any zero value marks the player as partially rated;
 * once every section is filled, that flag shows a partial-data notice and a second feedback
 * button. Trait elements are measured as they are created so the traits layout can grow to fit
 * them.
 */
using System;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PlayerAttributesTab : PlayerTabBase
{
    #region CHANGES_FROM_SUPERCLASS
    [SerializeField] GameObject noAttributesObject = null;
    [SerializeField] GameObject averageAttributesObject = null;
    [SerializeField] GameObject technMentalObject = null;
    [SerializeField] GameObject physicalObject = null;
    [SerializeField] GameObject partialAttributesObject = null;
    [SerializeField] RectTransform technicalAttributesParent = null;
    [SerializeField] RectTransform mentalAttributesParent = null;
    [SerializeField] RectTransform physicLeftAttributesParent = null;
    [SerializeField] RectTransform physicRightAttributesParent = null;
    [SerializeField] TextMeshProUGUI technicalGoalkeeperTitle = null;
    [SerializeField] RectTransform averageAttributesParent = null;
    [SerializeField] LayoutElement traitsLayoutElement = null;
    [SerializeField] RectTransform traitsParent = null;
    [SerializeField] RectTransform allAtributesMissingFeedbackContainer = null;
    [SerializeField] RectTransform partialAtributesMissingFeedbackContainer = null;

    /// <summary>
    /// Becomes true as soon as any added attribute row has value 0. It is only ever set in
    /// AddAttribute, never cleared here, and is read once at the end of PopulateData.
    /// </summary>
    bool hasPartialAttributes = false;

    public override void Init()
    {
        base.Init();
    }

    public override void RequestData(int playerId)
    {
        base.RequestData(playerId);
        // TabSuffix tags the search for this tab; the data itself comes back later through
        // PopulateData.
        game.GameRequester.PerformSearchForPlayerId(playerId, TabSuffix);
    }

    public override void PopulateData(Player player)
    {
        // The base call runs first. The Populate methods below read the inherited player field
        // rather than the argument.
        base.PopulateData(player);
        // For a fully empty player, the method shows the placeholder, hides every attribute
        // section and the traits, offers a feedback button, and returns before any row is built,
        // so hasPartialAttributes is left untouched.
        if (player.HasNoAttributesAtAll() == true)
        {
            noAttributesObject.SetActive(true);
            averageAttributesObject.SetActive(false);
            technMentalObject.SetActive(false);
            physicalObject.SetActive(false);
            traitsLayoutElement.gameObject.SetActive(false);
            
            UiUtilities.AddFeedbackButton(game.PrefabPool, FeedbackButton.FeedbackType.AllAttributesMissing, allAtributesMissingFeedbackContainer, player);
            
            return;
        }

        // Goalkeepers reuse the technical column and its title; only the heading text and the list
        // of rows differ.
        if(player.IsGoalkeeper() == true)
        {
            technicalGoalkeeperTitle.text = Singleton<LocalisationManager>.Instance.GetPlayerAttributesString("Goalkeeper");
            PopulateGoalkeeperAttributes();
        }
        else
        {
            technicalGoalkeeperTitle.text = Singleton<LocalisationManager>.Instance.GetPlayerAttributesString("Technical");
            PopulateTechnicalAttributes();
        }

        // Mental and physical rows are shared by both branches. Every AddAttribute call must
        // finish before the partial check at the end, since any of them can set the flag.
        PopulateMentalAttributes();
        PopulatePhysicalAttributes();
        AddAverageAttributes(averageAttributesParent);
        AddTraits(player.PPMs);

        // A single zero among the 36 rows added here is enough: one Corners of 0 alongside 35
        // non-zero values still shows the partial notice.
        if(hasPartialAttributes == true)
        {
            partialAttributesObject.SetActive(true);
            UiUtilities.AddFeedbackButton(game.PrefabPool, FeedbackButton.FeedbackType.PartialAttributesMissing, partialAtributesMissingFeedbackContainer, player);
        }        
    }

    void PopulateTechnicalAttributes()
    {
        AddAttribute("Corners", player.StaffPlayerCorners, technicalAttributesParent);
        AddAttribute("Crossing", player.StaffPlayerCrossing, technicalAttributesParent);
        AddAttribute("Dribbling", player.StaffPlayerDribbling, technicalAttributesParent);
        AddAttribute("Finishing", player.StaffPlayerFinishing, technicalAttributesParent);
        AddAttribute("FirstTouch", player.StaffPlayerFirstTouch, technicalAttributesParent);
        AddAttribute("FreeKicks", player.StaffPlayerFreeKicks, technicalAttributesParent);
        AddAttribute("Heading", player.StaffPlayerHeading, technicalAttributesParent);
        AddAttribute("LongShots", player.StaffPlayerLongShots, technicalAttributesParent);
        AddAttribute("LongThrows", player.StaffPlayerLongThrows, technicalAttributesParent);
        AddAttribute("Marking", player.StaffPlayerMarking, technicalAttributesParent);
        AddAttribute("Passing", player.StaffPlayerPassing, technicalAttributesParent);
        AddAttribute("PenaltyTaking", player.StaffPlayerPenalties, technicalAttributesParent);
        AddAttribute("Tackling", player.StaffPlayerTackling, technicalAttributesParent);
        AddAttribute("Technique", player.StaffPlayerTechnique, technicalAttributesParent);
    }

    void PopulateMentalAttributes()
    {
        AddAttribute("Aggression", player.StaffPlayerAggression, mentalAttributesParent);
        AddAttribute("Anticipation", player.StaffPlayerAnticipation, mentalAttributesParent);
        AddAttribute("Bravery", player.StaffPlayerBravery, mentalAttributesParent);
        AddAttribute("Composure", player.StaffPlayerComposure, mentalAttributesParent);
        AddAttribute("Concentration", player.StaffPlayerConcentration, mentalAttributesParent);
        AddAttribute("Decisions", player.StaffPlayerDecisions, mentalAttributesParent);
        AddAttribute("Determination", player.StaffDetermination, mentalAttributesParent);
        AddAttribute("Flair", player.StaffPlayerFlair, mentalAttributesParent);
        AddAttribute("Leadership", player.StaffPlayerLeadership, mentalAttributesParent);
        AddAttribute("OffTheBall", player.StaffPlayerMovement, mentalAttributesParent);
        AddAttribute("Positioning", player.StaffPlayerPositioning, mentalAttributesParent);
        AddAttribute("Teamwork", player.StaffPlayerTeamwork, mentalAttributesParent);
        AddAttribute("Vision", player.StaffPlayerVision, mentalAttributesParent);
        AddAttribute("WorkRate", player.StaffPlayerWorkRate, mentalAttributesParent);
    }

    /// <summary>
    /// Physical rows split four and four: the first four go to the left column and the last four to
    /// the right.
    /// </summary>
    void PopulatePhysicalAttributes()
    {
        AddAttribute("Acceleration", player.StaffPlayerAcceleration, physicLeftAttributesParent);
        AddAttribute("Agility", player.StaffPlayerAgility, physicLeftAttributesParent);
        AddAttribute("Balance", player.StaffPlayerBalance, physicLeftAttributesParent);
        AddAttribute("JumpingReach", player.StaffPlayerJumping, physicLeftAttributesParent);
        AddAttribute("NaturalFitness", player.StaffPlayerNaturalFitness, physicRightAttributesParent);
        AddAttribute("Pace", player.StaffPlayerPace, physicRightAttributesParent);
        AddAttribute("Stamina", player.StaffPlayerStamina, physicRightAttributesParent);
        AddAttribute("Strength", player.StaffPlayerStrength, physicRightAttributesParent);
    }

    /// <summary>
    /// Replaces the technical list for goalkeepers. FirstTouch and Passing read the same fields as
    /// in the outfield list.
    /// </summary>
    void PopulateGoalkeeperAttributes()
    {
        AddAttribute("AerialAbility", player.StaffPlayerGKAerialAbility, technicalAttributesParent);
        AddAttribute("CommandOfArea", player.StaffPlayerGKCommandOfArea, technicalAttributesParent);
        AddAttribute("Communication", player.StaffPlayerGKCommunication, technicalAttributesParent);
        AddAttribute("Eccentricity", player.StaffPlayerGKEccentricity, technicalAttributesParent);
        AddAttribute("FirstTouch", player.StaffPlayerFirstTouch, technicalAttributesParent);
        AddAttribute("Handling", player.StaffPlayerHandling, technicalAttributesParent);
        AddAttribute("Kicking", player.StaffPlayerGKKicking, technicalAttributesParent);
        AddAttribute("OneOnOnes", player.StaffPlayerOneOnOnes, technicalAttributesParent);
        AddAttribute("Passing", player.StaffPlayerPassing, technicalAttributesParent);
        AddAttribute("PenaltySaving", player.StaffPlayerGKPenaltySaving, technicalAttributesParent);        
        AddAttribute("Reflexes", player.StaffPlayerReflexes, technicalAttributesParent);
        AddAttribute("RushingOut", player.StaffPlayerGKRushingOut, technicalAttributesParent);
        AddAttribute("TendencyToPunch", player.StaffPlayerGKTendencyToPunchBall, technicalAttributesParent);
        AddAttribute("Throwing", player.StaffPlayerGKThrowing, technicalAttributesParent);
    }

    /// <summary>
    /// Every row is added whatever its value. A 0 is still shown, and it also marks the player as
    /// partially rated.
    /// </summary>
    void AddAttribute(string name, byte value, RectTransform parent)
    {
        UiUtilities.AddPlayerAttributeRow(game, parent, name, value);

        if (hasPartialAttributes == false && value == 0)
        {
            hasPartialAttributes = true;
        }
    }

    /// <summary>
    /// Traits arrive as one comma-separated string; a null or empty string hides the traits
    /// section.
    /// </summary>
    void AddTraits(string traitsList)
    {
        if(string.IsNullOrEmpty(traitsList) == true)
        {
            traitsLayoutElement.gameObject.SetActive(false);
            return;
        }

        // Each piece is trimmed, so "A, B" gives "A" and "B". An empty piece, such as the one
        // between two adjacent commas, is kept and still gets an element.
        string[] traitArray = traitsList.Split(new char[] { ',' }).Select(sValue => sValue.Trim()).ToArray();
        if (traitArray == null || traitArray.Length == 0)
        {
            traitsLayoutElement.gameObject.SetActive(false);
            return;
        }

        float traitHeight = 0f;
        for (int i = 0; i < traitArray.Length; ++i)
        {
            string traitName = traitArray[i];
            traitHeight = AddTraitElement(traitName);           
        }

        // Only the height of the last element created is kept, so the total treats every trait
        // element as that height. For example, a current minHeight of 40 with three elements 30
        // high gives 130, and preferredHeight is set to match.
        float minHeight = traitsLayoutElement.minHeight + (traitHeight * traitArray.Length);
        traitsLayoutElement.minHeight = minHeight;
        traitsLayoutElement.preferredHeight = traitsLayoutElement.minHeight;
    }

    /// <summary>
    /// Instantiates one trait widget from the prefab pool under traitsParent with
    /// worldPositionStays false, so it takes local layout. It then initialises the widget with the
    /// name and returns its height for the sizing in AddTraits.
    /// </summary>
    float AddTraitElement(string traitName)
    {
        GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/TraitElement");
        GameObject gameObject = UnityEngine.Object.Instantiate(prefab);
        gameObject.transform.SetParent(traitsParent, false);

        TraitElement traitElementElement = gameObject.GetComponent<TraitElement>();
        traitElementElement.Init(traitName);
        return traitElementElement.GetHeight();
    }
    #endregion
}
