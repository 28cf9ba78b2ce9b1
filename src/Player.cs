/*
 * Holds one player's record as public fields and derives display values from them: names, club and
 * loan labels, age, rescaled ability, a progression label, position lists with colours and
 * localised labels, footedness, metric height and weight, nationality order and attribute
 * highlights. Init sorts the fifteen position ratings into five rating bands and finds the best
 * natural one. StoreAttributes copies the non-zero attribute bytes into a map. Merge fills this
 * record from another one, then builds that map if it is still empty. A positive BestPosition
 * bitmask takes precedence over the bands Init builds whenever a best position is asked for.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The private lists, map and counters further down are derived state. Positions change only
/// through Init, and attributes only through StoreAttributes, which Merge calls when the map is
/// empty.
/// </summary>
[Serializable]
public class Player : ObjectBase
{
    public int StaffID;
    public string StaffFirstName;
    public string StaffSecondName;
    public string StaffCommonName;
    /// <summary>
    /// GetAge parses this with DateTime.Parse under the current culture. Null or empty makes GetAge
    /// return -1, and text the parser rejects throws FormatException.
    /// </summary>
    public string StaffDateOfBirth;
    /// <summary>
    /// IsUnattachedPlayer compares this club id with GameConstants.UNATTACHED_PLAYERS_CLUB_ID, and
    /// a match makes GetClubName show the localised Unattached string.
    /// </summary>
    public int StaffClubContracted;
    public string ClubName;
    public int ClubNation;
    public int StaffNation;
    public string NationName;
    public int StaffPlayerSquadNumber;
    /// <summary>
    /// Raw value. GetCurrentAbility passes it through PlayerUtilities.GetAbilityZeroToOneHundred,
    /// and GetProgressionLevel compares only the converted value with its thresholds.
    /// </summary>
    public int StaffPlayerCurrentAbility;
    /// <summary>
    /// May be negative. GetPotentialAbility first replaces a negative value with
    /// PlayerUtilities.GetNegativePotentialAbilityAverage, then applies the same conversion as
    /// current ability.
    /// </summary>
    public int StaffPlayerPotentialAbility;
    /// <summary>
    /// When StaffPlayerHeightUnit is 1, the two decimal digits hold inches, so 5.11 means 5 ft 11
    /// in. GetHeightInMeters does the conversion.
    /// </summary>
    public Double StaffPlayerHeightAmount;
    public int StaffPlayerHeightUnit;
    /// <summary>
    /// The meaning depends on StaffPlayerWeightUnit: 1 is stones with pounds in the two decimal
    /// digits, 2 is kilograms and 3 is pounds. GetWeightInKilos converts each case.
    /// </summary>
    public Double StaffPlayerWeightAmount;
    public int StaffPlayerWeightUnit;
    /// <summary>
    /// EvaluatePositions reads the fifteen position ratings from here down to
    /// StaffPlayerAttackerCentral in this order. That order fixes the indices 0 (GK) to 14 (ST)
    /// that GetPositionName, GetPositionLocalisedString and GetPositionColour decode.
    /// </summary>
    public byte StaffPlayerGoalkeeper;
    public byte StaffPlayerSweeper;
    public byte StaffPlayerDefenderCentral;
    public byte StaffPlayerDefenderLeftSide;
    public byte StaffPlayerDefenderRightSide;
    public byte StaffPlayerWingBackLeftSide;
    public byte StaffPlayerWingBackRightSide;
    public byte StaffPlayerDefensiveMidfielderCentral;
    public byte StaffPlayerMidfielderCentral;
    public byte StaffPlayerMidfielderLeftSide;
    public byte StaffPlayerMidfielderRightSide;
    public byte StaffPlayerAttackingMidfielderCentral;
    public byte StaffPlayerAttackingMidfielderLeftSide;
    public byte StaffPlayerAttackingMidfielderRightSide;
    public byte StaffPlayerAttackerCentral;
    /// <summary>
    /// A single-bit position mask decoded by GetBestPositionName (1 GK, 2 SW, 4 DR, 8 DL, 16 DC, up
    /// to 16384 ST). A value above zero overrides Init's bands in GetBestPosition,
    /// GetBestPositionLocalisedString and IsGoalkeeper; zero or less makes them fall back to those
    /// bands.
    /// </summary>
    public int BestPosition;
    /// <summary>
    /// The foot ratings are compared with each other and with the PLAYER_FOOTEDNESS constants. The
    /// higher one is the strong foot, and a tie counts as right-footed.
    /// </summary>
    public int StaffPlayerLeftFoot;
    public int StaffPlayerRightFoot;
    public int StaffEstimatedWage;
    public int StaffEstimatedWageCurrency;
    public string StaffDateJoinedClub;
    public string StaffDateSignedLastContract;
    public string StaffContractExpiresClub;
    public double MarketValue;    
    /// <summary>
    /// IsOnLoan needs both this id above zero and a non-empty StaffClubOnLoanToName.
    /// </summary>
    public int StaffClubOnLoanTo;
    public string StaffClubOnLoanToName;
    public string StaffDateOnLoanToFrom;
    public string StaffDateOnLoanToUntil;
    public string StaffFutureClubName;
    public string StaffDateFutureTransfer;
    public string TitleForeground;
    public string TitleBackground;
    public string BestRole;
    public int PlayerTagID;
    public string PlayerTag;
    /// <summary>
    /// The attribute bytes from here to StaffPlayerGKThrowing feed StoreAttributes. A zero value is
    /// treated as absent and kept out of attributesMap, and the goalkeeping ones are stored only
    /// when IsGoalkeeper is true.
    /// </summary>
    public byte StaffPlayerAcceleration;
    public byte StaffPlayerAggression;
    public byte StaffPlayerAgility;
    public byte StaffPlayerAnticipation;
    public byte StaffPlayerBalance;
    public byte StaffPlayerBravery;
    public byte StaffPlayerComposure;
    public byte StaffPlayerConcentration;
    public byte StaffPlayerCorners;
    public byte StaffPlayerCrossing;
    public byte StaffPlayerDecisions;
    public byte StaffDetermination;
    public byte StaffPlayerDribbling;
    public byte StaffPlayerFinishing;
    public byte StaffPlayerFirstTouch;
    public byte StaffPlayerFlair;
    public byte StaffPlayerFreeKicks;
    public byte StaffPlayerHeading;
    public byte StaffPlayerJumping;
    public byte StaffPlayerLeadership;
    public byte StaffPlayerLongShots;
    public byte StaffPlayerLongThrows;
    public byte StaffPlayerMarking;
    public byte StaffPlayerNaturalFitness;
    public byte StaffPlayerMovement;
    public byte StaffPlayerPace;
    public byte StaffPlayerPassing;
    public byte StaffPlayerPenalties;
    public byte StaffPlayerPositioning;
    public byte StaffPlayerStamina;
    public byte StaffPlayerStrength;
    public byte StaffPlayerTackling;
    public byte StaffPlayerTeamwork;
    public byte StaffPlayerTechnique;
    public byte StaffPlayerVision;
    public byte StaffPlayerWorkRate;
    public byte StaffPlayerGKAerialAbility;
    public byte StaffPlayerGKCommandOfArea;
    public byte StaffPlayerGKCommunication;
    public byte StaffPlayerGKEccentricity;
    public byte StaffPlayerHandling;
    public byte StaffPlayerGKKicking;
    public byte StaffPlayerOneOnOnes;
    public byte StaffPlayerGKPenaltySaving;
    public byte StaffPlayerReflexes;
    public byte StaffPlayerGKRushingOut;
    public byte StaffPlayerGKTendencyToPunchBall;
    public byte StaffPlayerGKThrowing;
    public string PPMs;
    public int StaffCityOfBirthNation;
    public string StaffCityOfBirth;
    /// <summary>
    /// Zero means no second nationality. GetNumberOfOtherNationalities counts the third nation only
    /// when this is also non-zero.
    /// </summary>
    public int StaffSecondNation;
    public string SecondNationName;
    public int StaffThirdNation;
    public string ThirdNationName;
    public string language_list;
    /// <summary>
    /// The three declared flags are checked in the order main, second, third. The first true flag
    /// picks the declared nation, and the GetSecond/GetThird getters reorder the remaining nations
    /// around it.
    /// </summary>
    public bool StaffNationDeclared;
    public bool StaffSecondNationDeclared;
    public bool StaffThirdNationDeclared;
    public string NationNameThreeLetter;
    public string SecondNationNameThreeLetter;
    public string ThirdNationNameThreeLetter;
    public int StaffInternationalApps;
    public int StaffInternationalGoals;
    public int StaffU21Apps;
    public int StaffU21Goals;
    public string StaffSeniorDebutDate;
    public int StaffSeniorDebutClubFor;
    public string SrDebutClub;
    public int StaffSeniorDebutClubAgainst;
    public string SrDebutClubAgainst;
    public int StaffSeniorDebutDivision;
    public string StaffSeniorFirstGoalDate;
    public int StaffSeniorFirstGoalClubFor;
    public string Sr1stGoalClub;
    public int StaffSeniorFirstGoalClubAgainst;
    public string Sr1stGoalAgainst;
    public int StaffSeniorFirstGoalDivision;
    public string IntFull1stDate;
    public int Int1stNationAgainstid;
    public string Int1stNationAgainst;
    public string StaffInternationalFirstGoalDate;
    public int StaffInternationalFirstGoalAgainstNation;
    public string Int1GoalAgainstNation;
    /// <summary>
    /// Merge may replace this list with the other record's list. That assigns the same List
    /// instance, so both Player objects then share and mutate one history.
    /// </summary>
    public List<PlayerHistory> History;
    public String dynamic_list_name;
    public int RumourCount;
    /// <summary>
    /// The club id paired with fClubName for GetClubFromName. Both must be set, and the unattached
    /// club id shows the localised Unattached string instead of the name.
    /// </summary>
    public int fclubid;
    public string fClubName;
    public bool is_loan;
    public string fTitleForeground;
    public string fTitleBackground;
    /// <summary>
    /// The rumoured-club counterpart of fclubid, read the same way by GetClubRumouredName together
    /// with rClubName.
    /// </summary>
    public int rclubid;
    public string rClubName;
    public int rClubNation;
    public string rTitleForeground;
    public string rTitleBackground;

    /// <summary>
    /// Position indices (0 to 14) rated at or above PLAYER_NATURAL_POSITION, in evaluation order.
    /// The next four lists hold the lower bands, and a rating below PLAYER_AWKWARD_POSITION lands
    /// in none of them.
    /// </summary>
    private List<int> positionIndices = new List<int>();
    private List<int> accomplishedPositionIndices = new List<int>();
    private List<int> competentPositionIndices = new List<int>();
    private List<int> unconvincingPositionIndices = new List<int>();
    private List<int> awkwardPositionIndices = new List<int>();
    /// <summary>
    /// Non-zero attributes keyed by ATTRIBUTE. The map is filled with Dictionary.Add, so storing
    /// the same attribute twice throws ArgumentException; Merge therefore calls StoreAttributes
    /// only on an empty map.
    /// </summary>
    private Dictionary<ATTRIBUTE, byte> attributesMap = new Dictionary<ATTRIBUTE, byte>();
    /// <summary>
    /// The counter advances once per EvaluatePosition call, so each rating gets its index whether
    /// or not it joins a band. Nothing in this class resets it, so the indices match
    /// GetPositionName only on the first EvaluatePositions pass.
    /// </summary>
    private int positionIndex;
    /// <summary>
    /// The highest natural rating seen so far, starting at 0. Only a strictly greater rating
    /// replaces it, so on a tie the earlier position, which has the lower index, stays best.
    /// </summary>
    private int bestPositionValue;
    /// <summary>
    /// A slot in positionIndices, not a position index: GetBestPlayerPosition reads
    /// positionIndices[bestPositionIndex] to get the position. It stays 0 when only one natural
    /// position exists.
    /// </summary>
    private int bestPositionIndex;

    /// <summary>
    /// Passed to PlayerUtilities.GetAttributesForGroup, which supplies the values
    /// GetAttributesAverage averages for the chosen group.
    /// </summary>
    public enum ATTRIBUTES_GROUP
    {
        ATTACK,
        DEFENCE,
        PHYSICAL,
        MENTAL,
        TECHNIQUE,
        HANDLING,
        KICKING
    }

    /// <summary>
    /// The keys of attributesMap. StoreAttributes never stores NONE, and
    /// PlayerUtilities.GetAttributeName turns the other values into display names for
    /// GetHighlightAttributes.
    /// </summary>
    public enum ATTRIBUTE
    {
        NONE,
        ACCELRATION,
        AGGRESSION,
        AGILITY,
        ANTICIPATION,
        BALANCE,
        BRAVERY,
        COMPOSURE,
        CONCENTRATION,
        CORNERS,
        CROSSING,
        DECISIONS,
        DETERMINATION,
        DRIBBLING,
        FINISHING,
        FIRST_TOUCH,
        FLAIR,
        FREE_KICKS,
        HEADING,
        JUMPING,
        LEADERSHIP,
        LONG_SHOTS,
        LONG_THROWS,
        MARKING,
        NATURAL_FITNESS,
        /// <summary>
        /// StoreAttributes fills this from StaffPlayerMovement, whose field name differs from this
        /// entry.
        /// </summary>
        OFF_THE_BALL,
        PACE,
        PASSING,
        PENALTIES,
        POSITIONING,
        STAMINA,
        STRENGTH,
        TACKLING,
        TEAMWORK,
        TECHNIQUE,
        VISION,
        WORK_RATE,
        GK_AERIAL_ABILITY,
        GK_COMMAND_AREA,
        GK_COMMUNICATION,
        GK_ECCENTRICITY,
        /// <summary>
        /// Filled from StaffPlayerHandling, whose field has no GK prefix; GK_ONE_ON_ONES and
        /// GK_REFLEXES are likewise filled from StaffPlayerOneOnOnes and StaffPlayerReflexes.
        /// </summary>
        GK_HANDLING,
        GK_KICKING,
        GK_ONE_ON_ONES,
        GK_PENALTY_SAVING,
        GK_REFLEXES,
        GK_RUSHING_OUT,
        GK_TENDENCY_PUNCH,
        GK_THROWING
    }

    /// <summary>
    /// GetProgressionLevel gives the first five values only to players under 23. The last six go to
    /// players of 23 or over or with no known age, with the VETERAN forms after age 31 for outfield
    /// players and after 34 for goalkeepers.
    /// </summary>
    public enum PROGRESSION_LEVEL
    {
        WONDERKID,
        ELITE_HOT_PROSPECT,
        HOT_PROSPECT,
        PROSPECT,
        YOUNG,
        WORLD_CLASS,
        ELITE,
        ESTABLISHED,
        VETERAN,
        VETERAN_WORLD_CLASS,
        VETERAN_ELITE
    }

    /// <summary>
    /// Must run after the position ratings are set and before any position query, because every
    /// index-based position getter reads the lists it fills. A second call appends again, with
    /// positionIndex continuing from 15; GetPositionName maps those indices to an empty string.
    /// </summary>
    public void Init()
    {
        this.EvaluatePositions();
    }

    /// <summary>
    /// The call order here defines each rating's index: GK 0, SW 1, DC 2, DL 3, DR 4, WBL 5, WBR 6,
    /// DMC 7, MC 8, ML 9, MR 10, AMC 11, AML 12, AMR 13, ST 14. The index switches further down use
    /// the same order, so reordering these calls alone would mislabel positions.
    /// </summary>
    private void EvaluatePositions()
    {
        this.EvaluatePosition(this.StaffPlayerGoalkeeper);
        this.EvaluatePosition(this.StaffPlayerSweeper);
        this.EvaluatePosition(this.StaffPlayerDefenderCentral);
        this.EvaluatePosition(this.StaffPlayerDefenderLeftSide);
        this.EvaluatePosition(this.StaffPlayerDefenderRightSide);
        this.EvaluatePosition(this.StaffPlayerWingBackLeftSide);
        this.EvaluatePosition(this.StaffPlayerWingBackRightSide);
        this.EvaluatePosition(this.StaffPlayerDefensiveMidfielderCentral);
        this.EvaluatePosition(this.StaffPlayerMidfielderCentral);
        this.EvaluatePosition(this.StaffPlayerMidfielderLeftSide);
        this.EvaluatePosition(this.StaffPlayerMidfielderRightSide);
        this.EvaluatePosition(this.StaffPlayerAttackingMidfielderCentral);
        this.EvaluatePosition(this.StaffPlayerAttackingMidfielderLeftSide);
        this.EvaluatePosition(this.StaffPlayerAttackingMidfielderRightSide);
        this.EvaluatePosition(this.StaffPlayerAttackerCentral);
    }

    /// <summary>
    /// Puts the rating into the highest band whose GameConstants threshold it reaches, checking
    /// natural first, and advances positionIndex either way. The else-if chain relies on the
    /// thresholds falling from natural down to awkward; a rating below awkward only uses up an
    /// index.
    /// </summary>
    private void EvaluatePosition(byte positionValue)
    {
        if (positionValue >= GameConstants.PLAYER_NATURAL_POSITION)
        {
            this.positionIndices.Add(this.positionIndex);
            // Example: DC (index 2) rates 18 and ST (index 14) rates 20, both at or above the
            // natural threshold. positionIndices becomes [2, 14] and bestPositionIndex ends at 1,
            // the slot of ST. A later rating equal to 20 would not replace it.
            if (positionValue > this.bestPositionValue)
            {
                this.bestPositionValue = positionValue;
                // Count - 1 is the slot just added, so this records a list position rather than
                // the position index itself.
                this.bestPositionIndex = positionIndices.Count - 1;
            }
        }
        else if (positionValue >= GameConstants.PLAYER_ACCOMPLISHED_POSITION)
        {
            this.accomplishedPositionIndices.Add(this.positionIndex);
        }
        else if (positionValue >= GameConstants.PLAYER_COMPETENT_POSITION)
        {
            this.competentPositionIndices.Add(this.positionIndex);
        }
        else if (positionValue >= GameConstants.PLAYER_UNCONVINCING_POSITION)
        {
            this.unconvincingPositionIndices.Add(this.positionIndex);
        }
        else if (positionValue >= GameConstants.PLAYER_AWKWARD_POSITION)
        {
            this.awkwardPositionIndices.Add(this.positionIndex);
        }
        positionIndex++;
    }

    /// <summary>
    /// Outfield attributes are stored for every player, but the goalkeeping block depends on
    /// IsGoalkeeper, so BestPosition or StaffPlayerGoalkeeper must already hold their final values.
    /// Calling this again after any value was stored throws, because StoreAttribute uses
    /// Dictionary.Add.
    /// </summary>
    public void StoreAttributes()
    {
        this.StoreAttribute(ATTRIBUTE.ACCELRATION, this.StaffPlayerAcceleration);
        this.StoreAttribute(ATTRIBUTE.AGGRESSION, this.StaffPlayerAggression);
        this.StoreAttribute(ATTRIBUTE.AGILITY, this.StaffPlayerAgility);
        this.StoreAttribute(ATTRIBUTE.ANTICIPATION, this.StaffPlayerAnticipation);
        this.StoreAttribute(ATTRIBUTE.BALANCE, this.StaffPlayerBalance);
        this.StoreAttribute(ATTRIBUTE.BRAVERY, this.StaffPlayerBravery);
        this.StoreAttribute(ATTRIBUTE.COMPOSURE, this.StaffPlayerComposure);
        this.StoreAttribute(ATTRIBUTE.CONCENTRATION, this.StaffPlayerConcentration);
        this.StoreAttribute(ATTRIBUTE.CORNERS, this.StaffPlayerCorners);
        this.StoreAttribute(ATTRIBUTE.CROSSING, this.StaffPlayerCrossing);
        this.StoreAttribute(ATTRIBUTE.DECISIONS, this.StaffPlayerDecisions);
        this.StoreAttribute(ATTRIBUTE.DETERMINATION, this.StaffDetermination);
        this.StoreAttribute(ATTRIBUTE.DRIBBLING, this.StaffPlayerDribbling);
        this.StoreAttribute(ATTRIBUTE.FINISHING, this.StaffPlayerFinishing);
        this.StoreAttribute(ATTRIBUTE.FIRST_TOUCH, this.StaffPlayerFirstTouch);
        this.StoreAttribute(ATTRIBUTE.FLAIR, this.StaffPlayerFlair);
        this.StoreAttribute(ATTRIBUTE.FREE_KICKS, this.StaffPlayerFreeKicks);
        this.StoreAttribute(ATTRIBUTE.HEADING, this.StaffPlayerHeading);
        this.StoreAttribute(ATTRIBUTE.JUMPING, this.StaffPlayerJumping);
        this.StoreAttribute(ATTRIBUTE.LEADERSHIP, this.StaffPlayerLeadership);
        this.StoreAttribute(ATTRIBUTE.LONG_SHOTS, this.StaffPlayerLongShots);
        this.StoreAttribute(ATTRIBUTE.LONG_THROWS, this.StaffPlayerLongThrows);
        this.StoreAttribute(ATTRIBUTE.MARKING, this.StaffPlayerMarking);
        this.StoreAttribute(ATTRIBUTE.NATURAL_FITNESS, this.StaffPlayerNaturalFitness);
        this.StoreAttribute(ATTRIBUTE.OFF_THE_BALL, this.StaffPlayerMovement);
        this.StoreAttribute(ATTRIBUTE.PACE, this.StaffPlayerPace);
        this.StoreAttribute(ATTRIBUTE.PASSING, this.StaffPlayerPassing);
        this.StoreAttribute(ATTRIBUTE.PENALTIES, this.StaffPlayerPenalties);
        this.StoreAttribute(ATTRIBUTE.POSITIONING, this.StaffPlayerPositioning);
        this.StoreAttribute(ATTRIBUTE.STAMINA, this.StaffPlayerStamina);
        this.StoreAttribute(ATTRIBUTE.STRENGTH, this.StaffPlayerStrength);
        this.StoreAttribute(ATTRIBUTE.TACKLING, this.StaffPlayerTackling);
        this.StoreAttribute(ATTRIBUTE.TEAMWORK, this.StaffPlayerTeamwork);
        this.StoreAttribute(ATTRIBUTE.TECHNIQUE, this.StaffPlayerTechnique);
        this.StoreAttribute(ATTRIBUTE.VISION, this.StaffPlayerVision);
        this.StoreAttribute(ATTRIBUTE.WORK_RATE, this.StaffPlayerWorkRate);
        // Outfield players get no GK_ entries, so GetHighlightAttributes never reports goalkeeping
        // attributes for them.
        if (this.IsGoalkeeper())
        {
            this.StoreAttribute(ATTRIBUTE.GK_AERIAL_ABILITY, this.StaffPlayerGKAerialAbility);
            this.StoreAttribute(ATTRIBUTE.GK_COMMAND_AREA, this.StaffPlayerGKCommandOfArea);
            this.StoreAttribute(ATTRIBUTE.GK_COMMUNICATION, this.StaffPlayerGKCommunication);
            this.StoreAttribute(ATTRIBUTE.GK_ECCENTRICITY, this.StaffPlayerGKEccentricity);
            this.StoreAttribute(ATTRIBUTE.GK_HANDLING, this.StaffPlayerHandling);
            this.StoreAttribute(ATTRIBUTE.GK_KICKING, this.StaffPlayerGKKicking);
            this.StoreAttribute(ATTRIBUTE.GK_ONE_ON_ONES, this.StaffPlayerOneOnOnes);
            this.StoreAttribute(ATTRIBUTE.GK_PENALTY_SAVING, this.StaffPlayerGKPenaltySaving);
            this.StoreAttribute(ATTRIBUTE.GK_REFLEXES, this.StaffPlayerReflexes);
            this.StoreAttribute(ATTRIBUTE.GK_RUSHING_OUT, this.StaffPlayerGKRushingOut);
            this.StoreAttribute(ATTRIBUTE.GK_TENDENCY_PUNCH, this.StaffPlayerGKTendencyToPunchBall);
            this.StoreAttribute(ATTRIBUTE.GK_THROWING, this.StaffPlayerGKThrowing);
        }
    }

    /// <summary>
    /// Zero is skipped. HasNoAttributesAtAll is therefore true when every attribute is zero, and
    /// GetHighlightAttributes then returns at once.
    /// </summary>
    private void StoreAttribute(ATTRIBUTE attribute, byte value)
    {
        if(value > 0)
        {
            this.attributesMap.Add(attribute, value);
        }
    }

    /// <summary>
    /// Folds another record's values into this one: base.Merge runs first, then
    /// SerializableDataHelper.MergeField for each field. History is handled separately because it
    /// is a list, and the attribute map is built last so IsGoalkeeper sees the merged position
    /// fields. The position bands are not rebuilt here, so Init has to run afterwards for position
    /// queries to reflect merged ratings.
    /// </summary>
    public void Merge(Player other)
    {        
        base.Merge(other);        
        SerializableDataHelper.MergeField(ref this.StaffFirstName, other.StaffFirstName);
        SerializableDataHelper.MergeField(ref this.StaffSecondName, other.StaffSecondName);
        SerializableDataHelper.MergeField(ref this.StaffCommonName, other.StaffCommonName);
        SerializableDataHelper.MergeField(ref this.StaffDateOfBirth, other.StaffDateOfBirth);
        SerializableDataHelper.MergeField(ref this.StaffClubContracted, other.StaffClubContracted);
        SerializableDataHelper.MergeField(ref this.ClubName, other.ClubName);
        SerializableDataHelper.MergeField(ref this.ClubNation, other.ClubNation);
        SerializableDataHelper.MergeField(ref this.StaffNation, other.StaffNation);
        SerializableDataHelper.MergeField(ref this.NationName, other.NationName);
        SerializableDataHelper.MergeField(ref this.StaffPlayerSquadNumber, other.StaffPlayerSquadNumber);
        SerializableDataHelper.MergeField(ref this.StaffPlayerCurrentAbility, other.StaffPlayerCurrentAbility);
        SerializableDataHelper.MergeField(ref this.StaffPlayerPotentialAbility, other.StaffPlayerPotentialAbility);
        SerializableDataHelper.MergeField(ref this.StaffPlayerHeightAmount, other.StaffPlayerHeightAmount);
        SerializableDataHelper.MergeField(ref this.StaffPlayerHeightUnit, other.StaffPlayerHeightUnit);
        SerializableDataHelper.MergeField(ref this.StaffPlayerWeightAmount, other.StaffPlayerWeightAmount);
        SerializableDataHelper.MergeField(ref this.StaffPlayerWeightUnit, other.StaffPlayerWeightUnit);
        SerializableDataHelper.MergeField(ref this.StaffPlayerGoalkeeper, other.StaffPlayerGoalkeeper);
        SerializableDataHelper.MergeField(ref this.StaffPlayerSweeper, other.StaffPlayerSweeper);
        SerializableDataHelper.MergeField(ref this.StaffPlayerDefenderCentral, other.StaffPlayerDefenderCentral);
        SerializableDataHelper.MergeField(ref this.StaffPlayerDefenderLeftSide, other.StaffPlayerDefenderLeftSide);
        SerializableDataHelper.MergeField(ref this.StaffPlayerDefenderRightSide, other.StaffPlayerDefenderRightSide);
        SerializableDataHelper.MergeField(ref this.StaffPlayerWingBackLeftSide, other.StaffPlayerWingBackLeftSide);
        SerializableDataHelper.MergeField(ref this.StaffPlayerWingBackRightSide, other.StaffPlayerWingBackRightSide);
        SerializableDataHelper.MergeField(ref this.StaffPlayerDefensiveMidfielderCentral, other.StaffPlayerDefensiveMidfielderCentral);
        SerializableDataHelper.MergeField(ref this.StaffPlayerMidfielderCentral, other.StaffPlayerMidfielderCentral);
        SerializableDataHelper.MergeField(ref this.StaffPlayerMidfielderLeftSide, other.StaffPlayerMidfielderLeftSide);
        SerializableDataHelper.MergeField(ref this.StaffPlayerMidfielderRightSide, other.StaffPlayerMidfielderRightSide);
        SerializableDataHelper.MergeField(ref this.StaffPlayerAttackingMidfielderCentral, other.StaffPlayerAttackingMidfielderCentral);
        SerializableDataHelper.MergeField(ref this.StaffPlayerAttackingMidfielderLeftSide, other.StaffPlayerAttackingMidfielderLeftSide);
        SerializableDataHelper.MergeField(ref this.StaffPlayerAttackingMidfielderRightSide, other.StaffPlayerAttackingMidfielderRightSide);
        SerializableDataHelper.MergeField(ref this.StaffPlayerAttackerCentral, other.StaffPlayerAttackerCentral);
        SerializableDataHelper.MergeField(ref this.BestPosition, other.BestPosition);
        SerializableDataHelper.MergeField(ref this.StaffPlayerLeftFoot, other.StaffPlayerLeftFoot);
        SerializableDataHelper.MergeField(ref this.StaffPlayerRightFoot, other.StaffPlayerRightFoot);
        SerializableDataHelper.MergeField(ref this.StaffEstimatedWage, other.StaffEstimatedWage);
        SerializableDataHelper.MergeField(ref this.StaffEstimatedWageCurrency, other.StaffEstimatedWageCurrency);
        SerializableDataHelper.MergeField(ref this.StaffDateJoinedClub, other.StaffDateJoinedClub);
        SerializableDataHelper.MergeField(ref this.StaffDateSignedLastContract, other.StaffDateSignedLastContract);
        SerializableDataHelper.MergeField(ref this.StaffContractExpiresClub, other.StaffContractExpiresClub);
        SerializableDataHelper.MergeField(ref this.MarketValue, other.MarketValue);
        SerializableDataHelper.MergeField(ref this.StaffClubOnLoanTo, other.StaffClubOnLoanTo);
        SerializableDataHelper.MergeField(ref this.StaffClubOnLoanToName, other.StaffClubOnLoanToName);
        SerializableDataHelper.MergeField(ref this.StaffDateOnLoanToFrom, other.StaffDateOnLoanToFrom);
        SerializableDataHelper.MergeField(ref this.StaffDateOnLoanToUntil, other.StaffDateOnLoanToUntil);
        SerializableDataHelper.MergeField(ref this.StaffFutureClubName, other.StaffFutureClubName);
        SerializableDataHelper.MergeField(ref this.StaffDateFutureTransfer, other.StaffDateFutureTransfer);
        SerializableDataHelper.MergeField(ref this.TitleForeground, other.TitleForeground);
        SerializableDataHelper.MergeField(ref this.TitleBackground, other.TitleBackground);
        SerializableDataHelper.MergeField(ref this.BestRole, other.BestRole);
        SerializableDataHelper.MergeField(ref this.PlayerTagID, other.PlayerTagID);
        SerializableDataHelper.MergeField(ref this.PlayerTag, other.PlayerTag);
        SerializableDataHelper.MergeField(ref this.StaffPlayerAcceleration, other.StaffPlayerAcceleration);
        SerializableDataHelper.MergeField(ref this.StaffPlayerAggression, other.StaffPlayerAggression);
        SerializableDataHelper.MergeField(ref this.StaffPlayerAgility, other.StaffPlayerAgility);
        SerializableDataHelper.MergeField(ref this.StaffPlayerAnticipation, other.StaffPlayerAnticipation);
        SerializableDataHelper.MergeField(ref this.StaffPlayerBalance, other.StaffPlayerBalance);
        SerializableDataHelper.MergeField(ref this.StaffPlayerBravery, other.StaffPlayerBravery);
        SerializableDataHelper.MergeField(ref this.StaffPlayerComposure, other.StaffPlayerComposure);
        SerializableDataHelper.MergeField(ref this.StaffPlayerConcentration, other.StaffPlayerConcentration);
        SerializableDataHelper.MergeField(ref this.StaffPlayerCorners, other.StaffPlayerCorners);
        SerializableDataHelper.MergeField(ref this.StaffPlayerCrossing, other.StaffPlayerCrossing);
        SerializableDataHelper.MergeField(ref this.StaffPlayerDecisions, other.StaffPlayerDecisions);
        SerializableDataHelper.MergeField(ref this.StaffDetermination, other.StaffDetermination);
        SerializableDataHelper.MergeField(ref this.StaffPlayerDribbling, other.StaffPlayerDribbling);
        SerializableDataHelper.MergeField(ref this.StaffPlayerFinishing, other.StaffPlayerFinishing);
        SerializableDataHelper.MergeField(ref this.StaffPlayerFirstTouch, other.StaffPlayerFirstTouch);
        SerializableDataHelper.MergeField(ref this.StaffPlayerFlair, other.StaffPlayerFlair);
        SerializableDataHelper.MergeField(ref this.StaffPlayerFreeKicks, other.StaffPlayerFreeKicks);
        SerializableDataHelper.MergeField(ref this.StaffPlayerHeading, other.StaffPlayerHeading);
        SerializableDataHelper.MergeField(ref this.StaffPlayerJumping, other.StaffPlayerJumping);
        SerializableDataHelper.MergeField(ref this.StaffPlayerLeadership, other.StaffPlayerLeadership);
        SerializableDataHelper.MergeField(ref this.StaffPlayerLongShots, other.StaffPlayerLongShots);
        SerializableDataHelper.MergeField(ref this.StaffPlayerLongThrows, other.StaffPlayerLongThrows);
        SerializableDataHelper.MergeField(ref this.StaffPlayerMarking, other.StaffPlayerMarking);
        SerializableDataHelper.MergeField(ref this.StaffPlayerNaturalFitness, other.StaffPlayerNaturalFitness);
        SerializableDataHelper.MergeField(ref this.StaffPlayerMovement, other.StaffPlayerMovement);
        SerializableDataHelper.MergeField(ref this.StaffPlayerPace, other.StaffPlayerPace);
        SerializableDataHelper.MergeField(ref this.StaffPlayerPassing, other.StaffPlayerPassing);
        SerializableDataHelper.MergeField(ref this.StaffPlayerPenalties, other.StaffPlayerPenalties);
        SerializableDataHelper.MergeField(ref this.StaffPlayerPositioning, other.StaffPlayerPositioning);
        SerializableDataHelper.MergeField(ref this.StaffPlayerStamina, other.StaffPlayerStamina);
        SerializableDataHelper.MergeField(ref this.StaffPlayerStrength, other.StaffPlayerStrength);
        SerializableDataHelper.MergeField(ref this.StaffPlayerTackling, other.StaffPlayerTackling);
        SerializableDataHelper.MergeField(ref this.StaffPlayerTeamwork, other.StaffPlayerTeamwork);
        SerializableDataHelper.MergeField(ref this.StaffPlayerTechnique, other.StaffPlayerTechnique);
        SerializableDataHelper.MergeField(ref this.StaffPlayerVision, other.StaffPlayerVision);
        SerializableDataHelper.MergeField(ref this.StaffPlayerWorkRate, other.StaffPlayerWorkRate);
        SerializableDataHelper.MergeField(ref this.StaffPlayerGKAerialAbility, other.StaffPlayerGKAerialAbility);
        SerializableDataHelper.MergeField(ref this.StaffPlayerGKCommandOfArea, other.StaffPlayerGKCommandOfArea);
        SerializableDataHelper.MergeField(ref this.StaffPlayerGKCommunication, other.StaffPlayerGKCommunication);
        SerializableDataHelper.MergeField(ref this.StaffPlayerGKEccentricity, other.StaffPlayerGKEccentricity);
        SerializableDataHelper.MergeField(ref this.StaffPlayerHandling, other.StaffPlayerHandling);
        SerializableDataHelper.MergeField(ref this.StaffPlayerGKKicking, other.StaffPlayerGKKicking);
        SerializableDataHelper.MergeField(ref this.StaffPlayerOneOnOnes, other.StaffPlayerOneOnOnes);
        SerializableDataHelper.MergeField(ref this.StaffPlayerGKPenaltySaving, other.StaffPlayerGKPenaltySaving);
        SerializableDataHelper.MergeField(ref this.StaffPlayerReflexes, other.StaffPlayerReflexes);
        SerializableDataHelper.MergeField(ref this.StaffPlayerGKRushingOut, other.StaffPlayerGKRushingOut);
        SerializableDataHelper.MergeField(ref this.StaffPlayerGKTendencyToPunchBall, other.StaffPlayerGKTendencyToPunchBall);
        SerializableDataHelper.MergeField(ref this.StaffPlayerGKThrowing, other.StaffPlayerGKThrowing);
        SerializableDataHelper.MergeField(ref this.PPMs, other.PPMs);
        SerializableDataHelper.MergeField(ref this.StaffCityOfBirthNation, other.StaffCityOfBirthNation);
        SerializableDataHelper.MergeField(ref this.StaffCityOfBirth, other.StaffCityOfBirth);
        SerializableDataHelper.MergeField(ref this.StaffSecondNation, other.StaffSecondNation);
        SerializableDataHelper.MergeField(ref this.SecondNationName, other.SecondNationName);
        SerializableDataHelper.MergeField(ref this.StaffThirdNation, other.StaffThirdNation);
        SerializableDataHelper.MergeField(ref this.ThirdNationName, other.ThirdNationName);
        SerializableDataHelper.MergeField(ref this.language_list, other.language_list);
        SerializableDataHelper.MergeField(ref this.StaffNationDeclared, other.StaffNationDeclared);
        SerializableDataHelper.MergeField(ref this.StaffSecondNationDeclared, other.StaffSecondNationDeclared);
        SerializableDataHelper.MergeField(ref this.StaffThirdNationDeclared, other.StaffThirdNationDeclared);
        SerializableDataHelper.MergeField(ref this.NationNameThreeLetter, other.NationNameThreeLetter);
        SerializableDataHelper.MergeField(ref this.SecondNationNameThreeLetter, other.SecondNationNameThreeLetter);
        SerializableDataHelper.MergeField(ref this.ThirdNationNameThreeLetter, other.ThirdNationNameThreeLetter);
        SerializableDataHelper.MergeField(ref this.StaffInternationalApps, other.StaffInternationalApps);
        SerializableDataHelper.MergeField(ref this.StaffInternationalGoals, other.StaffInternationalGoals);
        SerializableDataHelper.MergeField(ref this.StaffU21Apps, other.StaffU21Apps);
        SerializableDataHelper.MergeField(ref this.StaffU21Goals, other.StaffU21Goals);
        SerializableDataHelper.MergeField(ref this.StaffSeniorDebutDate, other.StaffSeniorDebutDate);
        SerializableDataHelper.MergeField(ref this.StaffSeniorDebutClubFor, other.StaffSeniorDebutClubFor);
        SerializableDataHelper.MergeField(ref this.SrDebutClub, other.SrDebutClub);
        SerializableDataHelper.MergeField(ref this.StaffSeniorDebutClubAgainst, other.StaffSeniorDebutClubAgainst);
        SerializableDataHelper.MergeField(ref this.SrDebutClubAgainst, other.SrDebutClubAgainst);
        SerializableDataHelper.MergeField(ref this.StaffSeniorDebutDivision, other.StaffSeniorDebutDivision);
        SerializableDataHelper.MergeField(ref this.StaffSeniorFirstGoalDate, other.StaffSeniorFirstGoalDate);
        SerializableDataHelper.MergeField(ref this.StaffSeniorFirstGoalClubFor, other.StaffSeniorFirstGoalClubFor);
        SerializableDataHelper.MergeField(ref this.Sr1stGoalClub, other.Sr1stGoalClub);
        SerializableDataHelper.MergeField(ref this.StaffSeniorFirstGoalClubAgainst, other.StaffSeniorFirstGoalClubAgainst);
        SerializableDataHelper.MergeField(ref this.Sr1stGoalAgainst, other.Sr1stGoalAgainst);
        SerializableDataHelper.MergeField(ref this.StaffSeniorFirstGoalDivision, other.StaffSeniorFirstGoalDivision);
        SerializableDataHelper.MergeField(ref this.IntFull1stDate, other.IntFull1stDate);
        SerializableDataHelper.MergeField(ref this.Int1stNationAgainstid, other.Int1stNationAgainstid);
        SerializableDataHelper.MergeField(ref this.Int1stNationAgainst, other.Int1stNationAgainst);
        SerializableDataHelper.MergeField(ref this.StaffInternationalFirstGoalDate, other.StaffInternationalFirstGoalDate);
        SerializableDataHelper.MergeField(ref this.StaffInternationalFirstGoalAgainstNation, other.StaffInternationalFirstGoalAgainstNation);
        SerializableDataHelper.MergeField(ref this.Int1GoalAgainstNation, other.Int1GoalAgainstNation);
        // Takes the other list only when this one is null, or when it is empty and the other has
        // entries; a non-empty list here is kept. If both lists are null, History stays null.
        if (this.History == null)
        {
            this.History = other.History;
        }
        else if (this.History.Count == 0 && other.History != null && other.History.Count > 0)
        {
            this.History = other.History;
        }
        SerializableDataHelper.MergeField(ref this.dynamic_list_name, other.dynamic_list_name);
        SerializableDataHelper.MergeField(ref this.RumourCount, other.RumourCount);
        SerializableDataHelper.MergeField(ref this.fclubid, other.fclubid);
        SerializableDataHelper.MergeField(ref this.fClubName, other.fClubName);
        SerializableDataHelper.MergeField(ref this.is_loan, other.is_loan);
        SerializableDataHelper.MergeField(ref this.fTitleForeground, other.fTitleForeground);
        SerializableDataHelper.MergeField(ref this.fTitleBackground, other.fTitleBackground);
        SerializableDataHelper.MergeField(ref this.rclubid, other.rclubid);
        SerializableDataHelper.MergeField(ref this.rClubName, other.rClubName);
        SerializableDataHelper.MergeField(ref this.rClubNation, other.rClubNation);
        SerializableDataHelper.MergeField(ref this.rTitleForeground, other.rTitleForeground);
        SerializableDataHelper.MergeField(ref this.rTitleBackground, other.rTitleBackground);
        // Runs only on an empty map, which avoids the duplicate-key exception from Dictionary.Add
        // when Merge is called repeatedly. A record whose attributes are all zero simply scans
        // them again each time.
        if (this.attributesMap.Count == 0)
        {
            this.StoreAttributes();
        }        
    }

    /// <summary>
    /// A positive BestPosition decides on its own, with mask 1 meaning GK. For example,
    /// BestPosition 16 (DC) returns false even if StaffPlayerGoalkeeper is high. Without a mask,
    /// the goalkeeper rating must reach the natural threshold.
    /// </summary>
    public bool IsGoalkeeper()
    {
        if (this.BestPosition > 0)
        {
            return this.BestPosition == 1;
        }
        return this.StaffPlayerGoalkeeper >= GameConstants.PLAYER_NATURAL_POSITION;
    }

    /// <summary>
    /// Both parts are required, so a loan id without a club name counts as not on loan, and
    /// GetClubName then shows ClubName.
    /// </summary>
    public bool IsOnLoan()
    {
        return this.StaffClubOnLoanTo > 0 && !string.IsNullOrEmpty(this.StaffClubOnLoanToName);
    }

    /// <summary>
    /// The common name wins when present. Otherwise the two names are joined with a space; string
    /// concatenation treats null as empty, so a missing first name gives a leading space and two
    /// missing names give a single space.
    /// </summary>
    public string GetFullName()
    {
        if (!string.IsNullOrEmpty(this.StaffCommonName))
        {
            return this.StaffCommonName;
        }
        return this.StaffFirstName + " " + this.StaffSecondName;
    }

    /// <summary>
    /// Falls back to StaffSecondName alone, which may itself be null or empty.
    /// </summary>
    public string GetShortName()
    {
        if (!string.IsNullOrEmpty(this.StaffCommonName))
        {
            return this.StaffCommonName;
        }
        return this.StaffSecondName;
    }

    /// <summary>
    /// Unattached is tested before loan, so an unattached player shows Unattached even if loan
    /// fields are filled. Otherwise a loan shows the loan club in place of ClubName.
    /// </summary>
    public string GetClubName()
    {
        if (this.IsUnattachedPlayer())
        {
            return Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("Unattached");
        }
        if (this.IsOnLoan())
        {
            return this.StaffClubOnLoanToName;
        }
        return this.ClubName;
    }

    /// <summary>
    /// Returns an empty string unless fclubid is positive and fClubName is non-empty. Only then is
    /// the unattached id swapped for the localised Unattached text.
    /// </summary>
    public string GetClubFromName()
    {
        string result = string.Empty;
        if (fclubid > 0 && !string.IsNullOrEmpty (this.fClubName))
        {
            if (this.fclubid == GameConstants.UNATTACHED_PLAYERS_CLUB_ID)
            {
                result = Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("Unattached");
            }
            else
            {
                result = fClubName;
            }
        }
        return result;        
    }

    /// <summary>
    /// Applies the same rule as GetClubFromName to rclubid and rClubName, returning an empty string
    /// when either is unset.
    /// </summary>
    public string GetClubRumouredName()
    {
        string result = string.Empty;
        if (rclubid > 0 && !string.IsNullOrEmpty(this.rClubName))
        {
            if (this.rclubid == GameConstants.UNATTACHED_PLAYERS_CLUB_ID)
            {
                result = Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("Unattached");
            }
            else
            {
                result = rClubName;
            }
        }
        return result;
    }

    public bool IsUnattachedPlayer()
    {
        return this.StaffClubContracted == GameConstants.UNATTACHED_PLAYERS_CLUB_ID;
    }

    /// <summary>
    /// Gives whole years elapsed since the date of birth, measured against the local clock, or -1
    /// as the missing-date marker.
    /// </summary>
    public int GetAge()
    {
        if (string.IsNullOrEmpty(this.StaffDateOfBirth))
        {
            return -1;
        }
        // Parsing uses the current culture, so the same text can read differently under other
        // regional settings, and unparseable text throws FormatException.
        DateTime dateOfBirth = DateTime.Parse(this.StaffDateOfBirth);
        TimeSpan t = DateTime.Now - dateOfBirth;
        // Divides elapsed days by about 365.2425, the mean Gregorian year, and floors the result.
        // Example: 10,000 days gives 27.38, so the age is 27. A date of birth less than a year in
        // the future also floors to -1 and is treated as missing.
        int age = (int)Math.Floor(t.TotalDays / 365.24249267578125);
        return age;
    }

    /// <summary>
    /// Returns an empty string when GetAge reports -1; otherwise the number, a space, then the
    /// localised Date_Years word.
    /// </summary>
    public string GetAgeString()
    {
        int age = this.GetAge();
        if (age == -1)
        {
            return string.Empty;
        }
        return string.Format("{0} {1}", age, Singleton<LocalisationManager>.Instance.GetString("Date_Years"));
    }

    public int GetCurrentAbility()
    {
        return PlayerUtilities.GetAbilityZeroToOneHundred(this.StaffPlayerCurrentAbility);
    }

    public string GetCurrentAbilityString()
    {
        return string.Format("{0}", this.GetCurrentAbility());
    }

    public int GetPotentialAbility()
    {
        int potentialAbility = this.StaffPlayerPotentialAbility;
        // A negative raw potential is replaced before conversion; zero and positive values go
        // straight to GetAbilityZeroToOneHundred.
        if (this.StaffPlayerPotentialAbility < 0)
        {
            potentialAbility = PlayerUtilities.GetNegativePotentialAbilityAverage(potentialAbility);
        }
        return PlayerUtilities.GetAbilityZeroToOneHundred(potentialAbility);
    }

    public string GetPotentialAbilityString()
    {
        return string.Format("{0}", GetPotentialAbility());
    }

    /// <summary>
    /// Chooses a label from age and the converted current and potential ability. Under 23, the
    /// checks run in the order wonderkid, elite hot prospect, hot prospect, prospect, young, and
    /// the first match wins. Older players get VETERAN or ESTABLISHED, and those two labels are
    /// then raised to their world-class or elite forms by current ability.
    /// </summary>
    public PROGRESSION_LEVEL GetProgressionLevel()
    {
        PROGRESSION_LEVEL result = PROGRESSION_LEVEL.ESTABLISHED;
        int age = this.GetAge();
        // A missing date of birth skips every ability check and returns ESTABLISHED, even for a
        // player whose ability would reach world class.
        if (age == -1)
        {
            Debug.LogWarning("Not age found. Setting progression level as Established");
            return result;
        }
        int currentAbility = this.GetCurrentAbility();
        int potentialAbility = this.GetPotentialAbility();
        // Room for growth, used only by the hot-prospect test. Example: potential 80 and current
        // 55 give 25.
        int diff = potentialAbility - currentAbility;        
        if (age < 23)
        {
            if (currentAbility >= GameConstants.PLAYER_WONDERKID_MINMUM_CA && potentialAbility >= GameConstants.PLAYER_WONDERKID_MINMUM_PA)
            {
                result = PROGRESSION_LEVEL.WONDERKID;
            }
            else if (currentAbility >= 60 && potentialAbility >= GameConstants.PLAYER_ELITE_HOT_PROSPECT_MINMUM_PA)
            {
                result = PROGRESSION_LEVEL.ELITE_HOT_PROSPECT;
            }
            else if (diff >= GameConstants.PLAYER_HOT_PROSPECT_PA_CA_DIFFERENCE_THRESHOLD && potentialAbility >= GameConstants.PLAYER_HOT_PROSPECT_MINMUM_PA)
            {
                result = PROGRESSION_LEVEL.HOT_PROSPECT;
            }
            else if (potentialAbility >= GameConstants.PLAYER_PROSPECT_MINMUM_PA)
            {
                result = PROGRESSION_LEVEL.PROSPECT;
            }
            else
            {
                result = PROGRESSION_LEVEL.YOUNG;
            }
        }
        else if (age > 31 && !this.IsGoalkeeper())
        {
            result = PROGRESSION_LEVEL.VETERAN;
        }
        else if (age > 34 && this.IsGoalkeeper())
        {
            result = PROGRESSION_LEVEL.VETERAN;
        }
        else
        {
            result = PROGRESSION_LEVEL.ESTABLISHED;
        }
        // Under-23 labels never reach this block, so a young player with world-class ability keeps
        // a label from the prospect ladder. World class is checked before elite, so the higher
        // threshold wins when both are met.
        if (result == PROGRESSION_LEVEL.ESTABLISHED || result == PROGRESSION_LEVEL.VETERAN)
        {
            if(currentAbility >= GameConstants.PLAYER_WORLD_CLASS_MINIMUM_CA)
            {
                if (result == PROGRESSION_LEVEL.VETERAN)
                {
                    result = PROGRESSION_LEVEL.VETERAN_WORLD_CLASS;
                }
                else
                {
                    result = PROGRESSION_LEVEL.WORLD_CLASS;
                }
            }
            else if (currentAbility >= GameConstants.PLAYER_ELITE_MINIMUM_CA)
            {
                if (result == PROGRESSION_LEVEL.VETERAN)
                {
                    result = PROGRESSION_LEVEL.VETERAN_ELITE;
                }
                else
                {
                    result = PROGRESSION_LEVEL.ELITE;
                }
            }
        }        
        return result;
    }

    /// <summary>
    /// True only once Init has found at least one natural position. A player whose ratings all fall
    /// below natural gives false even when the lower bands are filled.
    /// </summary>
    public bool HasPlayerPositionData()
    {
        return this.positionIndices.Count > 0;
    }

    /// <summary>
    /// Puts the best position first, then every natural position from Init in index order, skipping
    /// the one whose short name matches the best. When BestPosition is set, the best may lie
    /// outside the natural band, and then every natural position follows it.
    /// </summary>
    public List<PlayerPosition> GetPlayerPositions()
    {
        List<PlayerPosition> result = new List<PlayerPosition>();
        PlayerPosition bestPlayerPosition = this.GetBestPosition();
        // When BestPosition is zero or less and Init found no natural position, GetBestPosition
        // returns null. The list then holds one null entry, and the loop adds nothing.
        result.Add(bestPlayerPosition);
        for (int i = 0; i < this.positionIndices.Count; i++)
        {
            int index = this.positionIndices[i];
            string name = GetPositionName(index);
            // Compared by short name because the best may come from the bitmask encoding while
            // this loop uses indices; for example, mask 16 and index 2 both name DC.
            if(name == bestPlayerPosition.Name)
            {
                continue;
            }
            Color colour = this.GetPositionColour(index);
            string localisedPositionString = this.GetPositionLocalisedString(index);
            PlayerPosition playerPosition = new PlayerPosition(name, colour, localisedPositionString);
            result.Add(playerPosition);
        }
        return result;
    }

    /// <summary>
    /// Decodes the 0 to 14 index set by EvaluatePositions; any other index gives an empty string.
    /// </summary>
    private string GetPositionName(int positionIndex)
    {
        switch (positionIndex)
        {
            case 0:
                return "GK";
            case 1:
                return "SW";
            case 2:
                return "DC";
            case 3:
                return "DL";
            case 4:
                return "DR";
            case 5:
                return "WBL";
            case 6:
                return "WBR";
            case 7:
                return "DMC";
            case 8:
                return "MC";
            case 9:
                return "ML";
            case 10:
                return "MR";
            case 11:
                return "AMC";
            case 12:
                return "AML";
            case 13:
                return "AMR";
            case 14:
                return "ST";
        }
        return string.Empty;
    }

    /// <summary>
    /// Builds each label from localised fragments, pairing a line fragment with a side fragment;
    /// for example, index 3 joins the D and L strings. GK, SW and ST use a single fragment, and
    /// unknown indices give an empty string.
    /// </summary>
    private string GetPositionLocalisedString(int positionIndex)
    {
        switch (positionIndex)
        {
            case 0:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("GK");
            case 1:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("SW");
            case 2:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("D") + Singleton<LocalisationManager>.Instance.GetPositionsString("C");
            case 3:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("D") + Singleton<LocalisationManager>.Instance.GetPositionsString("L");
            case 4:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("D") + Singleton<LocalisationManager>.Instance.GetPositionsString("R");
            case 5:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("WB") + Singleton<LocalisationManager>.Instance.GetPositionsString("L");
            case 6:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("WB") + Singleton<LocalisationManager>.Instance.GetPositionsString("R");
            case 7:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("DM") + Singleton<LocalisationManager>.Instance.GetPositionsString("C");
            case 8:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("M") + Singleton<LocalisationManager>.Instance.GetPositionsString("C");
            case 9:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("M") + Singleton<LocalisationManager>.Instance.GetPositionsString("L");
            case 10:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("M") + Singleton<LocalisationManager>.Instance.GetPositionsString("R");
            case 11:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("AM") + Singleton<LocalisationManager>.Instance.GetPositionsString("C");
            case 12:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("AM") + Singleton<LocalisationManager>.Instance.GetPositionsString("L");
            case 13:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("AM") + Singleton<LocalisationManager>.Instance.GetPositionsString("R");
            case 14:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("ST");

        }
        return string.Empty;
    }

    /// <summary>
    /// Groups indices by line: 0 is goalkeeper; 1 to 6 are defenders, including sweeper and
    /// wing-backs; 7 to 13 are midfielders, including defensive and attacking ones; 14 is the
    /// forward. Anything else is white.
    /// </summary>
    private Color GetPositionColour(int positionIndex)
    {
        switch (positionIndex)
        {
            case 0:
                return GameConstants.PLAYER_POSITION_GOALKEEPER_COLOUR;
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
                return GameConstants.PLAYER_POSITION_DEFENDER_COLOUR;
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
                return GameConstants.PLAYER_POSITION_MIDFIELDER_COLOUR;
            case 14:
                return GameConstants.PLAYER_POSITION_FORWARD_COLOUR;
        }
        return Color.white;
    }

    /// <summary>
    /// Lists one lower band as positions in index order, using the same name, colour and label
    /// lookups as GetPlayerPositions. positionType must equal one of the four band constants. Any
    /// other value, the natural one included, leaves selectedIndices null, and reading Count then
    /// throws NullReferenceException.
    /// </summary>
    public List<PlayerPosition> GetPlayerOtherPositions(int positionType)
    {       
        List<PlayerPosition> result = new List<PlayerPosition>();
        List<int> selectedIndices = null;
        switch (positionType)
        {
            // As case labels, these GameConstants members must be compile-time constants with
            // distinct values.
            case GameConstants.PLAYER_ACCOMPLISHED_POSITION:
                selectedIndices = this.accomplishedPositionIndices;
                break;
            case GameConstants.PLAYER_COMPETENT_POSITION:
                selectedIndices = this.competentPositionIndices;
                break;
            case GameConstants.PLAYER_UNCONVINCING_POSITION:
                selectedIndices = this.unconvincingPositionIndices;
                break;
            case GameConstants.PLAYER_AWKWARD_POSITION:
                selectedIndices = this.awkwardPositionIndices;
                break;
            default:
                break;
        }
        for (int i = 0; i < selectedIndices.Count; i++)
        {
            int index = selectedIndices[i];
            string name = GetPositionName(index);
            Color colour = GetPositionColour(index);
            string localisedPositionString = this.GetPositionLocalisedString(index);
            PlayerPosition playerPosition = new PlayerPosition(name, colour, localisedPositionString);
            result.Add(playerPosition);
        }
        return result;
    }

    /// <summary>
    /// A positive mask is decoded directly, giving an empty string for a mask that is not a single
    /// known bit. Otherwise Init's result is used, which yields "-" when there is no natural
    /// position. Both branches overwrite the initial "-".
    /// </summary>
    public string GetBestPositionLocalisedString()
    {
        string result = "-";
        if (this.BestPosition > 0)
        {
            result = this.GetBestPositionLocalisedString(BestPosition);
        }
        else
        {
            result = this.GetBestPlayerPositionLocalisedString();
        }        
        return result;
    }

    /// <summary>
    /// Builds a position from the mask when BestPosition is positive, or else returns the best
    /// natural position from Init, or null when neither exists. A mask outside the known bits gives
    /// a position with an empty name, an empty label and the colour white.
    /// </summary>
    public PlayerPosition GetBestPosition()
    {
        PlayerPosition playerPosition = null;                
        if (this.BestPosition > 0)
        {            
            string name = GetBestPositionName(BestPosition);
            Color colour = GetBestPositionColour(BestPosition);
            string localisedPositionString = this.GetBestPositionLocalisedString(BestPosition);
            playerPosition = new PlayerPosition(name, colour, localisedPositionString);
        }
        else
        {
            playerPosition = GetBestPlayerPosition();
        }        
        return playerPosition;
    }

    /// <summary>
    /// Decodes the bitmask form, where each position is one bit. Within each line, right has the
    /// lowest bit, then left, then centre (DR 4, DL 8, DC 16). A value with several bits set
    /// matches no case and gives an empty string.
    /// </summary>
    private string GetBestPositionName(int bestPositionMask)
    {
        switch (bestPositionMask)
        {
            case 1:
                return "GK";
            case 2:
                return "SW";
            case 16:
                return "DC";
            case 8:
                return "DL";
            case 4:
                return "DR";
            case 64:
                return "WBL";
            case 32:
                return "WBR";
            case 128:
                return "DMC";
            case 1024:
                return "MC";
            case 512:
                return "ML";
            case 256:
                return "MR";
            case 8192:
                return "AMC";
            case 4096:
                return "AML";
            case 2048:
                return "AMR";
            case 16384:
                return "ST";
        }
        return string.Empty;
    }

    /// <summary>
    /// Uses the same mask decoding as GetBestPositionName and produces the same fragment labels as
    /// GetPositionLocalisedString.
    /// </summary>
    private string GetBestPositionLocalisedString(int bestPositionMask)
    {
        switch (bestPositionMask)
        {
            case 1:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("GK");
            case 2:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("SW");
            case 16:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("D") + Singleton<LocalisationManager>.Instance.GetPositionsString("C");
            case 8:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("D") + Singleton<LocalisationManager>.Instance.GetPositionsString("L");
            case 4:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("D") + Singleton<LocalisationManager>.Instance.GetPositionsString("R");
            case 64:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("WB") + Singleton<LocalisationManager>.Instance.GetPositionsString("L");
            case 32:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("WB") + Singleton<LocalisationManager>.Instance.GetPositionsString("R");
            case 128:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("DM") + Singleton<LocalisationManager>.Instance.GetPositionsString("C");
            case 1024:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("M") + Singleton<LocalisationManager>.Instance.GetPositionsString("C");
            case 512:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("M") + Singleton<LocalisationManager>.Instance.GetPositionsString("L");
            case 256:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("M") + Singleton<LocalisationManager>.Instance.GetPositionsString("R");
            case 8192:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("AM") + Singleton<LocalisationManager>.Instance.GetPositionsString("C");
            case 4096:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("AM") + Singleton<LocalisationManager>.Instance.GetPositionsString("L");
            case 2048:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("AM") + Singleton<LocalisationManager>.Instance.GetPositionsString("R");
            case 16384:
                return Singleton<LocalisationManager>.Instance.GetPositionsString("ST");
        }
        return string.Empty;
    }

    /// <summary>
    /// Bit 1 maps to the goalkeeper, bits 2 to 64 to defenders, 128 to 8192 to midfielders and
    /// 16384 to the forward. Any other value is white.
    /// </summary>
    private Color GetBestPositionColour(int bestPositionMask)
    {
        switch (bestPositionMask)
        {
            case 1:
                return GameConstants.PLAYER_POSITION_GOALKEEPER_COLOUR;
            case 2:
            case 4:
            case 8:
            case 16:
            case 32:
            case 64:
                return GameConstants.PLAYER_POSITION_DEFENDER_COLOUR;
            case 128:
            case 256:
            case 512:
            case 1024:
            case 2048:
            case 4096:
            case 8192:
                return GameConstants.PLAYER_POSITION_MIDFIELDER_COLOUR;
            case 16384:
                return GameConstants.PLAYER_POSITION_FORWARD_COLOUR;
        }
        return Color.white;
    }

    /// <summary>
    /// Uses only Init's result and ignores BestPosition. It returns "-" when no natural position
    /// was found or Init has not run.
    /// </summary>
    public string GetBestPlayerPositionLocalisedString()
    {
        string result = "-";
        if (this.positionIndices.Count > 0)
        {
            int index = this.positionIndices[this.bestPositionIndex];
            result = GetPositionLocalisedString(index);
        }
        return result;
    }

    /// <summary>
    /// Also ignores BestPosition. The slot held in bestPositionIndex is turned back into a position
    /// index before decoding, and the method returns null when no natural position exists.
    /// </summary>
    public PlayerPosition GetBestPlayerPosition()
    {
        PlayerPosition playerPosition = null;
        if (this.positionIndices.Count > 0)
        {
            int index = this.positionIndices[this.bestPositionIndex];
            string name = GetPositionName(index);
            Color colour = this.GetPositionColour(index);
            string localisedPositionString = this.GetPositionLocalisedString(index);
            playerPosition = new PlayerPosition(name, colour, localisedPositionString);
        }
        return playerPosition;
    }

    /// <summary>
    /// A tie counts as right. The return value is a fixed English word, not a localised string.
    /// </summary>
    public string GetPlayerBestFoot()
    {
        if (this.StaffPlayerRightFoot >= this.StaffPlayerLeftFoot)
        {
            return "Right";
        }
        return "Left";
    }

    /// <summary>
    /// Grades the lower of the two foot ratings against the TOP and GOOD constants first, then
    /// splits the rest at 8. Example: left 15 and right 7 give a weak foot of 7, which is Very Poor
    /// unless 7 reaches the GOOD constant. A weak foot of 10 that is below GOOD gives Poor.
    /// </summary>
    public string GetPlayerWeakFootDescription()
    {
        int weakFoot = this.StaffPlayerLeftFoot;
        if (this.StaffPlayerLeftFoot > this.StaffPlayerRightFoot)
        {
            weakFoot = this.StaffPlayerRightFoot;
        }
        if(weakFoot >= GameConstants.PLAYER_FOOTEDNESS_TOP)
        {
            return "Very Good";
        }
        if(weakFoot >= GameConstants.PLAYER_FOOTEDNESS_GOOD)
        {
            return "Good";
        }
        // This cut-off of 8 is a literal, unlike the GameConstants thresholds above it.
        if (weakFoot <= 8)
        {
            return "Very Poor";
        }
        return "Poor";
    }

    /// <summary>
    /// Returns Either when both feet reach the TOP constant. Otherwise it names the stronger side,
    /// right on a tie, using the Only form when the weak foot is 12 or lower. Example: right 18 and
    /// left 10 give a weak foot of 10, so the result is RightOnly unless both ratings reach TOP.
    /// </summary>
    public string GetPlayerFootText()
    {
        int strongFoot = this.StaffPlayerRightFoot;
        int weakFoot = this.StaffPlayerLeftFoot;
        if(this.StaffPlayerLeftFoot > this.StaffPlayerRightFoot)
        {
            strongFoot = this.StaffPlayerLeftFoot;
            weakFoot = this.StaffPlayerRightFoot;
        }
        if(strongFoot >= GameConstants.PLAYER_FOOTEDNESS_TOP && weakFoot >= GameConstants.PLAYER_FOOTEDNESS_TOP)
        {
            return Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("Either");
        }
        // The side test reads the raw fields again rather than strongFoot. The answer is the same,
        // because strongFoot is the right foot whenever right is not below left.
        if(this.StaffPlayerRightFoot >= this.StaffPlayerLeftFoot)
        {
            if(weakFoot <= 12)
            {
                return Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("RightOnly");
            }
            return Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("Right");
        }
        if(weakFoot <= 12)
        {
            return Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("LeftOnly");
        }
        return Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("Left");
    }

    /// <summary>
    /// Unit 1 stores feet before the point and inches as the two decimal digits. Any other unit is
    /// returned unchanged, and a non-positive amount gives 0.
    /// </summary>
    public double GetHeightInMeters()
    {
        if(StaffPlayerHeightAmount > 0)
        {
            if (StaffPlayerHeightUnit == 1) // Feet and inches
            {
                // Invariant culture guarantees a "." separator for the Split below, and the 0.00
                // format always yields two decimal digits. Example: 5.11 gives 5 × 0.3048 + 11 ×
                // 0.0254 ≈ 1.80 m, while 6.1 formats as 6.10 and is read as 6 ft 10 in.
                string heightAmountString = StaffPlayerHeightAmount.ToString("0.00", CultureInfo.InvariantCulture);
                string[] splitted = heightAmountString.Split('.');
                int feetsPart = int.Parse(splitted[0]);
                int inchesPart = 0;
                if(splitted.Length > 1)
                {
                    inchesPart = int.Parse(splitted[1]);
                }
                // The f-suffixed factors are single-precision literals widened to double, so
                // results differ slightly from exact multiplication by 0.3048 and 0.0254.
                double heightInMeters = (feetsPart * 0.30480000f) + (inchesPart * 0.02540000f);
                return heightInMeters;
            }
            return StaffPlayerHeightAmount;
        }
        return 0;
    }

    public double GetWeightInKilos()
    {
        if (StaffPlayerWeightAmount > 0)
        {
            if (StaffPlayerWeightUnit == 1) // Stones
            {
                // The two-digit reading works as it does for height: 12.7 formats as 12.70 and is
                // taken as 70 pounds, not 7.
                string weightAmountString = StaffPlayerWeightAmount.ToString("0.00", CultureInfo.InvariantCulture);
                string[] splitted = weightAmountString.Split('.');
                int stonesPart = int.Parse(splitted[0]);
                int poundsPart = 0;
                if (splitted.Length > 1)
                {
                    poundsPart = int.Parse(splitted[1]);
                }
                // Stones and pounds are read the same way as the height. For example, 12.07 gives
                // 12 × 6.35029 + 7 × 0.45359 ≈ 79.38 kg.
                double weightInKilos = (stonesPart * 6.35029000f) + (poundsPart * 0.45359236f);
                return weightInKilos;
            }
            else if (StaffPlayerWeightUnit == 2) // KG
            {
                return StaffPlayerWeightAmount;
            }
            else if (StaffPlayerWeightUnit == 3) // Pounds
            {
                // Plain pounds use the pound-to-kilogram factor; for example, 176 lb gives about
                // 79.83 kg.
                double weightInKilos = StaffPlayerWeightAmount * 0.45359236001968384;
                return weightInKilos;
            }
            // Any unit other than 1, 2 or 3 returns the stored amount unconverted.
            return StaffPlayerWeightAmount;
        }
        return 0;
    }

    /// <summary>
    /// Counts extra nations by their ids. A third nation without a second one (second 0, third
    /// non-zero) counts as 0.
    /// </summary>
    public int GetNumberOfOtherNationalities()
    {
        if(StaffSecondNation != 0 && StaffThirdNation != 0)
        {
            return 2;
        }
        if(StaffSecondNation != 0)
        {
            return 1;
        }
        return 0;
}

    /// <summary>
    /// Returns the first nation whose declared flag is set, checking main, then second, then third.
    /// </summary>
    public int GetNationDeclared()
    {
        if(StaffNationDeclared)
        {
            return StaffNation;
        }
        if(StaffSecondNationDeclared)
        {
            return StaffSecondNation;
        }
        if(StaffThirdNationDeclared)
        {
            return StaffThirdNation;
        }
        // Default to main Nation if none are declared 
        return StaffNation; 
    }

    /// <summary>
    /// The name counterpart of GetNationDeclared, using the same flag priority.
    /// </summary>
    public string GetNationDeclaredName()
    {
        if (StaffNationDeclared)
        {
            return NationName;
        }
        if (StaffSecondNationDeclared)
        {
            return SecondNationName;
        }
        if (StaffThirdNationDeclared)
        {
            return ThirdNationName;
        }
        // Default to main Nation if none are declared 
        return NationName;
    }

    /// <summary>
    /// The three-letter counterpart of GetNationDeclared, using the same flag priority.
    /// </summary>
    public string GetNationDeclaredNameThreeLetter()
    {
        if (StaffNationDeclared)
        {
            return NationNameThreeLetter;
        }
        if (StaffSecondNationDeclared)
        {
            return SecondNationNameThreeLetter;
        }
        if (StaffThirdNationDeclared)
        {
            return ThirdNationNameThreeLetter;
        }
        // Default to main Nation if none are declared 
        return NationNameThreeLetter;
    }

    /// <summary>
    /// Gives the nation shown after the declared one. If main is declared, the order stays main,
    /// second, third; if second or third is declared, main moves into second place. Example: with
    /// only the third flag set, GetNationDeclared, this method and GetThirdNationDeclared return
    /// third, main, second.
    /// </summary>
    public int GetSecondNationDeclared()
    {
        if (StaffNationDeclared)
        {
            return StaffSecondNation;
        }
        if (StaffSecondNationDeclared || StaffThirdNationDeclared)
        {
            return StaffNation;
        }
        return StaffSecondNation;
    }

    /// <summary>
    /// The name counterpart of GetSecondNationDeclared, with the same three cases.
    /// </summary>
    public string GetSecondNationDeclaredName()
    {
        if (StaffNationDeclared)
        {
            return SecondNationName;
        }
        if (StaffSecondNationDeclared || StaffThirdNationDeclared)
        {
            return NationName;
        }
        return SecondNationName;
    }

    /// <summary>
    /// When the third nation is declared it has moved to first place, so the second nation drops to
    /// third. With main or second declared, third keeps its slot. Example: with second declared,
    /// the three getters give second, main, third.
    /// </summary>
    public int GetThirdNationDeclared()
    {
        if (StaffNationDeclared || StaffSecondNationDeclared)
        {
            return StaffThirdNation;
        }
        if(StaffThirdNationDeclared)
        {
            return StaffSecondNation;
        }
        return StaffThirdNation;
    }

    /// <summary>
    /// The name counterpart of GetThirdNationDeclared, with the same cases.
    /// </summary>
    public string GetThirdNationDeclaredName()
    {
        if (StaffNationDeclared || StaffSecondNationDeclared)
        {
            return ThirdNationName;
        }
        if (StaffThirdNationDeclared)
        {
            return SecondNationName;
        }
        return ThirdNationName;
    }

    /// <summary>
    /// True before StoreAttributes has run, and also when every attribute value was zero.
    /// </summary>
    public bool HasNoAttributesAtAll()
    {
        return this.attributesMap.Count == 0;
    }

    /// <summary>
    /// Averages the values PlayerUtilities returns for the group using integer division, so the
    /// result is truncated. With fromOneToHundred, each value is multiplied by 5 first; for
    /// example, 14 becomes 70.
    /// </summary>
    public int GetAttributesAverage(ATTRIBUTES_GROUP attributesGroup, bool fromOneToHundred = false)
    {
        List<byte> attributes = PlayerUtilities.GetAttributesForGroup(this, attributesGroup);
        int totalAttributesInGroup = attributes.Count;
        int totalValues = 0;
        for(int i = 0; i < attributes.Count; i++)
        {
            if (fromOneToHundred)
            {
                // Example: values 14 and 15 give (70 + 75) / 2 = 72, truncated from 72.5; without
                // scaling, 12 and 13 give 12.
                totalValues += attributes[i] * 5;
            }
            else
            {
                totalValues += attributes[i];
            }
        }
        // An empty group makes this an integer division by zero, which throws
        // DivideByZeroException.
        int average = totalValues / totalAttributesInGroup;
        return average;
    }    

    /// <summary>
    /// Appends the names of the N highest and N lowest stored attributes to the caller's lists
    /// without clearing them first. N must not exceed the map size, or ElementAt throws
    /// ArgumentOutOfRangeException. When the map has fewer than 2N entries, the two lists share
    /// names.
    /// </summary>
    public void GetHighlightAttributes(ref List<string> bestAttributes, ref List<string> worstAttributes, int totalHighlightAttributes)
    {
        if(this.attributesMap.Count == 0)
        {
            return;
        }
        // Sorted by value, highest first. OrderByDescending is stable, so equal values keep the
        // order in which the map enumerates them, and the result is then read by position through
        // ElementAt.
        Dictionary<ATTRIBUTE, byte> sortedDict = this.attributesMap.OrderByDescending(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
        // Best Attributes
        for (int i = 0; i < totalHighlightAttributes; i++)
        {
            bestAttributes.Add(PlayerUtilities.GetAttributeName(sortedDict.Keys.ElementAt(i)));
        }
        //Worst Attributes
        int lastAttributeIndex = (sortedDict.Keys.Count) - 1;
        for (int i = 0; i < totalHighlightAttributes; i++)
        {
            worstAttributes.Add(PlayerUtilities.GetAttributeName(sortedDict.Keys.ElementAt(lastAttributeIndex)));
            lastAttributeIndex--;
        }
    }

    /// <summary>
    /// Parses TitleForeground through StringUtilities.GetColorFromString, passing
    /// GENERIC_CLUB_BACKGROUND_COLOUR as the second argument; the background getter passes the same
    /// constant.
    /// </summary>
    public Color GetTitleForegroundColour()
    {
        return StringUtilities.GetColorFromString(TitleForeground, GameConstants.GENERIC_CLUB_BACKGROUND_COLOUR);        
    }

    public Color GetTitleBackgroundColour()
    {        
        return StringUtilities.GetColorFromString(TitleBackground, GameConstants.GENERIC_CLUB_BACKGROUND_COLOUR);
    }
}
