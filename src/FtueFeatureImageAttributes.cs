/*
 * Fills a feature preview with two columns of attribute rows for a sample player built from fixed
 * values. Init sets every technical and mental attribute on a new Player. Then the two populate
 * methods each add one row per attribute under the matching parent, in the listed order, through
 * AddAttribute. The names passed for rows need not match the Player member names, as with
 * PenaltyTaking for StaffPlayerPenalties and OffTheBall for StaffPlayerMovement.
 */
using UnityEngine;

public class FtueFeatureImageAttributes : MonoBehaviour
{
	// inspector fields
	[SerializeField] RectTransform technicalAttributesParent;
	[SerializeField] RectTransform mentalAttributesParent;

	// fields
	private Game	game;
	/// <summary>
	/// Sample player, kept so the populate methods can read its values after Init.
	/// </summary>
	private Player	player;

	public void Init(Game game)
	{
		this.game = game;

		// Each value must fit in a byte, because AddAttribute takes a byte. The first block feeds
		// the technical column and the second block the mental column.
		player									= new Player();
		player.StaffPlayerCorners				= 6;
		player.StaffPlayerCrossing				= 10;
		player.StaffPlayerDribbling				= 12;
		player.StaffPlayerFinishing				= 17;
		player.StaffPlayerFirstTouch			= 13;
		player.StaffPlayerFreeKicks				= 8;
		player.StaffPlayerHeading				= 15;
		player.StaffPlayerLongShots				= 10;
		player.StaffPlayerLongThrows			= 4;
		player.StaffPlayerMarking				= 5;
		player.StaffPlayerPassing				= 12;
		player.StaffPlayerPenalties				= 11;
		player.StaffPlayerTackling				= 5;
		player.StaffPlayerTechnique				= 14;

		player.StaffPlayerAggression			= 10;
		player.StaffPlayerAnticipation			= 16;
		player.StaffPlayerBravery				= 15;
		player.StaffPlayerComposure				= 16;
		player.StaffPlayerConcentration			= 10;
		player.StaffPlayerDecisions				= 12;
		player.StaffDetermination				= 14;
		player.StaffPlayerFlair					= 13;
		player.StaffPlayerLeadership			= 7;
		player.StaffPlayerMovement				= 17;
		player.StaffPlayerPositioning			= 6;
		player.StaffPlayerTeamwork				= 13;
		player.StaffPlayerVision				= 12;
		player.StaffPlayerWorkRate				= 9;

		// Both run after every value is set; each row receives its value by value when added, so
		// later changes to player would not reach rows already built.
		PopulateTechnicalAttributes();
		PopulateMentalAttributes();
	}

	/// <summary>
	/// Adds the fourteen technical rows, top to bottom, in this order.
	/// </summary>
	private void PopulateTechnicalAttributes()
	{
		AddAttribute("Corners",			player.StaffPlayerCorners,		technicalAttributesParent);
		AddAttribute("Crossing",		player.StaffPlayerCrossing,		technicalAttributesParent);
		AddAttribute("Dribbling",		player.StaffPlayerDribbling,	technicalAttributesParent);
		AddAttribute("Finishing",		player.StaffPlayerFinishing,	technicalAttributesParent);
		AddAttribute("FirstTouch",		player.StaffPlayerFirstTouch,	technicalAttributesParent);
		AddAttribute("FreeKicks",		player.StaffPlayerFreeKicks,	technicalAttributesParent);
		AddAttribute("Heading",			player.StaffPlayerHeading,		technicalAttributesParent);
		AddAttribute("LongShots",		player.StaffPlayerLongShots,	technicalAttributesParent);
		AddAttribute("LongThrows",		player.StaffPlayerLongThrows,	technicalAttributesParent);
		AddAttribute("Marking",			player.StaffPlayerMarking,		technicalAttributesParent);
		AddAttribute("Passing",			player.StaffPlayerPassing,		technicalAttributesParent);
		AddAttribute("PenaltyTaking",	player.StaffPlayerPenalties,	technicalAttributesParent);
		AddAttribute("Tackling",		player.StaffPlayerTackling,		technicalAttributesParent);
		AddAttribute("Technique",		player.StaffPlayerTechnique,	technicalAttributesParent);
	}

	/// <summary>
	/// Adds the fourteen mental rows; Determination reads StaffDetermination, which lacks the
	/// Player part the other members have.
	/// </summary>
	private void PopulateMentalAttributes()
	{
		AddAttribute("Aggression",		player.StaffPlayerAggression,		mentalAttributesParent);
		AddAttribute("Anticipation",	player.StaffPlayerAnticipation,		mentalAttributesParent);
		AddAttribute("Bravery",			player.StaffPlayerBravery,			mentalAttributesParent);
		AddAttribute("Composure",		player.StaffPlayerComposure,		mentalAttributesParent);
		AddAttribute("Concentration",	player.StaffPlayerConcentration,	mentalAttributesParent);
		AddAttribute("Decisions",		player.StaffPlayerDecisions,		mentalAttributesParent);
		AddAttribute("Determination",	player.StaffDetermination,			mentalAttributesParent);
		AddAttribute("Flair",			player.StaffPlayerFlair,			mentalAttributesParent);
		AddAttribute("Leadership",		player.StaffPlayerLeadership,		mentalAttributesParent);
		AddAttribute("OffTheBall",		player.StaffPlayerMovement,			mentalAttributesParent);
		AddAttribute("Positioning",		player.StaffPlayerPositioning,		mentalAttributesParent);
		AddAttribute("Teamwork",		player.StaffPlayerTeamwork,			mentalAttributesParent);
		AddAttribute("Vision",			player.StaffPlayerVision,			mentalAttributesParent);
		AddAttribute("WorkRate",		player.StaffPlayerWorkRate,			mentalAttributesParent);
	}

	/// <summary>
	/// Single point through which every row is created, so row layout changes belong in
	/// UiUtilities.AddPlayerAttributeRow.
	/// </summary>
	private void AddAttribute(string name, byte value, RectTransform parent)
	{
		UiUtilities.AddPlayerAttributeRow(game, parent, name, value);
	}
}
