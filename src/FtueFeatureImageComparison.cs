/*
 * Fills a feature preview comparing two sample players' technical attributes side by side. Init
 * builds both players from fixed values. PopulateTechnicalAttributes then adds one comparison row
 * per attribute under a single parent, passing player1's value first and player2's second. Only
 * technical attributes are set here.
 */
using UnityEngine;

public class FtueFeatureImageComparison : MonoBehaviour
{
	// inspector fields
	[SerializeField] RectTransform	technicalAttributesParent;

	// fields
	private Game	game;
	/// <summary>
	/// player1 supplies the first value of each row and player2 the second.
	/// </summary>
	private Player	player1;
	private Player	player2;

	public void Init(Game game)
	{
		this.game = game;

		player1 = new Player();
		// These match the attributes preview's technical values except Corners, which is 8 here
		// instead of 6.
		player1.StaffPlayerCorners		= 8;
		player1.StaffPlayerCrossing		= 10;
		player1.StaffPlayerDribbling	= 12;
		player1.StaffPlayerFinishing	= 17;
		player1.StaffPlayerFirstTouch	= 13;
		player1.StaffPlayerFreeKicks	= 8;
		player1.StaffPlayerHeading		= 15;
		player1.StaffPlayerLongShots	= 10;
		player1.StaffPlayerLongThrows	= 4;
		player1.StaffPlayerMarking		= 5;
		player1.StaffPlayerPassing		= 12;
		player1.StaffPlayerPenalties	= 11;
		player1.StaffPlayerTackling		= 5;
		player1.StaffPlayerTechnique	= 14;

		player2 = new Player();
		// Differs from player1 on most rows, for example Tackling 16 against 5 and Finishing 8
		// against 17; Crossing and Heading are equal.
		player2.StaffPlayerCorners		= 5;
		player2.StaffPlayerCrossing		= 10;
		player2.StaffPlayerDribbling	= 10;
		player2.StaffPlayerFinishing	= 8;
		player2.StaffPlayerFirstTouch	= 14;
		player2.StaffPlayerFreeKicks	= 9;
		player2.StaffPlayerHeading		= 15;
		player2.StaffPlayerLongShots	= 8;
		player2.StaffPlayerLongThrows	= 7;
		player2.StaffPlayerMarking		= 14;
		player2.StaffPlayerPassing		= 15;
		player2.StaffPlayerPenalties	= 8;
		player2.StaffPlayerTackling		= 16;
		player2.StaffPlayerTechnique	= 13;

		PopulateTechnicalAttributes();
	}

	/// <summary>
	/// Fourteen rows with the same labels and order as the technical column of the attributes
	/// preview.
	/// </summary>
	private void PopulateTechnicalAttributes()
	{
		AddComparisonAttribute("Corners",		player1.StaffPlayerCorners,		player2.StaffPlayerCorners,		technicalAttributesParent);
		AddComparisonAttribute("Crossing",		player1.StaffPlayerCrossing,	player2.StaffPlayerCrossing,	technicalAttributesParent);
		AddComparisonAttribute("Dribbling",		player1.StaffPlayerDribbling,	player2.StaffPlayerDribbling,	technicalAttributesParent);
		AddComparisonAttribute("Finishing",		player1.StaffPlayerFinishing,	player2.StaffPlayerFinishing,	technicalAttributesParent);
		AddComparisonAttribute("FirstTouch",	player1.StaffPlayerFirstTouch,	player2.StaffPlayerFirstTouch,	technicalAttributesParent);
		AddComparisonAttribute("FreeKicks",		player1.StaffPlayerFreeKicks,	player2.StaffPlayerFreeKicks,	technicalAttributesParent);
		AddComparisonAttribute("Heading",		player1.StaffPlayerHeading,		player2.StaffPlayerHeading,		technicalAttributesParent);
		AddComparisonAttribute("LongShots",		player1.StaffPlayerLongShots,	player2.StaffPlayerLongShots,	technicalAttributesParent);
		AddComparisonAttribute("LongThrows",	player1.StaffPlayerLongThrows,	player2.StaffPlayerLongThrows,	technicalAttributesParent);
		AddComparisonAttribute("Marking",		player1.StaffPlayerMarking,		player2.StaffPlayerMarking,		technicalAttributesParent);
		AddComparisonAttribute("Passing",		player1.StaffPlayerPassing,		player2.StaffPlayerPassing,		technicalAttributesParent);
		AddComparisonAttribute("PenaltyTaking", player1.StaffPlayerPenalties,	player2.StaffPlayerPenalties,	technicalAttributesParent);
		AddComparisonAttribute("Tackling",		player1.StaffPlayerTackling,	player2.StaffPlayerTackling,	technicalAttributesParent);
		AddComparisonAttribute("Technique",		player1.StaffPlayerTechnique,	player2.StaffPlayerTechnique,	technicalAttributesParent);
	}

	/// <summary>
	/// value1 and value2 reach the row builder in this order, so swapping them swaps the sides.
	/// </summary>
	private void AddComparisonAttribute(string name, byte value1, byte value2, RectTransform parent)
	{
		UiUtilities.AddPlayerComparisonAttribute(game, parent, name, value1, value2);
	}
}
