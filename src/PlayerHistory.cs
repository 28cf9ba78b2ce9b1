/*
 * Serializable record of one stint in a player's career: the year, departure date, club with its
 * name and nation, loan flag, appearances, goals and transfer fee with its currency, plus two
 * title strings.
 */
using System;

[Serializable]
public class PlayerHistory
{
	public int StaffHistoryYear;
	public string StaffHistoryDateDeparted;
	public int StaffHistoryClub;
	public string ClubName;
	public int ClubNation;
	public bool StaffHistoryOnLoan;
	public int StaffHistoryApps;
	public int StaffHistoryGoals;
	public int StaffHistoryTransferFee;
	public int StaffHistoryTransferFeeCurrency;

    public string TitleForeground;
    public string TitleBackground;
}
